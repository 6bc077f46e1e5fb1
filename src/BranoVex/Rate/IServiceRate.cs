/*
 * Rating prompt: show the popup, open the rating page or defer.
 */
using CmnTools.Suice;
using BranoVex.Unirate;

namespace BranoVex.Rate
{
  [ImplementedBy (typeof( UniRateService ))]
  public interface IServiceRate
  {
    void AttemptToShowPopup();
    void OpenRatePage();
    void RemindLater();
  }
}
