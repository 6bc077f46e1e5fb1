/*
 * Controls one PDM list item: it reads and sets the item's text, toggles its background, sets its
 * parent, registers clicks and enables it with an optional callback.
 */
using System;
using BranoVex.Util;
using UnityEngine;

namespace BranoVex.Interface.Common.PopupChat
{
    public interface IControllerItemPDM
    {
        string GetText();
        void SetBackground(bool status);
        void SetText(object obj);
        void SetParent(Transform transform);
        void RegisterButton(Action<IGuiElement> callback);
        LoadingStatus Enable(Action onEnabledCallback = null);
    }
}
