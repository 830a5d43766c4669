// Stand-in for the registration attributes of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell),
// which no registry serves. They derive from the real RegistrationAttribute of Microsoft.VisualStudio.Shell.Framework;
// nothing here writes a registry: the host reads the attributes, so Register and Unregister do nothing, and the
// attributes keep only what the host reads (a static toolbox item's id). Written from the package's attributes.
using System;
using Microsoft.VisualStudio.Shell;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>The package's folder is a binding path, so its Dsl assembly is found.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideBindingPathAttribute : RegistrationAttribute
	{
		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>Registers the package as a DSL Tools editor.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class RegisterAsDslToolsEditorAttribute : RegistrationAttribute
	{
		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>The XML editor chooser opens the language's files in its own editor, not the XML editor.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideXmlEditorChooserBlockSxSWithXmlEditorAttribute : RegistrationAttribute
	{
		public ProvideXmlEditorChooserBlockSxSWithXmlEditorAttribute(string name, Type factoryType)
		{
		}

		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>A toolbox tab of the static toolbox.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideStaticToolboxGroupAttribute : RegistrationAttribute
	{
		public ProvideStaticToolboxGroupAttribute(string name, string id)
		{
		}

		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>An item of the static toolbox: the host asks the package for its data by its id.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideStaticToolboxItemAttribute : RegistrationAttribute
	{
		public ProvideStaticToolboxItemAttribute(string groupId, string name, string id, string formats, string helpKeyword, string bitmap, int transparentColor)
		{
			Id = id;
		}

		public string Id { get; private set; }
		public int Index { get; set; }
		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>A file that goes with the language's files in a project (the diagram beside the model).</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideRelatedFileAttribute : RegistrationAttribute
	{
		public ProvideRelatedFileAttribute(string primaryFileExtension, string relatedFileExtension)
		{
		}

		public string ProjectSystem { get; set; }
		public RelatedFileType FileOptions { get; set; }
		public override void Register(RegistrationContext context) { }
		public override void Unregister(RegistrationContext context) { }
	}

	/// <summary>How a related file is named.</summary>
	public enum RelatedFileType
	{
		FileName
	}
}
