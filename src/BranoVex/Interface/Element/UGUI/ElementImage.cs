/*
 * Wraps a UGUI Image to read and set its alpha, color and fill amount, resize it to its sprite's
 * native size, and pick a sprite by name from the RuntimeSprites list. A subclass spins the image
 * by rotating its RectTransform at a fixed interval while the component is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI
{
    using Image = UnityEngine.UI.Image;

    [RequireComponent(typeof(Image))]
    public class UGUIElementImage : UGUIElementGraphic<Image>, IElementSprite
    {
        private const float FULL_FILL_AMOUNT = 1f;
        private const float EMPTY_FILL_AMOUNT = 0f;

        [SerializeField]
        public List<Sprite> RuntimeSprites;

        public override float GetAlpha()
        {
            return Component.color.a;
        }

        public override void SetAlpha(float alpha)
        {
            Color color = Component.color;
            color.a = alpha;
            Component.color = color;
        }

        public void MakePixelPerfect()
        {
            Component.SetNativeSize();
        }

        public void EmptyFillAmount()
        {
            SetFilledAmount(EMPTY_FILL_AMOUNT);
        }

        public void SetFilledAmount(float fillAmount)
        {
            Component.fillAmount = fillAmount;
        }

        public void SetColor(Color32 color)
        {
            Component.color = color;
        }

        public Color32 GetColor()
        {
            return Component.color;
        }

        /// <summary>
        /// Matches on the exact sprite name; First throws if RuntimeSprites holds no sprite with
        /// that name, and the current sprite is then left unchanged.
        /// </summary>
        public void SetSpriteName(string spriteName)
        {
            Component.sprite = RuntimeSprites.First(s => s.name == spriteName);
        }
    }

    public class UGUIElementImageSpinner : UGUIElementImage
    {
        private readonly Vector3 ROTATION = new Vector3(0, 0, 10);
        private const float START_DELAY = 0f;
        private const float REPEAT_INTERVAL = .03f;
        /// <summary>
        /// Must match the StartSpinner method name, since InvokeRepeating finds the method by this
        /// string.
        /// </summary>
        private const string METHOD_NAME = "StartSpinner";

        /// <summary>
        /// Turning 10 degrees every 0.03 seconds gives roughly 333 degrees per second; OnDisable
        /// cancels the repetition, so the spin runs only while the component is enabled.
        /// </summary>
        private void OnEnable()
        {
            InvokeRepeating(METHOD_NAME, START_DELAY, REPEAT_INTERVAL);
        }

        private void OnDisable()
        {
            CancelInvoke(METHOD_NAME);
        }

        private void StartSpinner()
        {
            RectTransform.Rotate(ROTATION);
        }
    }
}
