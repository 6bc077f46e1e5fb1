// Namespaces that table files name in a using line but that hold no types.
namespace TeenPatti.GameTable.Close { }
namespace TeenPatti.GameTable.Constants { }
namespace TeenPatti.Game.Round { }
namespace TeenPatti.Server.Config { }
namespace CmnTools.Diagnostics { }
namespace CmnTools.Util { }
namespace TMPro { }
namespace DG.Tweening { }
namespace MadPixel.GameServices.GameDate { }
namespace I2.TeenPatti { }
namespace TeenPatti.Events { }
namespace TeenPatti.Settings { }
namespace TeenPatti.Main { }
namespace BranoVex.Imagetools { }
namespace BranoVex.Player.Events { }
namespace BranoVex.Locale { }
