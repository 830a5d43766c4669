// Stand-in for the registration attributes of Microsoft.VisualStudio.Shell (Microsoft.VisualStudio.Shell.15.0,
// which can't run here: its Package.SetSite loads WPF, failing under Mono). They derive from the real
// RegistrationAttribute of Microsoft.VisualStudio.Shell.Framework. Nothing here writes a registry: the host reads
// the attributes themselves, so Register and Unregister do nothing, and the attributes keep only what the host reads
// (the tool window's type, the editor factory and priority of an extension). Written from the package's attributes.
using System;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Shell
{
	/// <summary>Marks the class that is the package.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class PackageRegistrationAttribute : RegistrationAttribute
	{
		public bool UseManagedResourcesOnly { get; set; }
		public RegistrationMethod RegisterUsing { get; set; }
		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>The registry root of the Visual Studio version the package was built for.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class DefaultRegistryRootAttribute : Attribute
	{
		public DefaultRegistryRootAttribute(string root)
		{
		}
	}

	/// <summary>A tool window of the package.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideToolWindowAttribute : RegistrationAttribute
	{
		public ProvideToolWindowAttribute(Type toolType)
		{
			ToolType = toolType;
		}

		public Type ToolType { get; private set; }
		public VsDockStyle Style { get; set; }
		public bool MultiInstances { get; set; }
		public ToolWindowOrientation Orientation { get; set; }
		public string Window { get; set; }
		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>A UI context (here an editor's) in which a tool window is shown.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideToolWindowVisibilityAttribute : RegistrationAttribute
	{
		public ProvideToolWindowVisibilityAttribute(Type toolWindow, string commandUIGuid)
		{
		}

		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>An editor factory of the package.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideEditorFactoryAttribute : RegistrationAttribute
	{
		public ProvideEditorFactoryAttribute(Type factoryType, short nameResourceID)
		{
		}

		public __VSEDITORTRUSTLEVEL TrustLevel { get; set; }
		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>A file extension that an editor factory opens, with its priority.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideEditorExtensionAttribute : RegistrationAttribute
	{
		public ProvideEditorExtensionAttribute(Type factoryType, string extension, int priority)
		{
			FactoryType = factoryType;
			Extension = extension;
			Priority = priority;
		}

		public Type FactoryType { get; private set; }
		public string Extension { get; private set; }
		public int Priority { get; private set; }
		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>A logical view that an editor factory provides.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideEditorLogicalViewAttribute : RegistrationAttribute
	{
		public ProvideEditorLogicalViewAttribute(Type factoryType, string logicalView)
		{
		}

		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>The package provides toolbox items (format version given).</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class ProvideToolboxItemsAttribute : RegistrationAttribute
	{
		public ProvideToolboxItemsAttribute(int version)
		{
		}

		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>The package's command table resource.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class ProvideMenuResourceAttribute : RegistrationAttribute
	{
		public ProvideMenuResourceAttribute(string resourceID, int version)
		{
		}

		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}
}
