/*
 * A view controller that reacts to the back button.
 */
namespace BranoVex.Interface.BackManager
{
    public interface IBackButtonHandler : IGuiViewController
    {
        void OnBackButtonPressed();
    }
}
