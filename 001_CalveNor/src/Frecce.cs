using System;

/// <summary>
/// The special arrows on offer to the players: the current one, while it is ready, takes a press on
/// the screen instead of the bow. The game offers none (FrecciaSpecialeArchery has only NESSUNA),
/// so the current one is never ready.
/// </summary>
public class Frecce : Singleton<Frecce>
{
    public Freccia frecciaCorrente = new Freccia();

    [Serializable]
    public class Freccia
    {
        public bool isFrecciaPronta;
    }
}
