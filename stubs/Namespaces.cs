// Namespaces that the kit's files import and take no type from: each needs to exist, so each holds
// one internal marker type and nothing else.
namespace TELTATRO.AppKit.Design { internal static class NamespaceMarker { } }
namespace TELTATRO.AppKit.Design.MDI { internal static class NamespaceMarker { } }
namespace TELTATRO.AppKit.Persistence { internal static class NamespaceMarker { } }
namespace TELTATRO.AppKit.StatusBoy { internal static class NamespaceMarker { } }
namespace TELTATRO.ControlsKit.Design { internal static class NamespaceMarker { } }
namespace TELTATRO.CoreKit.Design { internal static class NamespaceMarker { } }
namespace TELTATRO.SharePointKit { internal static class NamespaceMarker { } }
namespace TELTATRO.WpfKit { internal static class NamespaceMarker { } }
namespace TELTATRO.WpfKit.PropertyEditing { internal static class NamespaceMarker { } }
namespace TELTATRO.WpfKit.PropertyEditing.Controls { internal static class NamespaceMarker { } }
namespace TELTATRO.WpfKit.XBook.Layout { internal static class NamespaceMarker { } }
