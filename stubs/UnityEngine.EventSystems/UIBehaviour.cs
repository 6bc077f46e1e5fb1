// Stand-in for Unity's UnityEngine.EventSystems.UIBehaviour, the base of every UGUI component.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}
