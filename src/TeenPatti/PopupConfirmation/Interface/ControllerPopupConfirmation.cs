/*
 * Confirmation popup controller that only binds the shared confirmation behaviour to this game's
 * ViewPopupConfirmation scene.
 */
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using System;
using CmnTools.Suice;
using TeenPatti.Interface;

namespace TeenPatti.PopupConfirmation.Interface
{
  [Singleton]
  public class ControllerPopupConfirmation : ControllerCommonPopupConfirmation, IControllerPopupConfirmation
  {
    [Inject]
    public ControllerPopupConfirmation(IGuiService guiService)
      : base(guiService)
    {
    }

    public override Enum GetViewName()
    {
      return (Enum) SceneNames.ViewPopupConfirmation;
    }
  }
}
