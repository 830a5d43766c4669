// Stand-in for the Modeling SDK's diagrams (Microsoft.VisualStudio.Modeling.Diagrams): shapes,
// compartments, connectors and the diagram, written from the calls of Dsl. Nothing is painted or
// laid out: a shape keeps which element it shows, the shapes nested in it, its decorators' host
// texts and (a compartment) its item texts; a connector keeps the shapes it joins. Style sets,
// geometry, gradients and link ends are accepted and not kept.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>
	/// A presentation element that has a place on a diagram: a node shape, a connector, a compartment
	/// or the diagram itself. It is initialized when made: its class style set, its instance resources,
	/// then OnInitialize.
	/// </summary>
	public abstract class ShapeElement : PresentationElement
	{
		private static readonly IList<ShapeField> NoShapeFields = new ReadOnlyCollection<ShapeField>(new ShapeField[0]);
		private static readonly IList<Decorator> NoDecorators = new ReadOnlyCollection<Decorator>(new Decorator[0]);
		private readonly Dictionary<Decorator, DecoratorHostShape> hostShapes = new Dictionary<Decorator, DecoratorHostShape>();

		protected ShapeElement(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
			StyleSet classStyleSet = ClassStyleSet;
			InitializeInstanceResources();
			OnInitialize();
		}

		#region Nesting
		/// <summary>The shapes nested in this one: a diagram's node shapes and connectors, a compartment shape's compartments.</summary>
		public LinkedElementCollection<ShapeElement> NestedChildShapes
		{
			get { return new LinkedElementCollection<ShapeElement>(this, ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId); }
		}

		/// <summary>The shape this one is nested in, or null.</summary>
		public ShapeElement ParentShape
		{
			get { return DomainRoleInfo.GetLinkedElement(this, ParentShapeContainsNestedChildShapes.NestedChildShapesDomainRoleId) as ShapeElement; }
		}

		/// <summary>The diagram this shape is on (a diagram is on itself), or null.</summary>
		public Diagram Diagram
		{
			get
			{
				for (ShapeElement shape = this; shape != null; shape = shape.ParentShape)
				{
					Diagram diagram = shape as Diagram;
					if (diagram != null)
					{
						return diagram;
					}
				}
				return null;
			}
		}
		#endregion

		#region Styles
		/// <summary>The style set shared by the shapes of a class; null if the class has none of its own.</summary>
		protected virtual StyleSet ClassStyleSet
		{
			get { return null; }
		}

		/// <summary>Makes a class style set and lets InitializeResources fill it.</summary>
		protected StyleSet CreateClassStyleSet()
		{
			StyleSet styleSet = new StyleSet();
			InitializeResources(styleSet);
			return styleSet;
		}

		protected virtual void InitializeResources(StyleSet classStyleSet)
		{
		}

		protected virtual void InitializeInstanceResources()
		{
		}

		/// <summary>The outline of the shape: none of its own (nothing is drawn).</summary>
		public virtual ShapeGeometry ShapeGeometry
		{
			get { return null; }
		}

		public virtual bool HasBackgroundGradient
		{
			get { return false; }
		}

		public virtual LinearGradientMode BackgroundGradientMode
		{
			get { return LinearGradientMode.Horizontal; }
		}
		#endregion

		#region Shape fields and decorators
		/// <summary>The shape fields of the class (a derived class keeps one list for all its shapes).</summary>
		public virtual IList<ShapeField> ShapeFields
		{
			get { return NoShapeFields; }
		}

		/// <summary>The decorators of the class (a derived class keeps one list for all its shapes).</summary>
		public virtual IList<Decorator> Decorators
		{
			get { return NoDecorators; }
		}

		protected IList<ShapeField> CreateShapeFields()
		{
			List<ShapeField> shapeFields = new List<ShapeField>();
			InitializeShapeFields(shapeFields);
			return shapeFields;
		}

		protected IList<Decorator> CreateDecorators()
		{
			List<Decorator> decorators = new List<Decorator>();
			InitializeDecorators(ShapeFields, decorators);
			return decorators;
		}

		protected virtual void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
		}

		protected virtual void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
		}

		public static Decorator FindDecorator(IList<Decorator> decorators, string decoratorName)
		{
			return decorators.FirstOrDefault(d => d.Field.Name == decoratorName);
		}

		public static ShapeField FindShapeField(IList<ShapeField> shapeFields, string shapeFieldName)
		{
			return shapeFields.FirstOrDefault(f => f.Name == shapeFieldName);
		}

		/// <summary>Called when the shape is made (the shapes of Dsl configure their decorators' hosts).</summary>
		public virtual void OnInitialize()
		{
		}

		/// <summary>Called when the shape's bounds are fixed up; there is no layout, so it changes nothing by itself.</summary>
		public virtual void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
		}

		/// <summary>Asks for a repaint: nothing is painted.</summary>
		public void Invalidate()
		{
		}

		internal DecoratorHostShape GetHostShape(Decorator decorator, bool create)
		{
			DecoratorHostShape host;
			if (!hostShapes.TryGetValue(decorator, out host) && create)
			{
				hostShapes[decorator] = host = new DecoratorHostShape(this);
				Store.RecordUndo(() => hostShapes.Remove(decorator));
			}
			return host;
		}
		#endregion
	}

	/// <summary>A shape with a place of its own (not a connector).</summary>
	public class NodeShape : ShapeElement
	{
		public static readonly Guid DomainClassId = new Guid("8c76eddd-2644-4c07-bb63-fb7790328ee7");

		public NodeShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public virtual SizeD DefaultSize
		{
			get { return new SizeD(1, 1); }
		}
	}

	/// <summary>
	/// A node shape with compartments: OnInitialize nests a compartment per compartment description;
	/// a compartment mapping fills a compartment's items from the shape's subject.
	/// </summary>
	public class CompartmentShape : NodeShape
	{
		public CompartmentShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public virtual bool IsSingleCompartmentHeaderVisible
		{
			get { return false; }
		}

		public virtual CompartmentDescription[] GetCompartmentDescriptions()
		{
			return new CompartmentDescription[0];
		}

		/// <summary>The compartment mappings for the class of this shape's subject (none while it has no subject).</summary>
		public CompartmentMapping[] GetCompartmentMappings()
		{
			ModelElement subject = ModelElement;
			return subject != null ? GetCompartmentMappings(subject.GetType()) : new CompartmentMapping[0];
		}

		protected virtual CompartmentMapping[] GetCompartmentMappings(Type melType)
		{
			return new CompartmentMapping[0];
		}

		/// <summary>The compartment of the given name (a compartment description's name, a mapping's CompartmentId), or null.</summary>
		public Compartment FindCompartment(string compartmentName)
		{
			return NestedChildShapes.OfType<Compartment>().FirstOrDefault(c => c.Name == compartmentName);
		}

		public override void OnInitialize()
		{
			base.OnInitialize();
			foreach (CompartmentDescription description in GetCompartmentDescriptions())
			{
				NestedChildShapes.Add(new Compartment(Partition) { Name = description.Name });
			}
		}
	}

	/// <summary>
	/// A compartment of a compartment shape: it keeps the texts of the items it lists.
	/// </summary>
	public class Compartment : ShapeElement
	{
		private ReadOnlyCollection<string> items = new ReadOnlyCollection<string>(new string[0]);

		public Compartment(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>The name of the compartment (its description's name).</summary>
		public string Name { get; internal set; }

		/// <summary>The texts of the items listed, in order.</summary>
		public ReadOnlyCollection<string> Items
		{
			get { return items; }
		}

		internal void SetItems(IEnumerable<string> texts)
		{
			ReadOnlyCollection<string> old = items;
			items = new ReadOnlyCollection<string>(texts.ToList());
			Store.RecordUndo(() => items = old);
		}
	}

	/// <summary>A node shape laid out as a lane; it may hand drag and drop on to its parent.</summary>
	public class SwimlaneShape : NodeShape
	{
		public SwimlaneShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public bool ForwardDragDropToParent
		{
			get { return false; }
		}
	}

	/// <summary>A connector between two node shapes.</summary>
	public class BinaryLinkShape : ShapeElement
	{
		public static readonly Guid DomainClassId = new Guid("883999ea-ca92-4554-8128-6c85fbafe173");
		private NodeShape fromShape;
		private NodeShape toShape;

		public BinaryLinkShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>The shape the connector starts at (null once that shape is deleted).</summary>
		public NodeShape FromShape
		{
			// The ends are plain fields here, with undo recorded by hand. In the SDK they come
			// from the links that connect the connector to its node shapes.
			get { return fromShape != null && !fromShape.IsDeleted ? fromShape : null; }
			set
			{
				NodeShape old = fromShape;
				fromShape = value;
				Store.RecordUndo(() => fromShape = old);
			}
		}

		/// <summary>The shape the connector ends at (null once that shape is deleted).</summary>
		public NodeShape ToShape
		{
			get { return toShape != null && !toShape.IsDeleted ? toShape : null; }
			set
			{
				NodeShape old = toShape;
				toShape = value;
				Store.RecordUndo(() => toShape = old);
			}
		}

		/// <summary>Ids of the shapes named in a diagram file, until the diagram's shapes are all read.</summary>
		internal Guid PendingFromShapeId;
		internal Guid PendingToShapeId;

		/// <summary>Sets the ends drawn at the source and the target: accepted and not kept.</summary>
		protected void SetDecorators(LinkDecorator fromDecorator, SizeD fromDecoratorSize, LinkDecorator toDecorator, SizeD toDecoratorSize, bool setDecoratorsOnBoth)
		{
		}
	}

	/// <summary>
	/// A diagram: the shape that holds the node shapes and connectors (NestedChildShapes) that show
	/// the elements of its subject.
	/// </summary>
	public class Diagram : NodeShape
	{
		public static new readonly Guid DomainClassId = new Guid("012b1458-9b5b-4a98-8783-3e62b5196dcc");

		public Diagram(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>Called when the mouse enters a view of the diagram: a derived diagram may choose the view's mouse action.</summary>
		public virtual void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
		}

		/// <summary>Finds what is at a point: shapes have no bounds here, so it is the diagram itself.</summary>
		public bool DoHitTest(PointD point, DiagramHitTestInfo hitTestInfo)
		{
			// This always reports the diagram itself, unlike the SDK, whose hit test finds the
			// shape under the point.
			hitTestInfo.HitDiagramItem = new DiagramItem(this);
			return true;
		}
	}

	/// <summary>The order in which the diagram fix-up rules run: shapes before the connectors between them.</summary>
	public static class DiagramFixupConstants
	{
		public const int AddShapeParentExistRulePriority = 100000;
		public const int AddConnectionRulePriority = 200000;
	}

	/// <summary>Why shape bounds are fixed up.</summary>
	public enum BoundsFixupState
	{
		ViewFixup
	}

	/// <summary>What a hit test in a view found.</summary>
	public class DiagramHitTestInfo
	{
		public DiagramHitTestInfo(DiagramClientView view)
		{
		}

		public DiagramItem HitDiagramItem { get; internal set; }
	}

	/// <summary>An item of a diagram: a shape.</summary>
	public class DiagramItem
	{
		public DiagramItem(ShapeElement shape)
		{
			Shape = shape;
		}

		public ShapeElement Shape { get; private set; }
	}
}
