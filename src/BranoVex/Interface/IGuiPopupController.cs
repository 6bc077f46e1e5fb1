/*
 * A view controller for popups that handles the back button.
 */
using UnityEngine;

namespace BranoVex.Interface
{
    public interface IGuiPopupController : IGuiViewController
    {
        void OnBackButtonPressed();
    }
}
