/*
 * Builds bare objects carrying the follower components, points them all at one ball, moves the
 * ball and runs frames, then checks where each follower ended up. A second test parents a CPU
 * character and its target inside a yard placed away from the origin, and checks the direction the
 * character's Aggiorna returns. Su is the shared helper that creates, places and equips each
 * object.
 */
using UnityEngine;
using Xunit;

public class InseguitoriTests : EngineTest
{
    static T Su<T>(string nome, Vector3 posizione) where T : Component
    {
        var oggetto = new GameObject(nome);
        oggetto.transform.position = posizione;
        return oggetto.AddComponent<T>();
    }

    [Fact]
    public void TheFollowersFollowTheirTargetFrameByFrame()
    {
        Transform palla = new GameObject("Palla").transform;
        Segui segui = Su<Segui>("Segui", new Vector3(0, 0, 0));
        segui.target = palla;
        segui.velocitaFollow = 100;
        SeguiCatena catena = Su<SeguiCatena>("Catena", new Vector3(-5, 0, 0));
        catena.target = palla;
        catena.velocitaFollow = 6;
        catena.distanzaMinima = 0.5f;
        LookAt guarda = Su<LookAt>("Guarda", new Vector3(0, 0, -5));
        guarda.target = palla;
        guarda.x = guarda.y = guarda.z = true;
        OmbraPallina ombra = Su<OmbraPallina>("Ombra", new Vector3(0, -1, 0));
        ombra.target = palla;
        ombra.coordinataYSuolo = -1;
        ombra.modificatoreAltezza = 1;
        ombra.riduzioneScala = 0.5f;
        OmbraDeformabile deformabile = Su<OmbraDeformabile>("Deformabile", Vector3.zero);
        deformabile.target = palla;
        deformabile.ombra = new GameObject("Ombra").transform;
        deformabile.ombraMesh = deformabile.ombra.gameObject.AddComponent<MeshRenderer>();
        deformabile.coordinataY = -1;
        // One frame with the ball still at the origin, so every component has started before the
        // ball moves.
        Engine.Step();

        palla.position = new Vector3(3, 1, 0);
        Engine.Run(0.5f);

        Assert.Equal(3, segui.transform.position.x, 3);
        // With speed 6 and a minimum distance of 0.5, the chain is expected to still be well short
        // of the ball at x 3 after half a second, while Segui at speed 100 has arrived.
        Assert.Equal(-1.92, catena.transform.position.x, 2);
        Assert.Equal(1, Vector3.Dot(guarda.transform.forward, (palla.position - guarda.transform.position).normalized), 3);
        Assert.Equal(new Vector3(3, -1, 0), ombra.transform.position);
        Assert.Equal(0.5f, ombra.transform.localScale.x, 3);
        Assert.Equal(new Vector3(3, -1, 0), deformabile.ombra.position);

        // Turned off the axes and moved on along its facing, the ball is led by as much as one
        // facing along z would be.
        palla.rotation = Quaternion.Euler(0, 30, 0);
        palla.position += palla.forward * 3;
        Engine.Step();
        // In the first check the ball faced +z, so its lead of 3 only shifted z and left Segui's x
        // at 3.
        Assert.True(Vector3.Distance(palla.position + palla.forward * 3, segui.transform.position) < 0.01f);
    }

    [Fact]
    public void TheCpuHeadsForItsTargetInAYardAwayFromTheOrigin()
    {
        Transform giardino = new GameObject("Giardino").transform;
        giardino.position = new Vector3(10, 0, 0);
        PersonaggioCPU cpu = Su<PersonaggioCPU>("CPU", new Vector3(10, 0, 0));
        cpu.gameObject.AddComponent<GiocatoreKingYard>();
        // Keeping its world position, the character sits at the yard's own origin, local zero.
        cpu.transform.SetParent(giardino, true);
        Transform corona = new GameObject("Corona").transform;
        corona.SetParent(giardino, false);
        corona.localPosition = new Vector3(0, 5, 0);
        cpu.targetChase = cpu.targetRunaway = corona;
        cpu.angoloErroreMassimo = 15;

        // The crown is 5 up in the yard's frame, world (10, 5, 0), straight above the character,
        // so the expected direction is Vector2.up despite the yard's offset.
        Assert.True(Vector2.Distance(Vector2.up, cpu.Aggiorna()) < 0.01f);
    }
}
