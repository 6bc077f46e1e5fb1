// Stand-in for Unity's UnityEngine.EventSystems.UIBehaviour, the base of every UGUI component.
namespace UnityEngine.EventSystems
{
    /// <summary>UI objects sit under a canvas in Unity and so always have a RectTransform; here it is required.</summary>
    [RequireComponent(typeof(RectTransform))]
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}
