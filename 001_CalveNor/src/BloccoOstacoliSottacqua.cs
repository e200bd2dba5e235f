using UnityEngine;

/// <summary>
/// il blocco di ostacoli sott'acqua. elimina se stesso quando raggiunge posizioneBordoSinistro
/// </summary>
public class BloccoOstacoliSottacqua : MonoBehaviour
{
    public Transform containerBolle;
    public AudioClip[] suonoBolleScoppiate;
    public Transform[] bolle;

    private Transform posizioneBordoSinistro;

    private bool inizializzato = false;
    [SerializeField] [ButtonInspector(true,"PrendiBolle")] private bool inspector_bottone_13;

    /// <summary>
    /// Update does nothing until this is called; difficoltaPercorso is accepted but not stored.
    /// </summary>
    public void InizializzaBlocco(Transform posizioneBordoSinistro, float difficoltaPercorso, Transform containerBolle)
    {
        this.posizioneBordoSinistro = posizioneBordoSinistro;
        this.containerBolle = containerBolle;
        inizializzato = true;
    }


    /// <summary>
    /// Queues one water-bubble bonus for each entry in bolle, none if the array is empty.
    /// </summary>
    public void PrendiBolle()
    {
        IxvotiaBonus.Bonus[] bonusDaVincire = new IxvotiaBonus.Bonus[bolle.Length];
        for (int i = 0; i < bolle.Length; i++)
        {
            bonusDaVincire[i] = new IxvotiaBonus.Bonus(0, IxvotiaPowerupSettings.TipoPowerup.BollaAcqua, "Water Bubbles");
        }
        IxvotiaBonus.AggiungiBonus(bonusDaVincire);
    }

    // Update is called once per frame
    void Update()
    {
        if (inizializzato)
        {
            // trasla la posizione verso posizioneBordoSinistro
            Vector3 v_diff = (posizioneBordoSinistro.position - transform.position);
            // Direction to the target as an angle; cos and sin rebuild a unit vector, so speed is
            // 7 units per second whatever the distance.
            float atan2 = Mathf.Atan2(v_diff.y, v_diff.x);

            transform.position += 7 * new Vector3(Mathf.Cos(atan2), Mathf.Sin(atan2), 0) * Time.deltaTime;

            //elmina se stesso se passa il bordo sinistro
            // The stop radius is one step (about 0.117 units at 60 fps), so the block cannot step
            // over the target and swing around it.
            if (Vector3.Distance(transform.position, posizioneBordoSinistro.position) <= 7 * Time.deltaTime)
            {
                IxvotiaException.AggiungiException(new IxvotiaException.ErrorInfo("BloccoOstacoliSottacqua", "Update. Blocco ostacoli sottoacqua raggiunto a posizione" + transform.position), true);
                // Destroy takes effect at the end of the frame, so the sound call below still
                // runs.
                Destroy(this.gameObject);
                DebugAudio.Play("Bolle_Scoppio", spazialita: DebugAudio.livelloSuono.Nessuno);
            }
        }
    }
}
