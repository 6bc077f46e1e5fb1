// Namespaces that files on the start path name in a using line but that hold no types.

namespace BranoVex.Data.Wrappers
{
}

namespace BranoVex.Container
{
}

namespace BranoVex.Core
{
}

namespace TeenPatti.Game.View
{
}

namespace TeenPatti.ProflePopup
{
}

namespace com.shephertz
{
}

namespace TeenPatti.PopupOutOfChips
{
}

namespace BranoVex.Infrastructure
{
}

namespace com.shephertz.app42
{
}

namespace BranoVex.Infrastructure.Executor
{
}

namespace com.shephertz.app42.unity
{
}

namespace TeenPatti.Server
{
}

namespace BranoVex.EventDispatcher.Interface
{
}

namespace BranoVex.Scene
{
}

namespace BranoVex.Threading
{
}

namespace TeenPatti.Interface.Popup
{
}

namespace CmnTools.Extensions
{
}

namespace BranoVex.Animation.Interface
{
}

namespace com.shephertz.app42.unity.plugin
{
}

namespace BranoVex.Threading.Tasks
{
}

namespace TeenPatti.PopupEditAvatar
{
}

namespace TeenPatti.PopupGameInfo
{
}

namespace BranoVex.Threading.Tasks.Interfaces
{
}

namespace BranoVex.Game
{
}

namespace BranoVex.Game.Event
{
}

namespace BranoVex.Util.Collection
{
}

namespace CmnTools.Services
{
}

namespace BranoVex.Analytics.Event
{
}

namespace CmnTools.Services.Localization
{
}

namespace BranoVex.Rank.Event
{
}

namespace TeenPatti.Scripts
{
}

namespace CmnTools.Plugins
{
}

namespace BranoVex.Scripts.IAP
{
}

namespace BranoVex.Imagetools
{
}

namespace TeenPatti.Main
{
}

namespace TeenPatti.Payment
{
}

namespace TeenPatti.Main.Manager
{
}

namespace BranoVex.Input.UI
{
}
