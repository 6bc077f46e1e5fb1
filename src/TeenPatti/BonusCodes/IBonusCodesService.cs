using System;
using CmnTools.Suice;

namespace TeenPatti.BonusCodes
{
	/// <summary>
	/// Bound through the container to BonusCodesService.
	/// </summary>
	[ImplementedBy(typeof(BonusCodesService))]
	public interface IBonusCodesService
	{
		/// <summary>
		/// Uses the chips bonus code.
		/// </summary>
		/// <param name="code">Code.</param>
		void UseChipsBonusCode(String code);
	}
}
