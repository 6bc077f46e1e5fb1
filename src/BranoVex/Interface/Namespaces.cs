// Namespaces that files of the GUI import but that hold no type.
namespace BranoVex.Interface.Basic { }
namespace BranoVex.Interface.Controller { }
namespace BranoVex.Interface.Layer { }
namespace BranoVex.Interface.Mapping { }
namespace BranoVex.Interface.InterfaceApi { }
namespace BranoVex.Interface.Common.Popup { }
namespace BranoVex.Interface.Common.PopupYesNo { }
namespace BranoVex.Interface.PopupPayment { }
namespace BranoVex.Interface.Element.Label { }
namespace BranoVex.Unity.Core { }
namespace Cmn.Utilities { }
namespace CmnTools.Utils.Pooling { }
namespace BranoVex.Asset { }
namespace BranoVex.AssetBundles { }
namespace BranoVex.Audio { }
namespace BranoVex.Audio.Core { }
namespace BranoVex.Inapp { }
