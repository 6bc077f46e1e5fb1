/*
 * Stores a transform position and scale, plus optional UIPanel clip size and softness, for each
 * aspect ratio, and reapplies the matching entry when the component is enabled. OnEnable clears
 * the panel's anchor, classifies the current screen ratio through AspectRatioHelper and passes it
 * to UpdateAspectRatio, which finds the entry with GetSetting. SaveAspectRatio copies the object's
 * current values into the entry for CurrentAspectRatio, adding one if none exists, and works only
 * in the editor outside play mode. OnlyAffectScrollView leaves the transform alone when applying
 * and when updating an existing entry.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

namespace BranoVex.Util.AspectRatio
{
	[ExecuteInEditMode]

	public class AspectRatioSettings : MonoBehaviour
	{
		[Serializable]
		public class AspectRatioSetting
		{
			public AspectRatio AspectRatio;
			public Vector3 Scale;
			public Vector3 Position;
			public float PanelWidth;
			public float PanelHeight;
			public Vector2 ClipSoftness;

			public AspectRatioSetting(AspectRatio ratio, Vector3 scale, Vector3 position, float panelWidth, float panelHeight, Vector2 clipSoftness)
			{
				AspectRatio = ratio;
				Scale = scale;
				Position = position;
				PanelWidth = panelWidth;
				PanelHeight = panelHeight;
				ClipSoftness = clipSoftness;
			}
		}

		public bool OnlyAffectScrollView;
		public List<AspectRatioSetting> Settings;
		public AspectRatio CurrentAspectRatio;
		public AspectRatioSetting CurrentSetting;
		public bool Save;
		public bool UpdateNow;

		private void OnEnable()
		{
			var panel = gameObject.GetComponent<UIPanel>();
			if (panel != null) {
				panel.SetAnchor((GameObject)null);
			}
			// The float cast keeps the division fractional; integer division would turn 1920/1080
			// into 1 and match no supported ratio.
			UpdateAspectRatio(AspectRatioHelper.GetAspectRatio(Screen.width / (float)Screen.height));
		}

		private void SaveAspectRatio()
		{
			if (Application.isEditor && !Application.isPlaying) {
				// Entries are matched by AspectRatio alone, so if the list holds duplicates only
				// the first is updated.
				var setting = Settings.FirstOrDefault(s => s.AspectRatio == CurrentAspectRatio);
				if (setting == null) {
					var panel = gameObject.GetComponent<UIPanel>();
					// A new entry records position and scale even when OnlyAffectScrollView is
					// set; without a UIPanel the panel fields fall back to 0 and Vector2.zero.
					Settings.Add(new AspectRatioSetting(CurrentAspectRatio, gameObject.transform.localScale, gameObject.transform.position,
						panel == null ? 0 : panel.width,
						panel == null ? 0 : panel.height,
						panel == null ? Vector2.zero : panel.clipSoftness));
				} else {
					if (!OnlyAffectScrollView) {
						setting.Position = gameObject.transform.position;
						setting.Scale = gameObject.transform.localScale;
					}

					var panel = gameObject.GetComponent<UIPanel>();
					if (panel != null) {
						setting.PanelWidth = panel.width;
						setting.PanelHeight = panel.height;
						setting.ClipSoftness = panel.clipSoftness;
					}
				}
			} else {
				Debug.LogError("Failed to save aspect ratio - must be in editor and not in play mode");
			}
		}

		private void UpdateAspectRatio(AspectRatio aspectRatio)
		{
			CurrentSetting = GetSetting(aspectRatio);
			UIPanel panel = gameObject.GetComponent<UIPanel>();
			// Values are written only when the entry differs from the current state, so an
			// unchanged object is left alone, and nothing happens when no entry exists for the
			// ratio. Position is compared in world space and scale in local space, matching how
			// they were saved.
			if (CurrentSetting != null && (CurrentSetting.Position != gameObject.transform.position ||
				CurrentSetting.Scale != gameObject.transform.localScale ||
				(panel != null && (CurrentSetting.PanelWidth != panel.width || CurrentSetting.PanelHeight != panel.height || CurrentSetting.ClipSoftness != panel.clipSoftness)))) {
				if (!OnlyAffectScrollView) {
					gameObject.transform.position = CurrentSetting.Position;
					gameObject.transform.localScale = CurrentSetting.Scale;
				}
				// The assignment fetches the panel again, and Unity's bool conversion of the
				// component serves as the null test.
				if (panel = gameObject.GetComponent<UIPanel>()) {
					// The clip region is centred on the panel origin, with the stored width and
					// height.
					panel.baseClipRegion = new Vector4(0, 0, CurrentSetting.PanelWidth, CurrentSetting.PanelHeight);
					panel.clipSoftness = CurrentSetting.ClipSoftness;
				}
			}
		}

		/// <summary>
		/// Returns the first entry whose ratio matches, or null when Settings is null or has no
		/// match; UpdateAspectRatio treats null as nothing to apply.
		/// </summary>
		private AspectRatioSetting GetSetting(AspectRatio aspectRatio)
		{
			var result = (AspectRatioSetting)null;
			if (Settings != null) {
				foreach (var setting in Settings) {
					if (setting.AspectRatio == aspectRatio) {
						result = setting;
						break;
					}
				}
			}
			return result;
		}
	}
}
