/*
 * Extension that turns a GameDataKey and optional format arguments into a LocalizationText.
 */
using BranoVex.Interface.Views;
using BranoVex.Localization;

namespace BranoVex.Data
{
    public static class GameDataKeyHelper
    {
        /// <summary>
        /// Called with no arguments, textParams is an empty array, not null.
        /// </summary>
        public static ILocalizationText ToLocalizationText(this GameDataKey gameDataKey, params object[] textParams)
        {
            return new LocalizationText(gameDataKey, textParams);
        }
    }
}
