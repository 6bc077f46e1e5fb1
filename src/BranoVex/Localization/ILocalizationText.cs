/*
 * A localized text element: a GameDataKey plus format parameters, which SetParams supplies.
 */
using BranoVex.Interface.Views;

namespace BranoVex.Localization
{

  public interface ILocalizationText {

    GameDataKey Text { get; }
    object[] TextParams { get; }

    void SetParams( params object[] textParams );
  }
}
