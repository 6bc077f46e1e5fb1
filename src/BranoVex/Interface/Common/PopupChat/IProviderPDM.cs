/*
 * Creates a PDM item controller with the given text under a parent transform.
 */
using CmnTools.Suice;
using UnityEngine;

namespace BranoVex.Interface.Common.PopupChat
{
    [ImplementedBy(typeof(ProviderPDM))]
    public interface IProviderPDM
    {
        IControllerItemPDM Instantiate(string text, Transform parent);
    }
}
