// ControllerPopupWaitingSng names this namespace in a using directive and uses no type of it.
namespace CmnTools.Suice.Interface
{
}
