/*
 * Shared colour constants. Each channel is written as a 0–255 value divided by 255f to give the
 * 0–1 range Unity's Color uses, e.g. 210/255f is about 0.82. Alpha is left at its default of 1.
 */
using UnityEngine;

namespace BranoVex.Interface.Element.UGUI
{
    public static class UGUIElementColor
    {
        public static Color Pink = new Color(210/255f, 0/255f, 230/255f);
        public static Color Red = new Color(212/255f, 3/255f, 0/255f);
        public static Color Blue = new Color(87/255f, 215/255f, 204/255f);
        public static Color LightBlue = new Color(0/255f, 195/255f, 255/255f);
        public static Color Grey = new Color(93/255f, 106/255f, 131/255f);
        public static Color Green = new Color(0/255f, 216/255f, 67/255f);
    }
}
