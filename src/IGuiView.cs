/*
 * Defines the contract for a GUI view that wraps a Unity GameObject and its Transform and
 * RectTransform. Callers use it to look up child elements and sub-views by enum id, move, rotate
 * and scale the view, change its layer, parent and active state, and start tweens. Dependencies
 * are handed in through Initialize.
 */
using System;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface;
using UnityEngine;

public interface IGuiView
{
    event Action OnStart;
    event Action<string> TextInputCallback;

    string Name { get; }
    bool IsActive { get; }
    int ElementsCount { get; }
    UIPanel ParentPanel { get; }
    Transform Transform { get; }
    GameObject GameObject { get; }
    RectTransform RectTransform { get; }

    string GetTag();
    Transform GetParent();
    GameObject GetRootObject();
    string[] GetElementNames();
    /// <summary>
    /// Returns one sub-view for the id. GetSubViews returns an array, so a single id can map to
    /// several views.
    /// </summary>
    IGuiView GetSubView(Enum elementId);
    IGuiElement GetElement(Enum elementId);
    IGuiView[] GetSubViews(Enum elementId);
    ITweenActions Tween(float tweenTimeSeconds);
    /// <summary>
    /// Typed form of GetElement. T must implement IGuiElement.
    /// </summary>
    T GetElement<T>(Enum elementId) where T : IGuiElement;
    bool HasElement(Enum elementId);
    float GetLocalPositionY();
    float GetLocalPositionX();
    float GetLocalPositionZ();
    float GetGlobalPositionY();
    Vector3 GetLocalPosition();

    void ClearElements();
    void ResetLocalScale();
    void DestroyGameObject();
    void ResetLocalPosition();
    void ResetLocalRotation();
    void SetName(string name);
    void SetActive(bool state);
    void SetLayerMask(int layerMask);
    void SetLocalPositionY(float posY);
    void SetLocalPositionZ(float posZ);
    void SetGlobalPositionY(float posY);
    void SetParent(Transform transform);
    void SetLocalScale(Vector3 newScale);
    void OpenKeyboard(IGuiElement element);
    void RegisterElement(IGuiElement element);
    void SetLocalPosition(Vector3 newPosition);
    void SetLocalRotation(Vector3 newRotation);
    void SetGlobalPosition(Vector3 newPosition);
    void SetGlobalRotation(Quaternion newRotation);
    /// <summary>
    /// The filter defaults to null. When given, it is a predicate taken per GameObject.
    /// </summary>
    void SetLayerRecursively(int layer, Func<GameObject, bool> filter = null);
    void Initialize(IMappedGameDataManager mappedGameDataManager, ITweenFactory tweenFactory);
}
