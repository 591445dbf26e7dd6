/*
 * Shows a battery icon on an Image. A coroutine polls the battery level into BatteryLevel every
 * PauseBetweenBatteryChecks seconds, and Update picks the sprite from that level each frame. Below
 * MinLevelBlinkTreshold, Update starts a second coroutine that toggles the Image on and off.
 * BlinkingIsActive keeps just one such coroutine running, and that coroutine ends by itself once
 * the level rises again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

namespace Assets.Scripts.Shared.InfoLayer
{
    [RequireComponent(typeof(Image))]
    public class BatteryInfo : MonoBehaviour
    {
        public Sprite LowLevelImage;

        public Sprite MediumLevelImage;
        public Sprite FullLevelImage;

        public bool BlinkingIsActive;

        public float LowLevelBlinkInterval = 0.5f;
        public float PauseBetweenBatteryChecks = 15.0f;
        public int MinLevelBlinkTreshold = 25;
        public int BatteryLevel = 100;

        private Image component;

        /// <summary>
        /// Reads the capacity file as a whole percentage. Any read or parse failure keeps the last
        /// known level.
        /// </summary>
        private int GetAndroidBatteryLevel()
        {
            try
            {
                var file = File.ReadAllText("/sys/class/power_supply/battery/capacity");
                // int.Parse allows leading and trailing whitespace, so a value such as "87\n"
                // reads as 87.
                return int.Parse(file);
            }
            catch (System.Exception)
            {
            }
            return BatteryLevel;
        }

        public int GetBatteryPercentLevel()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return GetAndroidBatteryLevel();
            }

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return 5;
            }

            return 100;
        }

        public bool MustBlinking { get { return BatteryLevel < MinLevelBlinkTreshold; } }

        private IEnumerator Blink()
        {
            BlinkingIsActive = true;

            while (MustBlinking)
            {
                component.enabled = !component.enabled;
                yield return new WaitForSeconds(LowLevelBlinkInterval);
            }

            // Leaves the icon visible after blinking, whichever phase the toggle ended in.
            component.enabled = true;
            BlinkingIsActive = false;
        }

        private IEnumerator ReadBatteryCapacity()
        {
            while (true)
            {
                BatteryLevel = GetBatteryPercentLevel();
                yield return new WaitForSeconds(PauseBetweenBatteryChecks);
            }
        }

        // Use this for initialization
        private void Start()
        {
            component = GetComponent<Image>();
            // StartCoroutine runs the loop up to its first yield at once, so BatteryLevel holds a
            // real reading before the first Update.
            StartCoroutine(ReadBatteryCapacity());
        }

        // Update is called once per frame
        private void Update()
        {
            // StartCoroutine runs Blink up to its first wait immediately, so BlinkingIsActive is
            // already true when this returns and later frames start no second blinker.
            if (MustBlinking && !BlinkingIsActive)
            {
                StartCoroutine(Blink());
            }

            // The checks run in order and later ones override earlier ones: 80 shows full, 60
            // shows medium, and 20 is first set to medium and then to low.
            var mediumPercent = 75;
            if (BatteryLevel >= mediumPercent)
            {
                component.sprite = FullLevelImage;
            }

            if (BatteryLevel < mediumPercent)
            {
                component.sprite = MediumLevelImage;
            }

            if (BatteryLevel <= MinLevelBlinkTreshold)
            {
                component.sprite = LowLevelImage;
            }
        }
    }
}
