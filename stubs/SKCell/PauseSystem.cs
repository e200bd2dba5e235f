// Stand-in for SKCell's pause system: the game's time stopped or let go, and a fader faded in and out over the scene
// with a call when it covers the screen and one when it has cleared.
using System;
using System.Collections;
using UnityEngine;

namespace SKCell
{
    public static class PauseSystem
    {
        /// <summary>Seconds the fader takes to cover the screen, and as many to clear it.</summary>
        public static float durataFade = 0.3f;

        /// <summary>Stops the game's time, or lets it run again, from the next frame.</summary>
        public static IEnumerator MettiPausa(bool pausa)
        {
            Time.timeScale = pausa ? 0 : 1;
            yield return null;
        }

        /// <summary>
        /// Turns the fader on and brings it from where it is to opaque, calls <paramref name="aMeta"/>, clears it and
        /// turns it off, then calls <paramref name="allaFine"/>. The fader's opacity is its sprite's colour alpha. The time runs unscaled, so a paused game fades too.
        /// </summary>
        public static IEnumerator FaiFadeInOut(GameObject fader, Action aMeta, Action allaFine)
        {
            fader.SetActive(true);
            float alpha = Opacita(fader);
            while (alpha < 1)
            {
                yield return null;
                Opacita(fader, alpha = Mathf.Min(1, alpha + Time.unscaledDeltaTime / durataFade));
            }
            aMeta?.Invoke();
            while (alpha > 0)
            {
                yield return null;
                Opacita(fader, alpha = Mathf.Max(0, alpha - Time.unscaledDeltaTime / durataFade));
            }
            fader.SetActive(false);
            allaFine?.Invoke();
        }

        static float Opacita(GameObject fader) => fader.GetComponent<SpriteRenderer>().color.a;

        static void Opacita(GameObject fader, float alpha)
        {
            SpriteRenderer sprite = fader.GetComponent<SpriteRenderer>();
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
        }
    }
}
