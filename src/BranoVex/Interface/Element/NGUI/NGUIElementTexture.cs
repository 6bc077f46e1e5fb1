/*
 * Shows a texture on an NGUI UITexture, taken from a resource path, a texture object or a data
 * container holding a Texture. Bound containers are tracked like the other widget elements: the
 * listener moves on each new binding, and the texture is reset on update. Alpha is not offered,
 * and both accessors throw ExNotSupportedInNGUI.
 */
using BranoVex.Data;
using UnityEngine;

namespace BranoVex.Interface.Element.NGUI
{
	[RequireComponent(typeof (UITexture))]
    public sealed class NGUIElementTexture : NGUIElementBaseWidget<UITexture>, IElementTexture
    {
        public void MakePixelPerfect ()
        {
            Widget.MakePixelPerfect ();
            Widget.MarkAsChanged();
        }

        public void SetTexture(string resourcePath)
        {
            // Resources.Load returns null for a missing path, which leaves the widget with no
            // texture.
            Texture texture = (Texture)Resources.Load(resourcePath, typeof(Texture));
            Widget.mainTexture = texture;
            Widget.MarkAsChanged();
        }

        public void SetTexture(Texture texture)
        {
            Widget.mainTexture = texture;
            Widget.MarkAsChanged();
        }

        public void SetTextureWithMask (Texture texture, Texture mask)
        {
            Widget.mainTexture = texture;
            // Writes texture and mask straight into the widget's material; this only has an effect
            // if its shader uses these property names.
            Widget.material.SetTexture ("_MainTex", texture);
			Widget.material.SetTexture ("_AlphaTex", mask);
            Widget.MarkAsChanged();
        }

        public override void SetGameData (IDataContainer dataContainer)
        {
            if (DataContainer != null)
                DataContainer.RemoveUpdateListener (OnTextureUpdateHandler);

            DataContainer = dataContainer;
            // A container that is not DataContainer<Texture> throws InvalidCastException here,
            // after DataContainer has already been replaced.
            DataContainer<Texture> texData = (DataContainer<Texture>) dataContainer;
            SetTexture (texData.Data);
            texData.AddUpdateListener (OnTextureUpdateHandler);
        }

        private class ExNotSupportedInNGUI : System.Exception {}

        public void SetColor(Color32 color)
        {
            Widget.color = color;
        }

		public void SetColor(Color color)
		{
			Widget.color = color;
		}

		public Color32 GetColor()
        {
            return Widget.color;
        }

		public float GetAlpha()
		{
			throw new ExNotSupportedInNGUI();
		}

		public void SetAlpha(float alpha)
        {
            throw new ExNotSupportedInNGUI();
        }

        private void OnTextureUpdateHandler()
        {
            SetTexture (((DataContainer<Texture>) DataContainer).Data);
        }
    }
}
