/*
 * Wraps a UGUI Text. It sets plain text from any object, sets text from game data looked up by
 * key, and can stay bound to a data container so the label refreshes when that container reports
 * an update. Bound text can also be reformatted with parameters, and color is read and set
 * directly.
 */
using BranoVex.Data;
using BranoVex.Interface.Views;
using BranoVex.Localization;
using BranoVex.Util.Precondition;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI
{
    [RequireComponent(typeof(Text))]
    public class UGUIElementLabel : UGUIElementGraphic<Text>, IElementLabel
    {
        #region Implementation IGuiElement

        public void ClearText()
        {
            Component.text = string.Empty;
        }

        public void SetText(object textObject)
        {
            Preconditions.CheckNotNullCondition(textObject, "Text object is null");
            Component.text = textObject.ToString();
        }

        /// <summary>
        /// With parameters, the container's text is formatted once, for example "{0} wins" with 3
        /// gives "3 wins", and no update listener is added; without parameters, the key overload
        /// binds the label to its container.
        /// </summary>
        public void SetGameDataText(ILocalizationText local)
        {
            if (local.TextParams.Length > 0)
            {
                SetText(string.Format(MappedGameDataManager.GetDataContainer(local.Text).ToString(), local.TextParams));
            }
            else
            {
                SetGameDataText(local.Text);
            }
        }

        /// <summary>
        /// storeKey true binds the label to the container through SetGameData; false copies the
        /// container's current text once without listening.
        /// </summary>
        public void SetGameDataText(GameDataKey key, bool storeKey = true)
        {
            if (storeKey)
            {
                Preconditions.CheckArgument(MappedGameDataManager != null, "GameDataManager not set!");
                SetGameData(MappedGameDataManager.GetDataContainer(key));
            }
            else
            {
                Component.text = MappedGameDataManager.GetDataContainer(key).ToString();
            }
        }

        /// <summary>
        /// The listener is removed from the previous container first, so only the most recent
        /// container can rewrite this label.
        /// </summary>
        public override void SetGameData(IDataContainer dataContainer)
        {
            if (DataContainer != null)
            {
                DataContainer.RemoveUpdateListener(OnTextUpdateHandler);
            }
            DataContainer = dataContainer;
            SetText(dataContainer.ToString());
            dataContainer.AddUpdateListener(OnTextUpdateHandler);
        }

        private void OnTextUpdateHandler()
        {
            SetText(DataContainer.ToString());
        }

        /// <summary>
        /// Formats the bound container's current text with the parameters; a later update from the
        /// container rewrites the label through OnTextUpdateHandler with its unformatted text.
        /// </summary>
        public void UpdateGameDataParams(params object[] parameters)
        {
            if (DataContainer == null)
            {
                Debug.LogError("Failed to update game data params becasue there's no data container on object: " +
                               gameObject.name);
                return;
            }
            SetText(string.Format(DataContainer.ToString(), parameters));
        }

        public Color GetColor()
        {
            return Component.color;
        }

        public void SetColorPlain(Color32 value)
        {
            Component.color = value;
        }

        public void SetColorGradient(Color32 gradientTop, Color32 gradientBottom)
        {
            Debug.LogError("Gradient not supported by UGUI");
        }

        public string GetText()
        {
            return Component.text;
        }
        #endregion
    }
}
