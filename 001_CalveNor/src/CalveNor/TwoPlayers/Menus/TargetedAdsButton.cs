/*
 * Shows an on/off switch for targeted ads. Pressed flips the flag on AdManager.Instance and passes
 * the new state to AnimateTo, which either runs AnimateCo frame by frame or jumps straight to the
 * end through Apply. Any new animation first stops the one already running.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalveNor.TwoPlayers.Menus
{
    public partial class TargetedAdsButton : MonoBehaviour
    {
        [SerializeField] private Transform onChild, offChild;

        //Background image of the on child
        [SerializeField] private Image onBackgroundImage;

        [SerializeField] private Transform onCheckIconChild;

        //Colours for the on and off states
        [SerializeField] private Color[] backgroundColors;
        [SerializeField] private Color[] checkIconColors;

        //Local positions over the on and off states
        [SerializeField] private Vector3[] localPositions;

        [SerializeField] private Image onCheckIconImage;

        public void Awake()
        {
            UpdateTargestedAdsOptionsIfNecessary();
        }

        public void OnEnable()
        {
            StopAllCoroutines();
        }

        /// <summary>
        /// Index 0 of the colours and positions is the on state, 1 the off one.
        /// </summary>
        private void AnimateTo(bool isOn, float duration)
        {
            StopAllCoroutines();
            // An inactive object can't run a coroutine, and a zero duration would divide by zero
            // in AnimateCo, so both cases snap to the end state at once.
            if (gameObject.activeInHierarchy && duration > 0)
                StartCoroutine(AnimateCo(isOn, duration));
            else
                Apply(isOn, 1, onBackgroundImage.color, onCheckIconImage.color, onCheckIconChild.localPosition);
        }

        private System.Collections.IEnumerator AnimateCo(bool isOn, float duration)
        {
            // The start values are captured once, so every frame blends from the same origin
            // rather than from the previous frame's result.
            Color background = onBackgroundImage.color, icon = onCheckIconImage.color;
            Vector3 position = onCheckIconChild.localPosition;
            // Unscaled time keeps the switch moving while the game is paused. With the 1/15 s
            // duration from Pressed at 60 fps, k is roughly 0, 0.25, 0.5 and 0.75 before the loop
            // exits.
            for (float t = 0; t < duration; t += Time.unscaledDeltaTime)
            {
                Apply(isOn, t / duration, background, icon, position);
                yield return null;
            }
            // The loop never reaches k = 1, so this last call lands exactly on the target and
            // swaps the children.
            Apply(isOn, 1, background, icon, position);
        }

        private void Apply(bool isOn, float k, Color background, Color icon, Vector3 position)
        {
            int state = isOn ? 0 : 1;
            onBackgroundImage.color = Color.Lerp(background, backgroundColors[state], k);
            onCheckIconImage.color = Color.Lerp(icon, checkIconColors[state], k);
            onCheckIconChild.localPosition = Vector3.Lerp(position, localPositions[state], k);
            // Until the blend completes, both children keep their previous active state.
            if (k >= 1)
            {
                onChild.gameObject.SetActive(isOn);
                offChild.gameObject.SetActive(!isOn);
            }
        }

        public void Pressed()
        {
            // Each press switches targeted ads over and saves the choice.
            bool isOn = !AdManager.Instance.targetedAds;
            AdManager.Instance.targetedAds = isOn;
            AnimateTo(isOn, 1f / 15f);
        }
    }
}
