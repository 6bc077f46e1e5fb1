/*
 * Text label contract: text is set directly from any object or through localized game data, and
 * colour is either one plain value or a top-to-bottom gradient.
 */
using BranoVex.Interface.Views;
using BranoVex.Localization;

using UnityEngine;

namespace BranoVex.Interface.Element {

    public interface IElementLabel : IGuiElement {
        UnityEngine.Color GetColor ();
        void ClearText();
        void SetColorGradient(Color32 gradientTop, Color32 gradientBottom);
        void SetColorPlain(Color32 value);
        /// <summary>
        /// Localized text comes from an ILocalizationText or a GameDataKey; UpdateGameDataParams
        /// supplies the parameters for that text.
        /// </summary>
        void SetGameDataText(ILocalizationText local);
        void SetGameDataText(GameDataKey key, bool storeKey = true);
        void SetText(object textObject);
        string GetText();
        void UpdateGameDataParams(params object[] parameters);
    }
}
