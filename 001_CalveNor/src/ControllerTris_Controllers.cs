/*
 * Runs two two-player minigames, a three-in-a-row grid and a pushing contest between two
 * wrestlers, each as a level controller where a CPU can play blue. On the grid, TrisTrigger taps
 * and TurnoCPU both end in RiempiCella, which places the mark for the current turn and checks the
 * triplets for a row or a full grid. It then scores, schedules Resetta after tempoAttesa, or calls
 * CambiaTurno, which schedules the CPU's move when blue is to play. In the contest, each Sumoka
 * pushes its own rigidbody on a tap, while ControllerSumo's Update watches both wrestlers against
 * the north and south limits, scores through Punto and paces the CPU's pushes. Both controllers
 * clear the inherited canTap between a point and the reset to block input, and check vinto to stop
 * play once the game is over.
 */
using UnityEngine;
using PrimeTween;
using Il2CppDummyDll;
using System.Collections.Generic;

#region ControllerTris
/// <summary>
/// Three-in-a-row game on the cells of griglia, where red plays X and blue plays O; each won grid
/// adds one point through the inherited score method.
/// </summary>
[Token(Token = "0x2000243")]
public class ControllerTris : ControllerLivello
{
    [Token(Token = "0x6000D79")]
    [Address(RVA = "0x8BBF88", Offset = "0x8BBF88", VA = "0x8BBF88", Slot = "4")]
    public override void Start()
    {
        base.Start();
    }
    
    [Token(Token = "0x6000D7A")]
    [Address(RVA = "0x8BC588", Offset = "0x8BC588", VA = "0x8BC588", Slot = "5")]
    public override void Inizializza()
    {
        Inizia();
    }
    
    /// <summary>
    /// The scene's triplets hold copies of the cells, as the inspector serializes them: each is
    /// pointed at the live cell of griglia with its index. The board starts empty, red first.
    /// </summary>
    [Token(Token = "0x6000D7B")]
    [Address(RVA = "0x8BC5A8", Offset = "0x8BC5A8", VA = "0x8BC5A8")]
    private void Inizia()
    {
        // indiceCella must match the cell's position in griglia, or the triplet would check the
        // wrong live cell; after this loop IsVinto and PuoVincere read the same objects that
        // RiempiCella writes.
        foreach (Tripletta tripletta in tripletteDaControllare)
        {
            for (int i = 0; i < tripletta.celle.Length; i++)
                tripletta.celle[i] = griglia[tripletta.celle[i].indiceCella];
        }
        foreach (Cella cella in griglia)
            cella.contenuto = TipoTris.VUOTO;
        foreach (GameObject riga in righeBianche)
            riga.SetActive(false);
        // Red opens the first grid; later grids start with whoever CambiaTurno picks when Resetta
        // calls it.
        turno = Giocatore.ROSSO;
        // The grid sprite fades to the starting player's colour over 0.3 seconds; the tween is
        // kept so CambiaTurno can stop it.
        tweenColore = PrimeTween.Tween.Color(trisTransform.GetComponent<SpriteRenderer>(), controller.PrendiColoreGiocatore(turno), 0.3f);
    }
    
    /// <summary>
    /// A taken cell is refused. Otherwise the mark goes in, then three in a row wins the round, a
    /// full grid is a draw and a new grid after tempoAttesa, else the turn passes.
    /// </summary>
    [Token(Token = "0x6000D7C")]
    [Address(RVA = "0x8BC90C", Offset = "0x8BC90C", VA = "0x8BC90C")]
    public void RiempiCella(int numeroCella, TipoTris tipoTris)
    {
        Cella cella = griglia[numeroCella];
        // vinto also drops a late tap or a pending CPU move once it is set.
        if (vinto || cella.contenuto != TipoTris.VUOTO)
            return;
        cella.contenuto = tipoTris;
        // Each spawned mark is placed at the transform in posizioniGriglia with the same index and
        // kept in listaSegni, so Resetta can hide it.
        PoolSystem pool = tipoTris == TipoTris.X ? pool_X : pool_O;
        listaSegni.Add(pool.Istanzia(posizioniGriglia[numeroCella].position, Vector3.zero));
        suonoSegno.Play();

        // The mark is mapped back to its player, X to red and O to blue, so only the mover's rows
        // are checked; the opponent cannot have completed a row on this move.
        Giocatore giocatore = tipoTris == TipoTris.X ? Giocatore.ROSSO : Giocatore.BLU;
        int triplettaVittoria = ControllaSeVinto(giocatore);
        if (triplettaVittoria >= 0)
            VittoriaTris(giocatore, triplettaVittoria);
        else if (ControllaSePareggio())
        {
            // canTap stays false until Resetta sets it again. turno is left unchanged, so the
            // CambiaTurno call in Resetta gives the next grid to the player who did not make the
            // last move.
            canTap = false;
            Invoke(nameof(Resetta), tempoAttesa);
        }
        else
            CambiaTurno();
    }
    
    /// <summary>
    /// The index of the player's three in a row, -1 without one.
    /// </summary>
    [Token(Token = "0x6000D7D")]
    [Address(RVA = "0x8BCCF0", Offset = "0x8BCCF0", VA = "0x8BCCF0")]
    public int ControllaSeVinto(Giocatore giocatore)
    {
        // Triplets are checked in array order and the first complete one is returned, so when one
        // move makes two rows, only the earlier one's white line is shown.
        foreach (Tripletta tripletta in tripletteDaControllare)
        {
            if (tripletta.IsVinto(giocatore))
                return tripletta.indice;
        }
        return -1;
    }
    
    [Token(Token = "0x6000D7E")]
    [Address(RVA = "0x8BCEAC", Offset = "0x8BCEAC", VA = "0x8BCEAC")]
    public bool ControllaSePareggio()
    {
        // The win checks keep a grid filled by its winning move from counting as a draw;
        // RiempiCella already checks for a win before asking this.
        return IsGrigliaPiena() && ControllaSeVinto(Giocatore.ROSSO) < 0 && ControllaSeVinto(Giocatore.BLU) < 0;
    }
    
    /// <summary>
    /// The white line over the winning triplet, and the point; a new grid follows after tempoAttesa
    /// unless the point won the game.
    /// </summary>
    [Token(Token = "0x6000D7F")]
    [Address(RVA = "0x8BCDC4", Offset = "0x8BCDC4", VA = "0x8BCDC4")]
    public void VittoriaTris(Giocatore giocatore, int triplettaVittoria)
    {
        // The triplet's index picks its white line, so Tripletta.indice must match the line's
        // position in righeBianche.
        canTap = false;
        righeBianche[triplettaVittoria].SetActive(true);
        suonoRigaBianca.Play();
        if (!AumentaPunteggioGiocatore(giocatore, 1, true, null, tempoAttesa))
            Invoke(nameof(Resetta), tempoAttesa);
    }
    
    /// <summary>
    /// The grid takes the colour of the player to move; the CPU plays blue's turn after tempoAttesa.
    /// </summary>
    [Token(Token = "0x6000D80")]
    [Address(RVA = "0x8BD288", Offset = "0x8BD288", VA = "0x8BD288")]
    public void CambiaTurno()
    {
        turno = turno.Inverso();
        // The previous colour tween is stopped before the new one starts, so the two do not both
        // drive the sprite.
        tweenColore.Stop();
        tweenColore = PrimeTween.Tween.Color(trisTransform.GetComponent<SpriteRenderer>(), controller.PrendiColoreGiocatore(turno), 0.3f);
        // In this code, this is where the CPU's move gets scheduled, both after red's move and
        // after a reset that gives blue the first turn.
        if (CPU && turno == Giocatore.BLU)
            Invoke(nameof(TurnoCPU), tempoAttesa);
    }
    
    [Token(Token = "0x6000D81")]
    [Address(RVA = "0x8BD714", Offset = "0x8BD714", VA = "0x8BD714")]
    private bool IsGrigliaPiena()
    {
        // One empty cell is enough to end the scan with false.
        foreach (Cella cella in griglia)
        {
            if (cella.contenuto == TipoTris.VUOTO)
                return false;
        }
        return true;
    }
    
    /// <summary>
    /// The CPU plays O: where it wins, else where red would win, else anywhere. It sees those two
    /// only as often as its difficulty says (always at 1).
    /// </summary>
    [Token(Token = "0x6000D82")]
    [Address(RVA = "0x8BD79C", Offset = "0x8BD79C", VA = "0x8BD79C")]
    public void TurnoCPU()
    {
        // The guard drops a scheduled move that arrives after the game has ended or when it is no
        // longer blue's turn.
        if (vinto || turno != Giocatore.BLU)
            return;
        // Random.value is drawn once per move. With difficoltaCalcolata 0.3, about three moves in
        // ten look for a win and then a block, and the rest go to a random empty cell. A block is
        // tried only on moves where a win was sought and none was found.
        bool attento = Random.value < difficoltaCalcolata;
        int cella = attento ? ControllaSePuoiVincere() : -1;
        if (cella < 0 && attento)
            cella = ControllaSePuoiBloccare();
        if (cella < 0)
            cella = MettilaDoveVuoi();
        RiempiCella(cella, TipoTris.O);
    }
    
    [Token(Token = "0x6000D83")]
    [Address(RVA = "0x8BD89C", Offset = "0x8BD89C", VA = "0x8BD89C")]
    public int ControllaSePuoiVincere()
    {
        // The first triplet in array order that holds two O's and one empty cell gives the move.
        foreach (Tripletta tripletta in tripletteDaControllare)
        {
            int cella = tripletta.PuoVincere(Giocatore.BLU);
            if (cella >= 0)
                return cella;
        }
        return -1;
    }
    
    [Token(Token = "0x6000D84")]
    [Address(RVA = "0x8BD92C", Offset = "0x8BD92C", VA = "0x8BD92C")]
    public int ControllaSePuoiBloccare()
    {
        foreach (Tripletta tripletta in tripletteDaControllare)
        {
            // A block for blue means the empty cell of a triplet holding red's two X's.
            int cella = tripletta.PuoBloccare(Giocatore.BLU);
            if (cella >= 0)
                return cella;
        }
        return -1;
    }
    
    /// <summary>
    /// An empty cell at random, -1 on a full grid.
    /// </summary>
    [Token(Token = "0x6000D85")]
    [Address(RVA = "0x8BD9BC", Offset = "0x8BD9BC", VA = "0x8BD9BC")]
    public int MettilaDoveVuoi()
    {
        // Cell numbers are taken from indiceCella, so the result can go straight to RiempiCella.
        // For example, with free cells 2, 5 and 7, Random.Range(0, 3) returns an index from 0 to
        // 2, so each cell has the same chance.
        List<int> libere = new List<int>();
        foreach (Cella cella in griglia)
        {
            if (cella.contenuto == TipoTris.VUOTO)
                libere.Add(cella.indiceCella);
        }
        return libere.Count == 0 ? -1 : libere[Random.Range(0, libere.Count)];
    }
    
    /// <summary>
    /// A new grid: the marks and the white lines go, and the one who did not play last starts.
    /// </summary>
    [Token(Token = "0x6000D86")]
    [Address(RVA = "0x8BCF34", Offset = "0x8BCF34", VA = "0x8BCF34")]
    public void Resetta()
    {
        // The cells are cleared before the turn changes, so a CPU move scheduled by CambiaTurno
        // finds an empty grid.
        foreach (Cella cella in griglia)
            cella.contenuto = TipoTris.VUOTO;
        foreach (GameObject segno in listaSegni)
            segno.SetActive(false);
        // Clearing the list starts the next grid with no marks to track.
        listaSegni.Clear();
        foreach (GameObject riga in righeBianche)
            riga.SetActive(false);
        // canTap comes back here, after both a draw and a won round.
        canTap = true;
        CambiaTurno();
    }
    
    public static TipoTris SegnoGiocatore(Giocatore giocatore)
    {
        // Any value other than red gives O.
        return giocatore == Giocatore.ROSSO ? TipoTris.X : TipoTris.O;
    }
    
    [Token(Token = "0x6000D87")]
    [Address(RVA = "0x8BDA3C", Offset = "0x8BDA3C", VA = "0x8BDA3C")]
    public ControllerTris()
    {
    }
    
    /// <summary>
    /// VUOTO is 0, so a new Cella starts empty.
    /// </summary>
    [Token(Token = "0x2000244")]
    public enum TipoTris
    {
        
        [Token(Token = "0x40011E8")]
        VUOTO = 0,
        
        [Token(Token = "0x40011E9")]
        X = 1,
        
        [Token(Token = "0x40011EA")]
        O = 2
    }
    
    /// <summary>
    /// One cell's mark and its position in griglia, serializable so both can be set in the
    /// inspector.
    /// </summary>
    [Token(Token = "0x2000245")]
    [System.Serializable]
    public class Cella
    {
        
        [Token(Token = "0x40011EB")]
        [FieldOffset(Offset = "0x8")]
        public TipoTris contenuto;
        
        [Token(Token = "0x40011EC")]
        [FieldOffset(Offset = "0xC")]
        public int indiceCella;
    }
    
    /// <summary>
    /// A line of cells that makes a row when every one holds the same player's mark.
    /// </summary>
    [Token(Token = "0x2000246")]
    [System.Serializable]
    public class Tripletta
    {
        [Token(Token = "0x6000D92")]
        [Address(RVA = "0x14FE97C", Offset = "0x14FE97C", VA = "0x14FE97C")]
        public bool IsVinto(Giocatore giocatore)
        {
            // A single cell that does not hold the player's mark, whether empty or the opponent's,
            // rules the triplet out.
            foreach (Cella cella in celle)
            {
                if (cella.contenuto != SegnoGiocatore(giocatore))
                    return false;
            }
            return true;
        }
        
        /// <summary>
        /// The empty cell that would make the player's three in a row, -1 if there is none.
        /// </summary>
        [Token(Token = "0x6000D93")]
        [Address(RVA = "0x14FEA10", Offset = "0x14FEA10", VA = "0x14FEA10")]
        public int PuoVincere(Giocatore giocatore)
        {
            // For red: X, empty, X gives the middle cell's number; X, empty, empty returns -1 at
            // the second empty cell; X, O, empty returns -1 at the O; X, X, X returns -1 because
            // no cell is empty.
            int vuota = -1;
            foreach (Cella cella in celle)
            {
                if (cella.contenuto == TipoTris.VUOTO)
                {
                    if (vuota >= 0)
                        return -1;
                    vuota = cella.indiceCella;
                }
                else if (cella.contenuto != SegnoGiocatore(giocatore))
                    return -1;
            }
            return vuota;
        }
        
        /// <summary>
        /// The empty cell where the other player would make three in a row, -1 if there is none.
        /// </summary>
        [Token(Token = "0x6000D94")]
        [Address(RVA = "0x14FEC18", Offset = "0x14FEC18", VA = "0x14FEC18")]
        public int PuoBloccare(Giocatore giocatore)
        {
            return PuoVincere(giocatore.Inverso());
        }
        
        [Token(Token = "0x40011ED")]
        [FieldOffset(Offset = "0x8")]
        private ControllerTris controllerLivello;
        
        [Token(Token = "0x40011EE")]
        [FieldOffset(Offset = "0xC")]
        public int indice;
        
        /// <summary>
        /// Filled with the serialized copies, which Inizia then replaces with the live cells of
        /// griglia.
        /// </summary>
        [Token(Token = "0x40011EF")]
        [FieldOffset(Offset = "0x10")]
        public ControllerTris.Cella[] celle;
    }

    [Token(Token = "0x40011DC")]
    [FieldOffset(Offset = "0x6C")]
    public Transform containerSegni;

    /// <summary>
    /// Seconds before a new grid after a draw or a won round, and before each CPU move.
    /// </summary>
    [Token(Token = "0x40011D7")]
    [FieldOffset(Offset = "0x58")]
    public float tempoAttesa;

    [Token(Token = "0x40011DD")]
    [FieldOffset(Offset = "0x70")]
    public AudioClip suonoSegno;

    /// <summary>
    /// Whose move it is; TrisTrigger reads it to choose the mark and to hold back taps while the
    /// CPU plays blue.
    /// </summary>
    [Token(Token = "0x40011D8")]
    [FieldOffset(Offset = "0x5C")]
    public Giocatore turno;

    [Token(Token = "0x40011E3")]
    [FieldOffset(Offset = "0x88")]
    private PrimeTween.Tween tweenColore;

    [Token(Token = "0x40011DE")]
    [FieldOffset(Offset = "0x74")]
    public AudioClip suonoRigaBianca;

    /// <summary>
    /// Indexed like griglia: the mark for cell n spawns at element n.
    /// </summary>
    [Token(Token = "0x40011DA")]
    [FieldOffset(Offset = "0x64")]
    public Transform[] posizioniGriglia;

    /// <summary>
    /// One white line per triplet, indexed by Tripletta.indice; all of them are hidden at the start
    /// of each grid.
    /// </summary>
    [Token(Token = "0x40011DF")]
    [FieldOffset(Offset = "0x78")]
    public GameObject[] righeBianche;

    [Token(Token = "0x40011DB")]
    [FieldOffset(Offset = "0x68")]
    public Transform trisTransform;

    /// <summary>
    /// Indexed by cell number; TrisTrigger.numeroCella, posizioniGriglia and Cella.indiceCella all
    /// use the same numbering.
    /// </summary>
    [Token(Token = "0x40011D9")]
    [FieldOffset(Offset = "0x60")]
    public ControllerTris.Cella[] griglia;

    [Token(Token = "0x40011E1")]
    [FieldOffset(Offset = "0x80")]
    public PoolSystem pool_O;

    [Token(Token = "0x40011E0")]
    [FieldOffset(Offset = "0x7C")]
    public PoolSystem pool_X;

    [Token(Token = "0x40011E4")]
    [FieldOffset(Offset = "0x8C")]
    private Camera telecamera;

    [Token(Token = "0x40011E2")]
    [FieldOffset(Offset = "0x84")]
    public ControllerTris.Tripletta[] tripletteDaControllare;

    /// <summary>
    /// Marks placed on the current grid; Resetta hides them and clears the list.
    /// </summary>
    [Token(Token = "0x40011E5")]
    [FieldOffset(Offset = "0x90")]
    public List<GameObject> listaSegni;

    [Token(Token = "0x40011E6")]
    [FieldOffset(Offset = "0x94")]
    [Attribute(Name = "ButtonInspector", RVA = "0x2726A0", Offset = "0x2726A0")]
    [SerializeField]
    private bool inspector_bottone_35;
}
#endregion

#region TrisTrigger
/// <summary>
/// One per cell: a tap fills cell numeroCella with the mark of the player whose turn it is.
/// </summary>
[Token(Token = "0x2000248")]
public class TrisTrigger : MonoBehaviour
{
    [Token(Token = "0x6000D97")]
    [Address(RVA = "0x74690C", Offset = "0x74690C", VA = "0x74690C")]
    public void OnTap()
    {
        // While the CPU plays blue, the taps wait for its move.
        if (!controllerLivello.canTap || (controllerLivello.CPU && controllerLivello.turno == Giocatore.BLU))
            return;
        // The mark comes from turno, so a tap on a free cell plays for whoever is to move.
        controllerLivello.RiempiCella(numeroCella, ControllerTris.SegnoGiocatore(controllerLivello.turno));
    }

    [Token(Token = "0x40011F2")]
    [FieldOffset(Offset = "0xC")]
    public ControllerTris controllerLivello;

    [Token(Token = "0x40011F3")]
    [FieldOffset(Offset = "0x10")]
    public int numeroCella;
}
#endregion

#region ControllerSumo
/// <summary>
/// Two wrestlers push each other along the field between limiteNord and limiteSud; each crossing of
/// a limit scores a point, and vittorieNecessarie points win the game.
/// </summary>
[Token(Token = "0x2000249")]
public class ControllerSumo : ControllerLivello
{
    [Token(Token = "0x6000D99")]
    [Address(RVA = "0x8B9EF0", Offset = "0x8B9EF0", VA = "0x8B9EF0", Slot = "4")]
    public override void Start()
    {
        base.Start();
    }
    
    /// <summary>
    /// The game is won with vittorieNecessarie rounds; the whistle starts the first one.
    /// </summary>
    [Token(Token = "0x6000D9A")]
    [Address(RVA = "0x8B9F68", Offset = "0x8B9F68", VA = "0x8B9F68", Slot = "5")]
    public override void Inizializza()
    {
        punteggioPerVincere = vittorieNecessarie;
        // Measured once, from where the limits stand at that moment; for example, north at y 4 and
        // south at y -4 give 8.
        distanzaTraLimiti = limiteNord.position.y - limiteSud.position.y;
        // A value of 1 leaves the CPU's pace unscaled until the first change of rhythm.
        modificatoreDifficolta = 1;
        timerCPU = 0;
        timerCambioRitmo = 0;
        suonoFischio.Play();
    }
    
    /// <summary>
    /// Blue's wrestler past the north limit gives red the round, red's past the south one gives it
    /// to blue. The CPU taps difficolta times a second: its pace follows difficoltaCalcolata between
    /// difficoltaMinima and difficoltaMassima, and changes a little every sogliaCambioRitmo seconds.
    /// </summary>
    [Token(Token = "0x6000D9B")]
    [Address(RVA = "0x8B9F88", Offset = "0x8B9F88", VA = "0x8B9F88")]
    public void Update()
    {
        // After a point, canTap stays false until Resetta, so Update neither scores again nor
        // moves the CPU while the flash is shown.
        if (!inizializzato || vinto || !canTap)
            return;
        // A negative distance means blue's wrestler is above the north limit.
        distanzaTraNordSumoka = limiteNord.position.y - sumokaBlu.transform.position.y;
        if (distanzaTraNordSumoka < 0)
        {
            // Blue is checked first, so if both wrestlers cross in the same frame red takes the
            // point; the return keeps it to one point per frame.
            Punto(Giocatore.ROSSO);
            return;
        }
        // This equals red's y being below the south limit. With the limits at 4 and -4, red at y
        // -4.5 gives 8.5, which is more than 8, so blue scores.
        if (limiteNord.position.y - sumokaRosso.transform.position.y > distanzaTraLimiti)
        {
            Punto(Giocatore.BLU);
            return;
        }
        if (!CPU)
            return;
        // Every sogliaCambioRitmo seconds the pace is scaled by a new random factor between 0.8
        // and 1.2.
        timerCambioRitmo += Time.deltaTime;
        if (timerCambioRitmo >= sogliaCambioRitmo)
        {
            timerCambioRitmo = 0;
            modificatoreDifficolta = Random.Range(0.8f, 1.2f);
        }
        // Example: minimum 2, maximum 6 and difficoltaCalcolata 0.5 give 4, and a factor of 1.2
        // makes 4.8, still within range, so the CPU pushes every 1/4.8, about 0.21 seconds. The
        // clamp keeps the factor from moving the pace outside the range, and a positive minimum
        // keeps 1 / difficolta finite.
        difficolta = Mathf.Clamp(Mathf.Lerp(difficoltaMinima, difficoltaMassima, difficoltaCalcolata) * modificatoreDifficolta, difficoltaMinima, difficoltaMassima);
        timerCPU += Time.deltaTime;
        if (timerCPU >= 1 / difficolta)
        {
            // The timer restarts at zero instead of carrying over the remainder, so at low frame
            // rates the actual rate can fall slightly below difficolta.
            timerCPU = 0;
            // The CPU check above already holds here, so AvanzaCPU pushes blue's wrestler.
            sumokaBlu.AvanzaCPU();
        }
    }
    
    [Token(Token = "0x6000D9C")]
    [Address(RVA = "0x8BA530", Offset = "0x8BA530", VA = "0x8BA530")]
    public void VittoriaSumo(Giocatore giocatore)
    {
        // The wrestlers stop where the last push left them.
        sumokaRosso.myRigidbody.velocity = Vector2.zero;
        sumokaBlu.myRigidbody.velocity = Vector2.zero;
        Vittoria(giocatore, 1);
    }
    
    /// <summary>
    /// The round's flash and point; the wrestlers go back to their marks a second later, unless
    /// the point won the game.
    /// </summary>
    [Token(Token = "0x6000D9D")]
    [Address(RVA = "0x8BA2B0", Offset = "0x8BA2B0", VA = "0x8BA2B0")]
    public void Punto(Giocatore giocatore)
    {
        // vinto blocks any point once the game is over.
        if (vinto)
            return;
        // With canTap false, Spingi refuses pushes from both the players and the CPU.
        canTap = false;
        flash.SetActive(true);
        if (!AumentaPunteggioGiocatore(giocatore, 1, true, VittoriaSumo))
            Invoke(nameof(Resetta), 1);
    }
    
    [Token(Token = "0x6000D9E")]
    [Address(RVA = "0x8BA5F4", Offset = "0x8BA5F4", VA = "0x8BA5F4")]
    public void Resetta()
    {
        flash.SetActive(false);
        sumokaRosso.Resetta();
        sumokaBlu.Resetta();
        // Resetting the timer makes the CPU's first push of a round come a full interval after the
        // whistle.
        timerCPU = 0;
        suonoFischio.Play();
        // Taps come back last, after both wrestlers are on their marks.
        canTap = true;
    }
    
    [Token(Token = "0x6000D9F")]
    [Address(RVA = "0x8BA6F0", Offset = "0x8BA6F0", VA = "0x8BA6F0")]
    public ControllerSumo()
    {
    }
    
    /// <summary>
    /// The CPU's current pushes per second, recomputed every frame in Update while the CPU plays.
    /// </summary>
    [Token(Token = "0x40011FB")]
    [FieldOffset(Offset = "0x74")]
    [Attribute(Name = "ReadOnly", RVA = "0x27271C", Offset = "0x27271C")]
    public float difficolta;

    [Token(Token = "0x40011FC")]
    [FieldOffset(Offset = "0x78")]
    public float difficoltaMassima;

    [Token(Token = "0x40011FD")]
    [FieldOffset(Offset = "0x7C")]
    public float difficoltaMinima;

    /// <summary>
    /// Seconds between changes of the CPU's random pace factor.
    /// </summary>
    [Token(Token = "0x40011FE")]
    [FieldOffset(Offset = "0x80")]
    public float sogliaCambioRitmo;

    [Token(Token = "0x40011FF")]
    [FieldOffset(Offset = "0x84")]
    private float timerCPU;

    [Token(Token = "0x4001200")]
    [FieldOffset(Offset = "0x88")]
    private float timerCambioRitmo;

    [Token(Token = "0x40011F4")]
    [FieldOffset(Offset = "0x58")]
    public Sumoka sumokaRosso;

    [Token(Token = "0x40011F5")]
    [FieldOffset(Offset = "0x5C")]
    public Sumoka sumokaBlu;

    /// <summary>
    /// Copied into punteggioPerVincere in Inizializza.
    /// </summary>
    [Token(Token = "0x40011F6")]
    [FieldOffset(Offset = "0x60")]
    public int vittorieNecessarie;

    [Token(Token = "0x40011F7")]
    [FieldOffset(Offset = "0x64")]
    public Transform limiteNord;

    [Token(Token = "0x40011F8")]
    [FieldOffset(Offset = "0x68")]
    public Transform limiteSud;

    /// <summary>
    /// Distance from the north limit to the south one; red is past the south limit when its own
    /// distance from north exceeds this.
    /// </summary>
    [Token(Token = "0x4001201")]
    [FieldOffset(Offset = "0x8C")]
    [Attribute(Name = "ReadOnly", RVA = "0x27272C", Offset = "0x27272C")]
    public float distanzaTraLimiti;

    /// <summary>
    /// Distance from the north limit to blue's wrestler in the last frame checked; a negative value
    /// means it has crossed.
    /// </summary>
    [Token(Token = "0x4001202")]
    [FieldOffset(Offset = "0x90")]
    [Attribute(Name = "ReadOnly", RVA = "0x27273C", Offset = "0x27273C")]
    public float distanzaTraNordSumoka;

    [Token(Token = "0x4001203")]
    [FieldOffset(Offset = "0x94")]
    private float modificatoreDifficolta;

    [Token(Token = "0x40011F9")]
    [FieldOffset(Offset = "0x6C")]
    public UnityEngine.GameObject flash;

    [Token(Token = "0x40011FA")]
    [FieldOffset(Offset = "0x70")]
    public UnityEngine.AudioClip suonoFischio;
}
#endregion

#region Sumoka
/// <summary>
/// One wrestler: taps push its rigidbody forward, the arms alternate while it moves, and Resetta
/// puts it back where it stood at Start.
/// </summary>
[Token(Token = "0x200024A")]
public class Sumoka : MonoBehaviour
{
    [Token(Token = "0x6000DA0")]
    [Address(RVA = "0x7B3F44", Offset = "0x7B3F44", VA = "0x7B3F44")]
    private void Start()
    {
        // These start positions are what Resetta and FermaAnimazione restore, so the wrestler and
        // its arms must be in place when the scene starts.
        posizionIniziale = transform.position;
        posizioneInizialeBraccioSX = braccioSX.transform.localPosition;
        posizioneInizialeBraccioDX = braccioDX.transform.localPosition;
    }
    
    /// <summary>
    /// The CPU's tap, which only the CPU's wrestler takes.
    /// </summary>
    [Token(Token = "0x6000DA1")]
    [Address(RVA = "0x7B4024", Offset = "0x7B4024", VA = "0x7B4024")]
    public void AvanzaCPU()
    {
        if (controllerLivello.CPU && giocatore == Giocatore.BLU)
            Spingi();
    }
    
    /// <summary>
    /// The player's tap on the wrestler's button; the CPU's wrestler does not take it.
    /// </summary>
    [Token(Token = "0x6000DA2")]
    [Address(RVA = "0x7B4078", Offset = "0x7B4078", VA = "0x7B4078")]
    public void Avanza()
    {
        // Between this method and AvanzaCPU, each wrestler answers to exactly one source of
        // pushes.
        if (!(controllerLivello.CPU && giocatore == Giocatore.BLU))
            Spingi();
    }
    
    /// <summary>
    /// A push forward (the wrestler's up) of potenzaSpinta, with the other arm forward.
    /// </summary>
    private void Spingi()
    {
        if (!controllerLivello.canTap)
            return;
        // An impulse changes velocity at once by potenzaSpinta divided by the body's mass; for
        // example, 5 on a mass of 2 adds 2.5 units a second along the wrestler's up.
        myRigidbody.AddForce(transform.up * potenzaSpinta, ForceMode2D.Impulse);
        suonoSpinta.Play();
        pulsantePunch.Play();
        // From Neutro or SinistroAvanti the right arm goes forward, and from DestroAvanti the
        // left, so the first push after the wrestler stops leads with the right arm.
        Anima(posizione == Posizione.DestroAvanti ? Posizione.SinistroAvanti : Posizione.DestroAvanti);
    }
    
    /// <summary>
    /// Once the push is spent, the arms rest.
    /// </summary>
    [Token(Token = "0x6000DA3")]
    [Address(RVA = "0x7B444C", Offset = "0x7B444C", VA = "0x7B444C")]
    private void Update()
    {
        // A sqrMagnitude under 0.01 means a speed under 0.1 units a second; the Neutro check keeps
        // the arms from being reset every frame while the wrestler stands still.
        if (posizione != Posizione.Neutro && myRigidbody.velocity.sqrMagnitude < 0.01f)
            FermaAnimazione();
    }
    
    /// <summary>
    /// The arm of that side goes up, the other one down, in 1 / velocitaAnimazione seconds.
    /// </summary>
    [Token(Token = "0x6000DA4")]
    [Address(RVA = "0x7B41F0", Offset = "0x7B41F0", VA = "0x7B41F0")]
    private void Anima(Posizione posizioneAvanza)
    {
        posizione = posizioneAvanza;
        bool destro = posizioneAvanza == Posizione.DestroAvanti;
        // Example: velocitaAnimazione 4 gives 0.25 seconds.
        float durata = 1 / velocitaAnimazione;
        // Both running tweens stop first, so a quick second tap does not leave two tweens moving
        // the same arm.
        tweenBraccioDestro.Stop();
        tweenBraccioSinistro.Stop();
        // The marker's localPosition is applied as the arm's localPosition, so the arm lands on
        // the marker only when both share the same parent space.
        tweenBraccioDestro = PrimeTween.Tween.LocalPosition(braccioDX.transform, (destro ? posizioneBraccioDX_SU : posizioneBraccioDX_GIU).localPosition, durata, curvaAnimazione);
        tweenBraccioSinistro = PrimeTween.Tween.LocalPosition(braccioSX.transform, (destro ? posizioneBraccioSX_GIU : posizioneBraccioSX_SU).localPosition, durata, curvaAnimazione);
    }
    
    [Token(Token = "0x6000DA5")]
    [Address(RVA = "0x7B4524", Offset = "0x7B4524", VA = "0x7B4524")]
    private void FermaAnimazione()
    {
        // The tweens stop before the arms snap back; otherwise they would keep moving the arms
        // afterwards.
        tweenBraccioDestro.Stop();
        tweenBraccioSinistro.Stop();
        braccioDX.transform.localPosition = posizioneInizialeBraccioDX;
        braccioSX.transform.localPosition = posizioneInizialeBraccioSX;
        posizione = Posizione.Neutro;
    }
    
    /// <summary>
    /// The slap of the two wrestlers meeting.
    /// </summary>
    [Token(Token = "0x6000DA6")]
    [Address(RVA = "0x7B4564", Offset = "0x7B4564", VA = "0x7B4564")]
    private void OnCollisionEnter2D(Collision2D collisione)
    {
        // Only contact with another Sumoka plays the sound; any other collision is silent.
        if (collisione.gameObject.GetComponent<Sumoka>() != null)
            suonoSpinta.Play();
    }
    
    [Token(Token = "0x6000DA7")]
    [Address(RVA = "0x7B47B4", Offset = "0x7B47B4", VA = "0x7B47B4")]
    public void Resetta()
    {
        // Velocity is also zeroed, so the wrestler does not keep sliding from its last push.
        transform.position = posizionIniziale;
        myRigidbody.velocity = Vector2.zero;
        FermaAnimazione();
    }
    
    /// <summary>
    /// Neutro is 0, so a new wrestler starts with its arms at rest.
    /// </summary>
    [Token(Token = "0x200024B")]
    public enum Posizione
    {
        
        [Token(Token = "0x400121C")]
        Neutro = 0,
        
        [Token(Token = "0x400121D")]
        DestroAvanti = 1,
        
        [Token(Token = "0x400121E")]
        SinistroAvanti = 2
    }

    [Token(Token = "0x400120C")]
    [FieldOffset(Offset = "0x2C")]
    public GameObject pancia;

    [Token(Token = "0x400120E")]
    [FieldOffset(Offset = "0x34")]
    public Transform posizioneBraccioSX_GIU;

    [Token(Token = "0x4001214")]
    [FieldOffset(Offset = "0x4C")]
    public Transform pivot;

    [Token(Token = "0x4001210")]
    [FieldOffset(Offset = "0x3C")]
    public Transform posizioneBraccioDX_GIU;

    [Token(Token = "0x400120F")]
    [FieldOffset(Offset = "0x38")]
    public Transform posizioneBraccioDX_SU;

    [Token(Token = "0x4001215")]
    [FieldOffset(Offset = "0x50")]
    private PrimeTween.Tween tweenBraccioDestro;

    [Token(Token = "0x4001216")]
    [FieldOffset(Offset = "0x54")]
    private PrimeTween.Tween tweenBraccioSinistro;

    [Token(Token = "0x400120D")]
    [FieldOffset(Offset = "0x30")]
    public Transform posizioneBraccioSX_SU;

    /// <summary>
    /// Played on every push and whenever the two wrestlers meet.
    /// </summary>
    [Token(Token = "0x4001208")]
    [FieldOffset(Offset = "0x1C")]
    public AudioClip[] suonoSpinta;

    /// <summary>
    /// Size of each push's impulse.
    /// </summary>
    [Token(Token = "0x4001207")]
    [FieldOffset(Offset = "0x18")]
    public float potenzaSpinta;

    /// <summary>
    /// Its Play runs on every accepted push, whether it comes from the player or the CPU.
    /// </summary>
    [Token(Token = "0x4001217")]
    [FieldOffset(Offset = "0x58")]
    public Punch pulsantePunch;

    [Token(Token = "0x4001211")]
    [FieldOffset(Offset = "0x40")]
    public float velocitaAnimazione;

    [Token(Token = "0x4001212")]
    [FieldOffset(Offset = "0x44")]
    public AnimationCurve curvaAnimazione;

    /// <summary>
    /// Which arm is forward; Spingi reads it to alternate the arms, and Update reads it to know
    /// when to rest them.
    /// </summary>
    [Token(Token = "0x4001213")]
    [FieldOffset(Offset = "0x48")]
    public Posizione posizione;

    [Token(Token = "0x4001218")]
    [FieldOffset(Offset = "0x5C")]
    private Vector3 posizioneInizialeBraccioSX;

    [Token(Token = "0x4001219")]
    [FieldOffset(Offset = "0x68")]
    private Vector3 posizioneInizialeBraccioDX;

    [Token(Token = "0x400121A")]
    [FieldOffset(Offset = "0x74")]
    private Vector3 posizionIniziale;

    /// <summary>
    /// Blue while the CPU is on makes this the CPU's wrestler: Avanza ignores the player's taps and
    /// only AvanzaCPU pushes it.
    /// </summary>
    [Token(Token = "0x4001204")]
    [FieldOffset(Offset = "0xC")]
    public Giocatore giocatore;

    [Token(Token = "0x4001205")]
    [FieldOffset(Offset = "0x10")]
    public ControllerSumo controllerLivello;

    /// <summary>
    /// Receives the push impulses; both this class and ControllerSumo set its velocity to zero when
    /// a round ends.
    /// </summary>
    [Token(Token = "0x4001206")]
    [FieldOffset(Offset = "0x14")]
    public Rigidbody2D myRigidbody;

    [Token(Token = "0x4001209")]
    [FieldOffset(Offset = "0x20")]
    [Attribute(Name = "HeaderAttribute", RVA = "0x27274C", Offset = "0x27274C")]
    public GameObject braccioSX;

    [Token(Token = "0x400120B")]
    [FieldOffset(Offset = "0x28")]
    public GameObject testa;

    [Token(Token = "0x400120A")]
    [FieldOffset(Offset = "0x24")]
    public GameObject braccioDX;
}
#endregion
