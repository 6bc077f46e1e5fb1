using System;


namespace TeenPatti.Gift
{
	using Toolbox = BranoVex;

	/// <summary>
	/// The category of the gift, useful when organizing game assets.
	/// </summary>
	[Serializable]
	public enum GiftCategory
	{
		FOOD = 0,
		DRINK = 1,
		MISC = 2,
		/// <summary>
		/// Reserved slots hold numbers 3 to 12, so a new category can take a name without
		/// renumbering.
		/// </summary>
		RESERVED_1 = 3,
		RESERVED_2 = 4,
		RESERVED_3 = 5,
		RESERVED_4 = 6,
		RESERVED_5 = 7,
		RESERVED_6 = 8,
		RESERVED_7 = 9,
		RESERVED_8 = 10,
		RESERVED_9 = 11,
		RESERVED_10 = 12
	}
}
