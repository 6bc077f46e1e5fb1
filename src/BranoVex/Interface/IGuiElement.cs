/*
 * Wraps one GUI element's Unity Transform and RectTransform. It exposes the element's name, active
 * state, owning view and subviews, reads and writes local and global position, rotation and scale,
 * and can save its rect state. Game data is set directly or by default from an
 * IMappedGameDataManager, and ParseMappedGameDataKey yields the element's key.
 */
using System;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface.RectTrans;
using BranoVex.Interface.Views;
using UnityEngine;

namespace BranoVex.Interface
{
    public interface IGuiElement
    {
        String Name { get; }
        bool IsActive { get; }
        T GetComponent<T>() where T : Component;
        bool RegisterViewInObject { get; }
        string CustomKey { get; }
        bool UseCustomKey { get; }
        IGuiView GuiView { get; }
        String GuiViewName { get; }
        Transform Transform { get; }
        RectTransform RectTransform { get; }
        GuiView[] GetSubViews();
        GameDataKey ParseMappedGameDataKey();
        /// <summary>
        /// Returns ITweenActions, so tween calls chain from the element.
        /// </summary>
        ITweenActions Tween(float tweenTimeSeconds);
        ISaveRectTransform GetSaveRectTransform();

        Vector3 GetLocalScale();
        Vector3 GetLocalPosition();
        Vector3 GetLocalRotation();
        Vector3 GetGlobalPosition();

        void SetGlobalPosition(Vector3 globalPosition);
        void ClearGameData();
        void RegisterToView();
        void ResetLocalPosition();
        void SetActive(bool isVisible);
        void SetLocalPositionY(float value);
        void SetLocalPositionX(float value);
        void SetLocalScale(Vector3 position);
        void SetLocalPosition(Vector3 position);
        void SetLocalRotation(Vector3 rotation);
        void SetGameData(IDataContainer dataContainer);
        void SetDefaultGameData(IMappedGameDataManager mappedGameDataManager, ITweenFactory tweenFactory);
    }
}
