/*
 * Sale popup elements, fixed at 0 to 19. They cover buy and close buttons, price and timer, old
 * and new values with chip and coin icons, labels, and glow and sparkle effects.
 */
using System;


namespace TeenPattiStars.Interface.Views
{
	[Serializable]
	public enum ElementsViewPopupSale
	{
		AllPacksLabel = 0,
		BackgroundTint = 1,
		ButtonBuy = 2,
		CloseButton = 3,
		ElementPrice = 4,
		ElementTimer = 5,
		GlowEffect = 6,
		GroupAllPacks = 7,
		GroupChip = 8,
		LabelGet = 9,
		LabelSaleMod = 10,
		LabelSaleType = 11,
		NewChipsIcon = 12,
		NewCoinsIcon = 13,
		NewValue = 14,
		OldChipsIcon = 15,
		OldCoinsIcon = 16,
		OldValue = 17,
		PopupBackground = 18,
		SparkleEffect = 19
	}
}
