/*
 * Hands each list of popups from an SM_DISPLAY_POPUPS packet to the shared generic popup service,
 * which processes and displays them. The GUI service is only stored.
 */
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.Friend;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupGeneric;
using BranoVex.Network.Event;
using BranoVex.Network.Packets;
using CmnTools.Suice;
using TeenPatti.Network.Packets;
using TeenPatti.PopupGeneric.Interface;
using UnityEngine;

namespace TeenPatti.PopupGeneric
{
  [Singleton]
  public class ServiceGenericPopup
  {
    private readonly ICommonServiceGeneric commonServiceGeneric;
    private readonly IGuiService guiService;

    [Inject]
    public ServiceGenericPopup(ICommonServiceGeneric commonServiceGeneric, IGuiService guiService)
    {
      this.commonServiceGeneric = commonServiceGeneric;
      this.guiService = guiService;
    }

    [PacketListener]
    private void OnReceiveGenericPopups(SM_DISPLAY_POPUPS packet)
    {
      // The whole popup list from the packet is forwarded as received, with no filtering here.
      commonServiceGeneric.ProcessGenericPopups(packet.popups);
    }
  }
}
