// Stand-in for the Microsoft.VisualStudio.PlatformUI namespace of Microsoft.VisualStudio.Shell.15.0, which can't run
// here (its Package.SetSite loads WPF, failing under Mono). The model explorer's file imports the namespace and
// uses none of its types; this internal type only makes the namespace exist.
namespace Microsoft.VisualStudio.PlatformUI
{
	internal static class NamespaceMarker
	{
	}
}
