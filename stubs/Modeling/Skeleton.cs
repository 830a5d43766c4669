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
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	public class PresentationElement : ModelElement { public PresentationElement(Partition p, params PropertyAssignment[] a) : base(p, a) {} }
	public class PresentationViewsSubject {}
	public class ShapeElement : PresentationElement { public ShapeElement(Partition p, params PropertyAssignment[] a) : base(p, a) {} }
	public class NodeShape : ShapeElement { public NodeShape(Partition p, params PropertyAssignment[] a) : base(p, a) {} }
	public class CompartmentShape : NodeShape { public CompartmentShape(Partition p, params PropertyAssignment[] a) : base(p, a) {} }
	public class LinkShape : ShapeElement { public LinkShape(Partition p, params PropertyAssignment[] a) : base(p, a) {} }
	public class BinaryLinkShape : LinkShape { public BinaryLinkShape(Partition p, params PropertyAssignment[] a) : base(p, a) {} }
	public class Diagram : NodeShape { public Diagram(Partition p, params PropertyAssignment[] a) : base(p, a) {} }
	public class NodeShapeSerializer : DomainClassXmlSerializer {}
	public class CompartmentShapeSerializer : NodeShapeSerializer {}
	public class BinaryLinkShapeSerializer : DomainClassXmlSerializer {}
	public class DiagramSerializer : NodeShapeSerializer {}
	public class BoundsFixupState {}
	public class CompartmentDescription {}
	public class ElementListCompartmentDescription : CompartmentDescription {}
	public class CompartmentMapping {}
	public class ElementListCompartmentMapping : CompartmentMapping {}
	public delegate System.Collections.IList ElementListGetter(ModelElement rootElement);
	public class ConnectAction {}
	public enum ConnectActionCursor { }
	public class ConnectionType {}
	public class Decorator {}
	public class ShapeDecorator : Decorator {}
	public class ConnectorDecorator : Decorator {}
	public class DiagramClientView {}
	public class PaintFeedbackArgs {}
	public struct PointD {}
	public struct SizeD {}
	public class ShapeField {}
	public class TextField : ShapeField {}
	public class ImageField : ShapeField {}
	public class ShapeGeometry {}
	public class StyleSet {}
	public static class ImageHelper {}
}
