/*
 * A view controller that receives its IGuiView through SetView.
 */
namespace BranoVex.Interface
{
    public interface IGuiSubViewController : IGuiViewController
    {
        void SetView(IGuiView view);
    }
}
