// Namespaces that files on the settings, rating and server-message paths name in a using line but that hold no types.
namespace CmnTools.Helper { }
namespace BranoVex.ResourceBundles { }
