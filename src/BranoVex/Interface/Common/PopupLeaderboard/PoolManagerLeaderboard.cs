using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Image;
using BranoVex.Interface.PoolManager;

namespace BranoVex.Interface.Common.PopupLeaderboard
{
	/// <summary>
	/// Base pool for leaderboard entry controllers. It keeps the GUI and image services for
	/// subclasses, and SpawnItem returns a pooled clone without parenting or enabling it.
	/// </summary>
	public abstract class PoolManagerLeaderboard<T> : PoolManagerItem<T> where T : ControllerCommonDynamicLeaderboard
    {
	    protected readonly IGuiService GuiService;
	    protected readonly IServiceImage ServiceImage;

	    public PoolManagerLeaderboard(IMappedGameDataManager mappedGameDataManager, ITweenFactory tweenFactory, IGuiService guiService, IServiceImage serviceImage) : base(mappedGameDataManager, tweenFactory)
	    {
		    GuiService = guiService;
		    ServiceImage = serviceImage;
	    }

	    public T SpawnItem()
	    {
		    var item = CloneController();
		    return item;
	    }
    }
}
