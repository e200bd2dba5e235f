/*
 * Shows a store product's localized price in a Scritta once the purchase manager is ready.
 * Enabling starts a coroutine that checks each frame for IAPManager.instance with
 * initializationComplete set. It then looks up the product matching idProdotto, writes its
 * localizedPriceString to the text and passes it to callbackSuccesso. Disabling stops the polling,
 * and once the ready check has passed, later enables start nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;

public class PrezzoLocalizzato : MonoBehaviour
{
    [Header("Impostazioni")]
    public string idProdotto;

    [SerializeField]
    private Scritta scritta;

    public UnityEvent<string> callbackSuccesso;

    private bool priceInitialized;
    private Coroutine initializePriceCoroutine;

    // --------------------------------------------------

    private void Start()
    {

    }

    private void OnEnable()
    {
        InitializePrice();
    }

    private void OnDisable()
    {
        StopInitializePrice();
    }

    private void InitializePrice()
    {
        if (!priceInitialized)
        {
            // A coroutine left over from a previous enable is stopped first, so two pollers are
            // not left running together.
            if (initializePriceCoroutine != null)
            {
                StopCoroutine(initializePriceCoroutine);
            }
            initializePriceCoroutine = StartCoroutine(InitilizePriceCo());
        }
    }

    private void StopInitializePrice()
    {
        if (initializePriceCoroutine != null)
        {
            StopCoroutine(initializePriceCoroutine);
        }
    }

    private IEnumerator InitilizePriceCo()
    {
        while (!priceInitialized)
        {
            if (IAPManager.instance != null && IAPManager.instance.initializationComplete)
            {
                // The flag is set before the lookup, so polling ends after this frame whether or
                // not a product is found.
                priceInitialized = true;
                PrendiPrezzo();
            }
            yield return null;
        }
    }

    private void PrendiPrezzo()
    {
        Product prodotto = IAPManager.instance.prodottiConProdottoValido.FuzzyMatch(idProdotto);

        if (prodotto != null)
        {
            scritta.Testo = prodotto.metadata.localizedPriceString;
            callbackSuccesso?.Invoke(scritta.Testo);
        }
    }

    // --------------------------------------------------

    private void PrendiReferences()
    {
        scritta = GetComponentInChildren<Scritta>();
    }

    private void Reset()
    {
        PrendiReferences();
    }

    private void OnValidate()
    {
        // Runs on every inspector change and reassigns scritta to the first Scritta on this object
        // or its children.
        PrendiReferences();
    }
}
