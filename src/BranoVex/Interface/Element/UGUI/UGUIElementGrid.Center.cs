using UnityEngine;

namespace BranoVex.Interface.Element.UGUI
{
    public partial class UGUIElementGrid
    {
        /// <summary>
        /// A uGUI grid has no paged centring, so the centring settings only log.
        /// </summary>
        public void CenterNextPageThreshold(float nextPageThreshold)
        {
            Debug.LogWarning("Centring not supported by UGUI");
        }

        public void CenterSpringStrength(float springStrength)
        {
            Debug.LogWarning("Centring not supported by UGUI");
        }
    }
}
