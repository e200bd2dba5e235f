/*
 * Builds Unity AnimationCurves that run from time 0 to 1 out of two or three keyframes, shaping
 * each one only through its key values and in/out tangents. TipoCurva maps a TipoCurvaAnimazione
 * value to the matching builder. The KeyframeCycle extension reads the time of a curve's last key.
 * Each builder call returns a new curve, so a caller can edit the one it gets without affecting
 * other callers.
 */
using UnityEngine;

public static class CurvaAnimazione
{
    /// <summary>
    /// The time of the curve's last key: how long one cycle of it lasts.
    /// </summary>
    public static float KeyframeCycle(this AnimationCurve curva)
    {
        // Unity keeps keys sorted by time, so the last key has the largest time; on a curve with
        // no keys the index is -1 and the access throws.
        return curva.keys[curva.keys.Length - 1].time;
    }

    #region Funzionalità
    public static AnimationCurve Lineare()
    {
        Keyframe[] keyframes = new Keyframe[2];
        // Both tangents are 1, the same slope as the line from (0,0) to (1,1), so the value equals
        // the time: for example, 0.25 gives 0.25.
        keyframes[0] = new Keyframe(0, 0, 1, 1);
        keyframes[0].outTangent = 1;
        keyframes[1] = new Keyframe(1, 1, 1, 1);
        return new AnimationCurve(keyframes);
    }
    
    public static AnimationCurve LineareInversa()
    {
        Keyframe[] keyframes = new Keyframe[2];
        // Slope -1 at both ends follows the line from 1 down to 0, so the value is 1 minus the
        // time: for example, 0.25 gives 0.75.
        keyframes[0] = new Keyframe(0, 1, -1, -1);
        keyframes[0].outTangent = -1;
        keyframes[1] = new Keyframe(1, 0, -1, -1);
        return new AnimationCurve(keyframes);
    }
    
    public static AnimationCurve Smooth()
    {
        Keyframe[] keyframes = new Keyframe[2];
        // Slope 2 at the start flattens to 0 at time 1, easing out into 1.
        keyframes[0] = new Keyframe(0, 0, 0, 2);
        keyframes[0].outTangent = 2;
        keyframes[1] = new Keyframe(1, 1, 0, 0);
        keyframes[1].inTangent = 0;
        keyframes[1].outTangent = 0;
        return new AnimationCurve(keyframes);
    }
    
    public static AnimationCurve Esponenziale()
    {
        Keyframe[] keyframes = new Keyframe[2];
        // The start is flat and the end slope is 4. Halfway the cubic gives 0.5 from the end value
        // minus 0.5 from the end slope, which is 0, and at 0.25 it dips to -0.03125.
        keyframes[0] = new Keyframe(0, 0, 0, 0);
        keyframes[0].outTangent = 0;
        keyframes[1] = new Keyframe(1, 1, 4, 4);
        keyframes[1].inTangent = 4;
        return new AnimationCurve(keyframes);
    }
    
    public static AnimationCurve Logaritmica()
    {
        Keyframe[] keyframes = new Keyframe[2];
        // The start slope is 4 and the end is flat. At 0.5 the value already reaches 1, and at
        // 0.75 it rises to 1.03125 before settling at 1.
        keyframes[0] = new Keyframe(0, 0, 4, 4);
        keyframes[0].outTangent = 4;
        keyframes[1] = new Keyframe(1, 1, 0, 0);
        keyframes[1].inTangent = 0;
        return new AnimationCurve(keyframes);
    }
    
    public static AnimationCurve LogaritmicaInversa()
    {
        Keyframe[] keyframes = new Keyframe[2];
        // The end slope of -4 arrives from above. At 0.5 the value is already 1, and at 0.25 it is
        // 0.34375.
        keyframes[0] = new Keyframe(0, 0, 0, 0);
        keyframes[0].outTangent = 0;
        keyframes[1] = new Keyframe(1, 1, -4, -4);
        keyframes[1].inTangent = -4;
        return new AnimationCurve(keyframes);
    }
    
    public static AnimationCurve BackOut()
    {
        Keyframe[] keyframes = new Keyframe[2];
        // These keys are the same as Logaritmica's, so both curves give identical values.
        keyframes[0] = new Keyframe(0, 0, 4, 4);
        keyframes[0].outTangent = 4;
        keyframes[1] = new Keyframe(1, 1, 0, 0);
        keyframes[1].inTangent = 0;
        return new AnimationCurve(keyframes);
    }
    
    public static AnimationCurve BackIn()
    {
        Keyframe[] keyframes = new Keyframe[2];
        // These keys are the same as LogaritmicaInversa's, so both curves give identical values.
        keyframes[0] = new Keyframe(0, 0, 0, 0);
        keyframes[0].outTangent = 0;
        keyframes[1] = new Keyframe(1, 1, -4, -4);
        keyframes[1].inTangent = -4;
        return new AnimationCurve(keyframes);
    }
    
    public static AnimationCurve Pulse()
    {
        Keyframe[] keyframes = new Keyframe[3];
        keyframes[0] = new Keyframe(0, 0, 0, 2);
        keyframes[0].outTangent = 2;
        // The flat middle key makes 0.5 the peak. The start slope of 2 and the end in-slope of -2
        // make the two halves mirror images: for example, 0.25 and 0.75 both give 0.625.
        keyframes[1] = new Keyframe(0.5f, 1, 0, 0);
        keyframes[1].inTangent = 0;
        keyframes[1].outTangent = 0;
        keyframes[2] = new Keyframe(1, 0, -2, 0);
        keyframes[2].inTangent = -2;
        return new AnimationCurve(keyframes);
    }
    
    public static AnimationCurve TipoCurva(TipoCurvaAnimazione tipoCurva)
    {
        switch(tipoCurva)
        {
            case TipoCurvaAnimazione.Lineare:
                return Lineare();
            case TipoCurvaAnimazione.LineareInversa:
                return LineareInversa();
            case TipoCurvaAnimazione.Smooth:
                return Smooth();
            case TipoCurvaAnimazione.Esponenziale:
                return Esponenziale();
            case TipoCurvaAnimazione.Logaritmica:
                return Logaritmica();
            case TipoCurvaAnimazione.LogaritmicaInversa:
                return LogaritmicaInversa();
            case TipoCurvaAnimazione.BackOut:
                return BackOut();
            case TipoCurvaAnimazione.BackIn:
                return BackIn();
            case TipoCurvaAnimazione.Pulse:
                return Pulse();
            default:
                // Values with no case get null, so callers must check the result before using it.
                return null;
        }
    }
    #endregion Funzionalità
}
