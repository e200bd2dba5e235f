/*
 * Moves a cannonball in a straight line and reflects its direction off solid colliders. A trigger
 * contact with a ship inside the shield radius sends the ball away from the shield, speeds it up
 * to a limit, and marks the shield and the ship as hit. A contact outside that radius damages the
 * ship. After 15 trigger contacts with non-ships and no shield bounce in between, the ball bursts
 * and later deactivates; Resetta gets it ready to fire again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PallaCannone : MonoBehaviour
{

    public float velocita;
    public float incrementoVelocita;
    public float velocitaMassima;

    public ControllerPirati controller;
    public Vector3 direzione;

    public Rigidbody2D rigid;

    [ReadOnly]
    public Collider2D ultimoColliderColpito;

    float velocitaIniziale;

    int rimbalzi;

    private void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        if (Partita.Instance.Pausa || Partita.Instance.giocare == false)
            return;

        // The speed is direzione times (velocita × step + 1); with velocita 100 and a step of
        // 0.02, a unit direction gives a speed of 3.
        rigid.velocity = velocita * Time.deltaTime * direzione + direzione;
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Other triggers are ignored, and they do not count as bounces.
        if (collider.isTrigger)
            return;

        bool isNavePirata = collider.GetComponent<NavePirata>() != null;

        if (isNavePirata)
        {
            NavePirata nave = collider.GetComponent<NavePirata>();
            float distanza, raggio;
            Scudo scudo = null;

            // A ship with no controller leaves scudo null.
            if (nave.controller != null)
                if (nave.gameObject == nave.controller.naveRossa.gameObject)
                    scudo = Partita.Instance.scudo_nave_1;
                else
                    scudo = Partita.Instance.scudo_nave_2;

            distanza = Vector2.Distance(nave.scudoMesh.position, transform.position);

            // The radius is scaled by the ship's x scale; for example, radius 0.5 at scale 2 gives
            // 1.
            raggio = nave.GetComponent<CircleCollider2D>().radius * nave.transform.localScale.x;

            if (gameObject.layer != LayerMask.NameToLayer("GiocatoreCollider") && distanza <= raggio)
            {
                // A CPU ship adds half the increment, the red human ship adds all of it, and the
                // blue human ship adds none.
                if (nave.CPU == true)
                    velocita += incrementoVelocita / 2;
                else if (nave.gameObject == nave.controller.naveRossa.gameObject)
                    velocita += incrementoVelocita;

                if (velocita > velocitaMassima)
                    velocita = velocitaMassima;

                if (nave.CPU == true)
                    scudo.giocatore = Giocatore.CPU;
                else
                    scudo.giocatore = nave.gameObject == nave.controller.naveRossa.gameObject ? Partita.Instance.giocatore1 : Partita.Instance.giocatore2;

                scudo.transform.position = nave.transform.position;

                // The new direction points from the shield's centre out through the ball.
                direzione = (transform.position - nave.scudoMesh.position).normalized;

                scudo.Colpito();

                collider.GetComponent<NavePirata>().Colpito();

                // Each bounce raises the next increment by 2.5%: 1.0, then 1.025, then about
                // 1.051.
                incrementoVelocita *= 1.025f;
                rimbalzi = 0;
            }
            // A live ball that the shield does not meet has reached the ship.
            else if (gameObject.layer != LayerMask.NameToLayer("GiocatoreCollider"))
                nave.Danno();
        }
        else
            rimbalzi += 1;

        // Only trigger contacts with non-ships add to the count, and a shield bounce sets it back
        // to zero.
        if (rimbalzi >= 15)
            Esplodi();
        else
            ultimoColliderColpito = collider;
    }

    void CambiaLayer(string nomeLayer)
    {
        gameObject.layer = LayerMask.NameToLayer(nomeLayer);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Reflects off the normal of the first contact point.
        direzione = Vector2.Reflect(direzione, collision.contacts[0].normal);
    }

    void Esplodi()
    {
        controller.particella.Emit(1);
        controller.particella.transform.position = transform.position;
        controller.particella.textureSheetAnimation.SetSprite(0, GetComponent<SpriteRenderer>().sprite);
        controller.particella.Play();

        // The ball stays hidden and on this layer until the coroutine deactivates it after the
        // particle's duration.
        gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
        transform.GetComponent<TrailRenderer>().enabled = false;
        transform.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);

        StartCoroutine(Co());
        IEnumerator Co()
        {
            yield return new WaitForSeconds(controller.particella.main.duration);

            gameObject.SetActive(false);
        }
    }

    public void Resetta()
    {
        // The first call stores the speed set in the Inspector, and later calls return the ball to
        // it.
        if (velocitaIniziale == 0)
            velocitaIniziale = velocita;

        velocita = velocitaIniziale;
        rimbalzi = 0;

        transform.GetComponent<TrailRenderer>().enabled = true;
        transform.GetComponent<SpriteRenderer>().color = Color.white;
    }
}
