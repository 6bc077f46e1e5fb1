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
