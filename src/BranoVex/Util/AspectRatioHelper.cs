/*
 * Maps a width-to-height ratio to an AspectRatio value by testing it against twelve fixed ratios,
 * six wider than tall and six taller than wide, with a tolerance of 0.01. Callers pass either the
 * ratio itself or a width and height.
 */
using UnityEngine;
using System;

namespace BranoVex.Util
{
	public static class AspectRatioHelper
	{
		private const float RATIO_3x4 = 0.75f;
		private const float RATIO_4x3 = 1.33333334f;
		private const float RATIO_3x2 = 1.5f;
		private const float RATIO_2x3 = 0.66666667f;
		private const float RATIO_16x9 = 1.77777778f;
		private const float RATIO_9x16 = 0.5625f;
		private const float RATIO_16x10 = 1.6f;
		private const float RATIO_10x16 = 0.625f;
		private const float RATIO_5x3 = 1.66666666f;
		private const float RATIO_3x5 = 0.6f;
		private const float RATIO_5x4 = 1.25f;
		private const float RATIO_4x5 = 0.8f;

		/// <summary>
		/// Tolerance for a match: 1920x1080 gives 1.7778, which is within 0.01 of RATIO_16x9. The
		/// closest pair of ratios, 0.6 and 0.625, is 0.025 apart, so no value can fall within range
		/// of two of them.
		/// </summary>
		private const float MAX_DIFFERENCE = 0.01f;

		public static AspectRatio.AspectRatio GetAspectRatio(float width, float height)
		{
			// A zero height gives infinity, or NaN when both values are zero. Neither matches a
			// ratio; in play mode infinity resolves to Wide16x9 and NaN to the Wide16x10 default.
			return GetAspectRatio(width / height);
		}

		public static AspectRatio.AspectRatio GetAspectRatio(float aspectRatioToFind)
		{
			// Default result, returned when nothing matches and the value lies between 9:16 and
			// 16:9, or when not in play mode.
			var aspectRatio = AspectRatio.AspectRatio.Wide16x10;
			if (Math.Abs(aspectRatioToFind - RATIO_10x16) < MAX_DIFFERENCE) {
				aspectRatio = AspectRatio.AspectRatio.Tall10x16;
			} else if (Math.Abs(aspectRatioToFind - RATIO_16x10) < MAX_DIFFERENCE) {
				aspectRatio = AspectRatio.AspectRatio.Wide16x10;
			} else if (Math.Abs(aspectRatioToFind - RATIO_5x3) < MAX_DIFFERENCE) {
				aspectRatio = AspectRatio.AspectRatio.Wide5x3;
			} else if (Math.Abs(aspectRatioToFind - RATIO_3x5) < MAX_DIFFERENCE) {
				aspectRatio = AspectRatio.AspectRatio.Tall3x5;
			} else if (Math.Abs(aspectRatioToFind - RATIO_5x4) < MAX_DIFFERENCE) {
				aspectRatio = AspectRatio.AspectRatio.Wide5x4;
			} else if (Math.Abs(aspectRatioToFind - RATIO_4x5) < MAX_DIFFERENCE) {
				aspectRatio = AspectRatio.AspectRatio.Tall4x5;
			} else if (Math.Abs(aspectRatioToFind - RATIO_16x9) < MAX_DIFFERENCE) {
				aspectRatio = AspectRatio.AspectRatio.Wide16x9;
			} else if (Math.Abs(aspectRatioToFind - RATIO_9x16) < MAX_DIFFERENCE) {
				aspectRatio = AspectRatio.AspectRatio.Tall9x16;
			} else if (Math.Abs(aspectRatioToFind - RATIO_2x3) < MAX_DIFFERENCE) {
				aspectRatio = AspectRatio.AspectRatio.Tall2x3;
			} else if (Math.Abs(aspectRatioToFind - RATIO_3x2) < MAX_DIFFERENCE) {
				aspectRatio = AspectRatio.AspectRatio.Wide3x2;
			} else if (Math.Abs(aspectRatioToFind - RATIO_3x4) < MAX_DIFFERENCE) {
				aspectRatio = AspectRatio.AspectRatio.Tall3x4;
			} else if (Math.Abs(aspectRatioToFind - RATIO_4x3) < MAX_DIFFERENCE) {
				aspectRatio = AspectRatio.AspectRatio.Wide4x3;
			} else if (Application.isPlaying) {
				if (aspectRatioToFind > RATIO_16x9) {
					aspectRatio = AspectRatio.AspectRatio.Wide16x9;
				} else if (aspectRatioToFind < RATIO_9x16) {
					aspectRatio = AspectRatio.AspectRatio.Tall9x16;
				}
			} else {
				Debug.LogError("Unsupported aspect ratio: " + aspectRatioToFind + " Add support for it!");
			}

			return aspectRatio;
		}
	}
}
