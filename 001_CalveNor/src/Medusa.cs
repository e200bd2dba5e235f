using DG.Tweening;
using UnityEngine;

/// <summary>
/// La medusa è un animale che si muove attraverso lo schermo dopo intervalli di tempo. <br></br>
/// Se la canna la tocca con l'amo diventano trasparenti e il timer scossa resetta. <br></br>
/// In questo modo non è possibile ottenere informazioni. <br></br>
/// Impedisce l'azione quando toccata con l'amo
/// </summary>
public class Medusa : MonoBehaviour
{
    /// <summary>
    /// Le bolle appaiono dietro il visualizzatore, iniziano a partire da un punto e arrivano sino a superare la dimensione 
    /// dello schermo. Dalla fine delle bolle ci troviamo con la medusa posizionata in un punto randomico. Durante questo spostamento è possibile 
    /// che le bolle si muovano
    /// Durante il movimento i tentacoli possono animarsi o meno.<br></br>
    /// La medusa si posiziona sulla riga della canna e procede fino a sbucare fuori dallo schermo, poi si ferma quando il pesce la tocca con l'amo o continua se non la tocca.<br></br>
    /// </summary>
    [Header("Riferimenti")]
    public ParticleSystem bolle;
    public AudioClip suonoMedusa;
    public AnimationCurve curvaAnimazioneSpinta;
    [ReadOnly] public float potenzaSpinta = 10f;
    public float potenzaSpintaMinima = 6f;
    public float potenzaSpintaMassima = 11f;
    public float tempoSpinta = 2f;
    public Transform limiteDestro;
    /// <summary>
    /// La medusa ha quattro tentacoli. Se superano un'altezza di separazione dal corpo della medusa, viene disegnata la linea di collegamento.
    /// </summary>
    public LineRenderer tentacoloSinistraOutline;
    public LineRenderer tentacoloSinistraFill;
    public LineRenderer tentacoloDestraOutline;
    public LineRenderer tentacoloDestraFill;
    /// <summary>
    /// La medusa si fa trascinare dall'acqua del mare da una parte all'altra come il pesce. Ad ogni ciclo del Update esegue la sinusoide. S
    /// ulla curva viene calcolata la somma vettoriale per far muovere la medusa da una parte all'altra insieme al moto ondoso.<br></br>
    /// Se il pesce viene catturato, la medusa deve sparire. <br></br>
    /// Per sparire decrementa il valore del colore in Alpha
    /// </summary>
    public CurvaBezier curvaTentacoloSinistra;
    public CurvaBezier curvaTentacoloDestra;

    /// <summary>
    /// Se all'interno el punto in cui appariranno le bolle del botto, la medusa inizierà a muoversi
    /// </summary>
    bool isAvanzando = false;
    Vector3 coordinataDiMorte = Vector3.zero;
    /// <summary>
    /// Serve per stabile la direzione del pesce.
    /// </summary>
    Direzione direzione = Direzione.Sinistra;
    DG.Tweening.Tween tweenMovimento;
    DG.Tweening.Tween sequenzaSpinte;

    /// <summary>
    /// Disegna i tentacoli a seconda del timer random scelto
    /// </summary>
    void DisegnaTentacoli()
    {
        DOTween.To(() => tentacoloSinistraOutline.endWidth, i => tentacoloSinistraOutline.endWidth = i, 5f, Random.Range(1f, 1.3f)).SetEase(curvaAnimazioneSpinta);
        DOTween.To(() => tentacoloDestraOutline.endWidth, i => tentacoloDestraOutline.endWidth = i, 5f, Random.Range(1f, 1.3f)).SetEase(curvaAnimazioneSpinta);
        DOTween.To(() => tentacoloSinistraFill.endWidth, i => tentacoloSinistraFill.endWidth = i, 3f, Random.Range(1f, 1.3f)).SetEase(curvaAnimazioneSpinta);
        DOTween.To(() => tentacoloDestraFill.endWidth, i => tentacoloDestraFill.endWidth = i, 3f, Random.Range(1f, 1.3f)).SetEase(curvaAnimazioneSpinta);
    }

    void Update()
    {
        if (isAvanzando)
        {
            // The threshold is the absolute x of the death point minus 0.4, so it depends on where
            // that point lies, not only on the distance travelled.
            float puntoDiMorteDiscretizzato = Mathf.Abs(this.coordinataDiMorte.x) - 0.4f;
            float distanzaCordinataDaMorte = Mathf.Abs(Vector3.Magnitude(coordinataDiMorte - this.transform.position));

            if (puntoDiMorteDiscretizzato <= distanzaCordinataDaMorte)
            {
                bolle.Play();
                DisegnaTentacoli();
                // Bubbles and tentacles start once per spawn, when the distance threshold is first
                // reached.
                isAvanzando = false;
            }
        }
    }

    /// <summary>
    /// Muove la medusa sempre in avanti in base alla potenza della spinta.
    /// </summary>
    public void MuoviAvanti()
    {
        // Killing the previous move first keeps only one movement tween on the transform.
        tweenMovimento?.Kill();

        // The keys array is a copy, so it is set back on the curve; it needs at least three keys.
        Keyframe[] chiavi = curvaAnimazioneSpinta.keys;
        chiavi[1].value = 1 - 1 / 3f;
        chiavi[2].value = 1 - 2 / 3f;
        curvaAnimazioneSpinta.keys = chiavi;
        Vector3 posizioneLocalePesce = this.transform.position;
        Vector3 UltimaDirezione = direzione == Direzione.Sinistra ? Vector3.left : Vector3.right;
        // The target uses the previous potenzaSpinta, which is drawn again just after; a push of
        // 10 moves 20 units.
        coordinataDiMorte = posizioneLocalePesce + ((UltimaDirezione * potenzaSpinta) * 2f);
        coordinataDiMorte.z = posizioneLocalePesce.z;
        potenzaSpinta = Random.Range(potenzaSpintaMinima, potenzaSpintaMassima);

        int livelloAttuale = PlayerPrefs.GetInt("LIVELLO_ATTUALE", -1);
        // Level 0 moves slower, 4 seconds per push instead of 1; a missing key reads as -1.
        tweenMovimento = transform.DOLocalMove(coordinataDiMorte, livelloAttuale == 0 ? 4f : 1f).SetEase(curvaAnimazioneSpinta);
    }

    /// <summary>
    /// La medusa inizia a creare delle piccole bolle al punto di spawn
    /// Spawna la medusa nella posizione
    /// </summary>
    public void Spawna(Vector3 posizione, Vector3 direzione, Vector3 coordinataDiMorte)
    {
        // The bubbles move with the jellyfish spawn point so they appear where it starts.
        this.bolle.transform.position = this.transform.position = posizione;
        this.direzione = direzione.x >= 0 ? Direzione.Destra : Direzione.Sinistra;
        this.coordinataDiMorte = coordinataDiMorte;

        gameObject.SetActive(true);

        isAvanzando = true;

        if (direzione.x < 0) {
            var bollemod = bolle.shape;
            // The bubble shape is only changed for leftward spawns and never set back for later
            // rightward ones.
            bollemod.shapeType = ParticleSystemShapeType.SphereShell;
        }

        AudioSource.PlayClipAtPoint(suonoMedusa, Camera.main.transform.position);

        // Repeats a push every second without end, in place of the pushes of the last spawn.
        sequenzaSpinte?.Kill();
        sequenzaSpinte = DOTween.Sequence().AppendInterval(1f).AppendCallback(MuoviAvanti).SetLoops(-1);
    }

    /// <summary>
    /// The hook that touches the jellyfish gets its shock.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        AmoCannaDaPesca amo = other.GetComponent<AmoCannaDaPesca>();
        if (amo != null)
        {
            amo.Scossa();
        }
    }
}
