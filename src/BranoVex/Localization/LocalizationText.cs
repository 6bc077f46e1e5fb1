/*
 * Carries a localization key with optional format parameters; the parameterless constructor leaves
 * the key at its enum default and the parameters null, and only SetParams changes anything
 * afterwards.
 */
namespace BranoVex.Localization
{
    using Interface.Views;

    public class LocalizationText : ILocalizationText
    {
        public LocalizationText()
        {
            
        }

        public LocalizationText(GameDataKey text, params object[] textParams)
        {
            Text = text;
            TextParams = textParams;
        }

        public GameDataKey Text { get; private set; }
        public object[] TextParams { get; private set; }

        public void SetParams(params object[] textParams)
        {
            TextParams = textParams;
        }
    }
}
