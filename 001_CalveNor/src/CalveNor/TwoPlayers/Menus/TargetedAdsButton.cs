using UnityEngine;
using UnityEngine.UI;

namespace CalveNor.TwoPlayers.Menus
{
    public partial class TargetedAdsButton : MonoBehaviour
    {
        /// <summary>
        /// Child objects shown for the on and off states.
        /// </summary>
        [SerializeField] private Transform onChild, offChild;

        //Background image of the on child
        [SerializeField] private Image onBackgroundImage;

        [SerializeField] private Transform onCheckIconChild;

        //Colours for the on and off states
        [SerializeField] private Color[] backgroundColors;
        /// <summary>
        /// Indexed the same way as backgroundColors, one entry per state.
        /// </summary>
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

        private void AnimateTo(bool isOn, float duration)
        {
        }

        public void Pressed()
        {
            // The target state is always off, so pressing never turns targeted ads on here.
            bool isOn = false;
            // Duration of one fifteenth of a second, about 0.067 seconds.
            AnimateTo(isOn, 1f / 15f);
        }
    }
}
