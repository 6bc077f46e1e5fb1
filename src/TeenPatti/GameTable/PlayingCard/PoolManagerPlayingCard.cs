/*
 * Singleton pool of playing card controllers, from which ProviderPlayerHud clones cards. It gives
 * the base pool two things: how to build a ControllerPlayingCard from a prefab view, passing the
 * GUI and audio services along, and the tag "PlayingCards" that names its pooled items.
 */
using CmnTools.Suice;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.PoolManager;
using TeenPatti.Audio;
using TeenPatti.GameTable.Interface;

namespace TeenPatti.GameTable.PlayingCard
{
	[Singleton]
	public class PoolManagerPlayingCard : PoolManagerItem<IControllerPlayingCard>, IPoolManagerPlayingCard{
		const string TAG_PLAYING_CARD = "PlayingCards";
        readonly IGuiService guiService;

		readonly IServiceAudio serviceAudio;

		[Inject]
		public PoolManagerPlayingCard(IGuiService guiService, IMappedGameDataManager gameDataManager,
            ITweenFactory tweenFactory, IServiceAudio serviceAudio):
		base(gameDataManager, tweenFactory){
            this.guiService = guiService;
			this.serviceAudio = serviceAudio;
		}
		protected override IControllerPlayingCard InstantiateController (IGuiView prefabView)
		{
			return new ControllerPlayingCard (guiService, prefabView, serviceAudio);
		}

		protected override string GetPooledItemTag ()
		{
			return TAG_PLAYING_CARD;
		}
	}
}
