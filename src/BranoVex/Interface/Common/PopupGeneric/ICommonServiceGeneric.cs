/*
 * Takes generic popup definitions to process and exposes ShowPopupEvent, which carries a popup
 * with a Texture.
 */
using System;
using CmnTools.Suice;
using UnityEngine;

namespace BranoVex.Interface.Common.PopupGeneric
{
    [ImplementedBy(typeof(CommonServiceGeneric))]
    public interface ICommonServiceGeneric
    {
        event Action<IGenericPopupInfo, Texture> ShowPopupEvent;
        void ProcessGenericPopups(IGenericPopupInfo[] popups);
    }
}
