/*
 * Splits a torn banknote on Start: piece one is pushed up-left, and piece two is switched on first
 * and pushed up-right, each with an impulse of potenzaGravita. _coroutine.Piglia's value then sets
 * both sprites' alpha, and Distruggi, handed to _coroutine.Chiama with 2.5, removes the whole
 * object.
 */
using UnityEngine;

public class BanconotaStrappata : MonoBehaviour
{
    public Rigidbody2D pezzoUno;
    public Rigidbody2D pezzoDue;

    public SpriteRenderer pezzoUnoSpriteRenderer;
    public SpriteRenderer pezzoDueSpriteRenderer;

    public float potenzaGravita;

    private void Start()
    {
        Vector2 direzione = Vector2.up + Vector2.left;
        // (-1, 1) has length about 1.414; once normalized, the impulse is exactly potenzaGravita.
        direzione.Normalize();
        pezzoUno.AddForce(direzione * potenzaGravita, ForceMode2D.Impulse);

        pezzoDue.gameObject.SetActive(true);

        direzione = Vector2.up + Vector2.right;
        direzione.Normalize();
        pezzoDue.AddForce(direzione * potenzaGravita, ForceMode2D.Impulse);

        StartCoroutine(_coroutine.Chiama(Distruggi, 2.5f));

        StartCoroutine(_coroutine.Piglia(t => {
            Color colore = pezzoUnoSpriteRenderer.color;
            colore.a = t;
            pezzoUnoSpriteRenderer.color = colore;

            colore = pezzoDueSpriteRenderer.color;
            colore.a = t;
            pezzoDueSpriteRenderer.color = colore;
        }, 1f));
    }

    private void Distruggi()
    {
        Destroy(gameObject);
    }
}
