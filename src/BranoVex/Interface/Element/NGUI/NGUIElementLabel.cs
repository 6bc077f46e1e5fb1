/*
 * Shows text on an NGUI label, either set directly or bound to a data container from the game data
 * manager. Binding goes through SetGameData, which moves the update listener to the new container
 * and rewrites the label whenever that container reports a change. Unbound calls just copy the
 * current string. Every text or colour write calls MarkAsChanged so NGUI rebuilds the label.
 */
using BranoVex.Data;
using BranoVex.Interface.Views;
using BranoVex.Localization;
using BranoVex.Util.Precondition;
using Toolbox.Util;
using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
	[RequireComponent (typeof (UILabel))]
	public class NGUIElementLabel :
        NGUIElementBaseWidget<UILabel>,
        IElementLabel
    {
        protected override void Awake()
        {
			base.Awake ();
        }

		public void SetText (object textObject)
		{
			Preconditions.CheckNotNullCondition (textObject, "Text object is null!");
			Widget.text = textObject.ToString ();
			Widget.MarkAsChanged();
		}

		public void ClearText ()
		{
			Widget.text = string.Empty;
			Widget.MarkAsChanged();
		}

		public void SetGameDataText (GameDataKey key, bool storeKey = true)
		{
			// With storeKey the label stays bound and follows later updates; without it the
			// container's current text is copied once.
			if (storeKey) {
				Preconditions.CheckArgument (MappedGameDataManager != null, "GameDataManager not set!");
				SetGameData (MappedGameDataManager.GetDataContainer (key));
			} else {
				Widget.text = MappedGameDataManager.GetDataContainer (key).ToString ();
				Widget.MarkAsChanged();
			}
		}

		public void UpdateGameDataParams(params object[] parameters)
		{
			// Uses the bound container's text as a format string: "Level {0}" with 3 gives "Level
			// 3". The binding stays, so the next container update replaces the formatted text with
			// the raw string.
			if(DataContainer == null)
				Toolbox.Util.Debug.LogError("Failed to update game data params becasue there's no data container on object: " + name);
			else
				SetText(string.Format(DataContainer.ToString(), parameters));
		}

		public void SetGameDataText(ILocalizationText local)
		{
			// With parameters the text is formatted once and not bound; without them the key is
			// bound through the overload's default storeKey of true.
			if (local.TextParams.Length > 0)
				SetText (string.Format(MappedGameDataManager.GetDataContainer (local.Text).ToString(), local.TextParams));
			else
				SetGameDataText(local.Text);
		}

		public void SetColorPlain (Color32 value)
		{
			Widget.applyGradient = false;
			Widget.color = value;
			Widget.MarkAsChanged();
		}

		public Color GetColor()
		{
			return Widget.color;
		}

		public void SetColorGradient (Color32 gradientTop, Color32 gradientBottom)
		{
			Widget.applyGradient = true;
			Widget.gradientTop = gradientTop;
			Widget.gradientBottom = gradientBottom;
			Widget.applyGradient = true;
			Widget.MarkAsChanged();
		}

		public string GetText()
		{
			return Widget.text;
		}

		/// <summary>
		/// Only unsubscribes; DataContainer itself is left as it is.
		/// </summary>
		public override void OnClearedGameData (IDataContainer clearedDataContainer)
		{
			if(clearedDataContainer != null)
				clearedDataContainer.RemoveUpdateListener(OnTextUpdateHandler);
		}
		
		public override void SetGameData(IDataContainer dataContainer)
		{
			// Dropping the old listener first keeps a previous container's updates from
			// overwriting the new text.
			if(DataContainer != null)
				DataContainer.RemoveUpdateListener(OnTextUpdateHandler);
			
			DataContainer = dataContainer;
			// A null container fails here with a null reference.
			SetText(dataContainer.ToString());
			dataContainer.AddUpdateListener(OnTextUpdateHandler);
		}
		
		private void OnTextUpdateHandler()
		{
			SetText(DataContainer.ToString());
		}
    }
}
