/*
 * User settings: chat, sound and vibration are read-write, while push and activity are read-only
 * here.
 */
using CmnTools.Suice;

namespace BranoVex.Setting
{
  [ImplementedBy( typeof( ServiceSetting ))]
  public interface IServiceSetting
  {
    bool IsChatOn { get; set; }
    bool IsSoundOn { get; set; }
    bool IsVibrateOn { get; set; }
    bool IsPushOn { get; }
    bool IsActivityOn { get; }
    
  }
}
