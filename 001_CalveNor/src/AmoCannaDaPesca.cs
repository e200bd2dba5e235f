using UnityEngine;
using MovimentoPesce = Pesce;

public class AmoCannaDaPesca : MonoBehaviour
{
    public CannaDaPesca canna; // Riferimento a CannaDaPesca
    [SerializeField, ReadOnly] float timerImmunita = 2f; // Tempo di attesa tra due successive applicazioni dell'effetto
    [SerializeField, ReadOnly] bool immune = false; // Se l'amo è in grado di applicare l'effetto o meno

    /// <summary>
    /// Controlla se l'amo è in grado di applicare l'effetto o meno<br></br>
    /// Se il timer di immunità è scaduto l'amo non è più immune e può nuovamente applicare l'effetto
    /// </summary>
    void Update() {
        // Nothing to count down while the hook is not immune, so the timer only runs after a
        // shock.
        if (!immune) {
            return;
        }

        timerImmunita -= Time.deltaTime;

        // Once immune ends the timer stays at or below zero until Scossa or a new hook resets it
        // to 2 seconds.
        if (timerImmunita <= 0f) {
            immune = false;
        }
    }

    /// <summary>
    /// Attiva la scossa
    /// </summary>
    public void Scossa() {
        immune = true;
        timerImmunita = 2f;
    }

    /// <summary>
    /// Il trigger scopre se il pesce è stato colpito dall'amo
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerStay2D(Collider2D other) {
        // Se l'amo è immune oppure il pesce non è stato colpito non viene eseguita alcuna azione
        if (immune || other.tag != "Pesce") {
            // Any object not tagged "Pesce" is ignored.
            return;
        }

        // Se la canna è della CPU e il pesce raggiunge la soglia di pescatori della CPU, il pesce non viene agganciato
        if (canna.CPU) {
            MovimentoPesce movimentoPesce = other.GetComponentInParent<MovimentoPesce>();

            // A fish with no fishers never blocks the CPU; with the default sogliaCPU of 2, two or
            // more fishers make the CPU rod skip the hook.
            if (movimentoPesce.pescatori > 0f &&  movimentoPesce.pescatori >= canna.sogliaCPU) {
                return;
            }
        }

        // Se il pesce supera il tempo che ha per sfuggire, il pesce non viene agganciato
        Pesce p = other.GetComponent<Pesce>();

        if (p.SuperatoLimiteFuga()) {
            return;
        }

        // Controlla se il pesce appartiene all'ingrediente amo
        int id = other.GetComponent<InfoObject>().id;

        // Null-conditional access lets a fish without a type or subcategory count as not matching
        // instead of throwing.
        bool appartieneInformazione = p.tipoInformazione?.id == id;
        bool appartieneCategoriaInformazione = p.SottoCategoriaInformazione?.id == id;

        // The fish is hooked if either its type or its subcategory has the same id as the hook's
        // InfoObject.
        if (!appartieneInformazione && !appartieneCategoriaInformazione) {
            return;
        }

        // Immunity starts before the effects so the next physics frames of this same stay cannot
        // hook again for 2 seconds.
        immune = true;
        timerImmunita = 2f;

        p.alPuntoDiFuga = true;
        canna.lineRenderer.SetPosition(0, canna.amo.position);
        p.Scossa();
        canna.Scossa();
    }
}
