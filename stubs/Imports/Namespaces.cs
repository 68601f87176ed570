// Stands in for vendor namespaces that game files only import (a `using` with nothing used from it): each holds one internal marker so that the `using` compiles.
namespace EasyMobile { internal static class NamespaceMarker { } }
namespace Evtevel { internal static class NamespaceMarker { } }
namespace Extensions { internal static class NamespaceMarker { } }
namespace Gamelogic.Extensions { internal static class NamespaceMarker { } }
namespace Mod { internal static class NamespaceMarker { } }
namespace Planet_Unity.Scripts { internal static class NamespaceMarker { } }
namespace Practical_Mobile_Analytics_Unity { internal static class NamespaceMarker { } }
namespace Prime31 { internal static class NamespaceMarker { } }
namespace PurchaseOfferList { internal static class NamespaceMarker { } }
namespace PurchasePackHandler { internal static class NamespaceMarker { } }
namespace Purchasing { internal static class NamespaceMarker { } }
namespace Stores { internal static class NamespaceMarker { } }
namespace Tapjoy { internal static class NamespaceMarker { } }
namespace Valteren { internal static class NamespaceMarker { } }
namespace Zaldezo { internal static class NamespaceMarker { } }
