using System;
namespace Microsoft.VisualStudio.Modeling
{
	public class ElementGroup {}
	public class ElementGroupPrototype {}
	public class ProtoElementBase {}
	public class ExtensionElement : ModelElement { public ExtensionElement(Partition p, params PropertyAssignment[] a) : base(p, a) {} }
}
namespace Microsoft.VisualStudio.Modeling.Design
{
	public class ModelingToolboxItem {}
}
