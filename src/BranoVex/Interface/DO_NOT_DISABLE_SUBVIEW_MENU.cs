using System;

namespace BranoVex.Interface
{
    /// <summary>
    /// Thrown when a menu subview that its parent view shows and hides is disabled directly.
    /// </summary>
    public class DO_NOT_DISABLE_SUBVIEW_MENU : Exception
    {
    }
}
