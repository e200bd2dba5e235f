/*
 * Logs every member of the first LeanTween descriptor's runtime type, then each tween's target
 * transform name, reporting an error through LeanTest for each one.
 */
using System.Reflection;
using UnityEngine;

public static class TweenDebugger
{
	public static void ControllaTweenAttivi()
	{
    // Index 0 must exist in LeanTween.descrs.
    var type = LeanTween.descrs[0].GetType();

    BindingFlags flags = BindingFlags.Instance
                        | BindingFlags.Public
                        | BindingFlags.NonPublic
                        | BindingFlags.Static
                        | BindingFlags.GetField
                        | BindingFlags.GetProperty;

    foreach (var descrProperty in type.GetMembers(flags))
    {
        Debug.Log(descrProperty);
    }
   

		foreach (LTDescr td in LeanTween.descrs)
    {
        if (td == null || td.toTrans == null)
          continue;

        Debug.Log(td.toTrans.name);
        LeanTest.error(false, "Your test didn't complete");
    }

	}
}
