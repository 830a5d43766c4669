/*
 * Provides the mouse tool that draws inheritance links on the view-model diagram, plus the three
 * link shapes the diagram renders. InheritConnectAction follows the mouse, shows cursors loaded
 * from resources, and passes each candidate source and target to a nested connection type. That
 * type turns compartments and forwarding swimlanes into their parent shapes, maps shapes to model
 * elements, and leaves the accept decision and the link creation to InheritBuilder.
 * ViewModelConnector, LocateConnector and InheritConnector each cache a style set, shape fields
 * and decorators in static fields; each cache is built on first access and shared by all instances
 * of its class.
 */
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region InheritConnectAction

	/// <summary>
	/// Connect action for inheritance links: it owns two cursors for its whole lifetime and creates
	/// its connection-type array lazily, one per action instance.
	/// </summary>
	internal class InheritConnectAction : Microsoft.VisualStudio.Modeling.Diagrams.ConnectAction
	{
		#region Constructor

		/// <summary>
		/// Loads both cursors once, from resource byte arrays, so GetCursorFromCursorType only
		/// returns cached objects and never reads resources while the mouse moves.
		/// </summary>
		public InheritConnectAction(Microsoft.VisualStudio.Modeling.Diagrams.Diagram diagram)
			: base(diagram, true)
		{
			System.Resources.ResourceManager resourceManager = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager;
			// Looking up with the current UI culture lets a localized resource set supply its own
			// cursor images in place of the default ones.
			global::System.Globalization.CultureInfo culture = global::System.Globalization.CultureInfo.CurrentUICulture;
			// The byte array is wrapped in a stream only to build the cursor, and the stream is
			// disposed as soon as the using block ends; a missing resource yields a null array
			// here, so the constructor would throw.
			using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream((byte[])resourceManager.GetObject("InheritSourceCursor", culture)))
			{
				this.sourceCursor = new System.Windows.Forms.Cursor(memoryStream);
			}
			using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream((byte[])resourceManager.GetObject("InheritTargetCursor", culture)))
			{
				this.targetCursor = new System.Windows.Forms.Cursor(memoryStream);
			}
		}

		#endregion

		#region ConnectAction overrides

		/// <summary>
		/// Before a source is pressed, shows the No cursor over any shape this action cannot start
		/// from; after the mouse goes down, or when the cursor is already No, the base class
		/// chooses the cursor.
		/// </summary>
		public override System.Windows.Forms.Cursor GetCursor(
			System.Windows.Forms.Cursor currentCursor, 
			Microsoft.VisualStudio.Modeling.Diagrams.DiagramClientView diagramClientView, 
			Microsoft.VisualStudio.Modeling.Diagrams.PointD mousePosition)
		{
			// This block checks whether this action can create a connection from the shape
			// under the mouse. If it can't, we return "No" as the cursor.
			if (this.MouseDownHitShape == null && currentCursor != System.Windows.Forms.Cursors.No)
			{
				// The hit test finds the shape under the pointer, and that shape is checked as a
				// possible source.
				Microsoft.VisualStudio.Modeling.Diagrams.DiagramHitTestInfo hitInfo = new Microsoft.VisualStudio.Modeling.Diagrams.DiagramHitTestInfo(diagramClientView);
				this.Diagram.DoHitTest(mousePosition, hitInfo);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement hitShape = hitInfo.HitDiagramItem.Shape;
				// GetConnectionTypes always returns a one-element array here, so index 0 is the
				// single InheritConnectionType.
				Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType connectionType = this.GetConnectionTypes(hitShape, null)[0];
				string connectionWarning = string.Empty;
				// Passing a null target asks only whether the hovered shape may act as a source,
				// which routes to InheritBuilder.CanAcceptSource.
				if (!connectionType.CanCreateConnection(hitShape, null, ref connectionWarning))
				{
					return System.Windows.Forms.Cursors.No;
				}
			}
			
			// Reached when a source has already been pressed, when the cursor is already No, or
			// when the hovered shape is accepted.
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		/// <summary>
		/// Maps the two search states to the resource cursors loaded in the constructor; every
		/// other cursor state falls back to the base class.
		/// </summary>
		protected override System.Windows.Forms.Cursor GetCursorFromCursorType(Microsoft.VisualStudio.Modeling.Diagrams.ConnectActionCursor connectActionCursor)
		{
			if (connectActionCursor == Microsoft.VisualStudio.Modeling.Diagrams.ConnectActionCursor.SearchingSource)
			{
				return sourceCursor;
			}
			else if (connectActionCursor == Microsoft.VisualStudio.Modeling.Diagrams.ConnectActionCursor.SearchingTarget)
			{
				return targetCursor;
			}
		
			return base.GetCursorFromCursorType(connectActionCursor);
		}

		/// <summary>
		/// Releases the two cursor handles when disposing explicitly, and skips them on the
		/// finalizer path.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The finally block makes the base action dispose itself even if disposing a cursor
			// throws.
			try
			{
				if (disposing)
				{
					if (sourceCursor != null)
					{
						sourceCursor.Dispose();
						// Nulling the fields makes a second Dispose call skip the already released
						// cursors.
						sourceCursor = null;
					}
					if (targetCursor != null)
					{
						targetCursor.Dispose();
						targetCursor = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#endregion

		#region Custom code

		/// <summary>
		/// Ignores both shape arguments and returns the same cached one-element array on each call,
		/// so every source and target pair is judged by the one InheritConnectionType.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[] GetConnectionTypes(
			Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceShapeElement, 
			Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetShapeElement)
		{
			if (this.connectionTypes == null)
			{
				this.connectionTypes = new Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[] { new InheritConnectAction.InheritConnectionType() };
			}
			
			return this.connectionTypes;
		}

		/// <summary>
		/// Stays null until GetConnectionTypes is first called, then holds the array for the life
		/// of this action.
		/// </summary>
		private Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[] connectionTypes;
		/// <summary>
		/// Both cursors are created in the constructor, and Dispose releases them and sets them to
		/// null.
		/// </summary>
		private System.Windows.Forms.Cursor sourceCursor;
		private System.Windows.Forms.Cursor targetCursor;
		
		/// <summary>
		/// Concrete connection type that adds nothing of its own; all behaviour comes from
		/// InheritConnectionTypeBase.
		/// </summary>
		private class InheritConnectionType : InheritConnectAction.InheritConnectionTypeBase
		{
			#region Constructor

			public InheritConnectionType()
			{
			}

			#endregion

		}

		/// <summary>
		/// Holds the rules that link the diagram to InheritBuilder: shape normalization, the
		/// acceptance checks and the creation of the link.
		/// </summary>
		private class InheritConnectionTypeBase : Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType
		{
			#region Constructor

			protected InheritConnectionTypeBase()
			{
			}

			#endregion

			#region Helper implementation

			/// <summary>
			/// Moves up one level from a shape that should not take part in the link itself. For
			/// example, a hit on a compartment row inside a class shape returns that class shape.
			/// Only one level is climbed, and any other shape comes back unchanged.
			/// </summary>
			private static Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement RemovePassThroughShapes(Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape)
			{
				if (shape is Microsoft.VisualStudio.Modeling.Diagrams.Compartment)
				{
					return shape.ParentShape;
				}

				Microsoft.VisualStudio.Modeling.Diagrams.SwimlaneShape swimlane = shape as Microsoft.VisualStudio.Modeling.Diagrams.SwimlaneShape;
				// A swimlane counts as pass-through only when it forwards drag and drop to its
				// parent; a swimlane that does not is used as it is.
				if ((swimlane != null) && (swimlane.ForwardDragDropToParent))
				{
					return shape.ParentShape;
				}

				return shape;
			}

			#endregion

			#region ConnectionType overrides

			/// <summary>
			/// Works in two modes. With a null target it checks a possible source only; with a
			/// target it checks the pair. The base class check must pass before InheritBuilder is
			/// consulted at all.
			/// </summary>
			public override bool CanCreateConnection(Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceShapeElement, Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetShapeElement, ref string connectionWarning)
			{
				bool baseCanConnect = true;
				if (sourceShapeElement == null)
				{
					throw new System.ArgumentNullException("sourceShapeElement");
				}
				// Normalizing before reading ModelElement makes a compartment hit be judged by the
				// model element of its owning shape.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				Microsoft.VisualStudio.Modeling.ModelElement domainSource = sourceShapeElement.ModelElement;
				// A shape with no model element is itself passed on as the domain element, so
				// InheritBuilder always gets a non-null source.
				if (domainSource == null)
				{
					domainSource = sourceShapeElement;
				}
				Microsoft.VisualStudio.Modeling.ModelElement domainTarget = null;
				// A null target is allowed here and leaves domainTarget null, which selects the
				// source-only check below.
				if (targetShapeElement != null)
				{
					targetShapeElement = RemovePassThroughShapes(targetShapeElement);
					domainTarget = targetShapeElement.ModelElement;
					if (domainTarget == null)
					{
						domainTarget = targetShapeElement;
					}
				}
				// The base result is a gate: if it is false, InheritBuilder is never consulted and
				// false is returned.
				baseCanConnect = base.CanCreateConnection(sourceShapeElement, targetShapeElement, ref connectionWarning);
				if (baseCanConnect)
				{
					if (targetShapeElement == null)
					{
						// Source-only query, as issued from GetCursor while hovering before the
						// mouse goes down.
						return InheritBuilder.CanAcceptSource(domainSource);
					}
					else
					{
						// Full query once both ends are known; the outcome rests entirely on
						// InheritBuilder.
						return InheritBuilder.CanAcceptSourceAndTarget(domainSource, domainTarget);
					}
				}
				else
				{
					return baseCanConnect;
				}
			}

			/// <summary>
			/// Returns true for any pair, so whether a link may be made is decided only by
			/// CanCreateConnection.
			/// </summary>
			public override bool IsValidSourceAndTarget(Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceShapeElement, Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetShapeElement)
			{
				return true;
			}

			/// <summary>
			/// Creates the link between the two shapes; unlike CanCreateConnection, both ends are
			/// required here.
			/// </summary>
			public override void CreateConnection(Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceShapeElement, Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetShapeElement, Microsoft.VisualStudio.Modeling.Diagrams.PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null)
				{
					throw new System.ArgumentNullException("sourceShapeElement");
				}
				// A null target throws here instead of falling back to a source-only path.
				if (targetShapeElement == null)
				{
					throw new System.ArgumentNullException("targetShapeElement");
				}
				// Both ends are normalized the same way as in CanCreateConnection, so the link
				// connects the same elements that were checked.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				Microsoft.VisualStudio.Modeling.ModelElement sourceDomainElement = sourceShapeElement.ModelElement;
				if (sourceDomainElement == null)
				{
					sourceDomainElement = sourceShapeElement;
				}
				Microsoft.VisualStudio.Modeling.ModelElement targetDomainElement = targetShapeElement.ModelElement;
				if (targetDomainElement == null)
				{
					targetDomainElement = targetShapeElement;
				}

				// The actual relationship is built by InheritBuilder, using the domain elements
				// or, where a shape has none, the shapes themselves.
				InheritBuilder.Connect(sourceDomainElement, targetDomainElement);
			}

			#endregion

		}

		#endregion

	}
	#endregion

	#region ViewModelConnector

	/// <summary>
	/// There are no comments for ViewModelConnector in the schema.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelConnector.Description", typeof(Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelConnector.DisplayName", typeof(Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("27b5db08-8969-4db6-a968-834a19463199")]
	public partial class ViewModelConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ViewModelConnector domain class id.
		/// </summary>
		public readonly static new global::System.Guid DomainClassId = new global::System.Guid(0x27b5db08U, 0x8969, 0x4db6, 0xa9, 0x68, 0x83, 0x4a, 0x19, 0x46, 0x31, 0x99);
		#endregion
		#region ClassStyleSet override

		/// <summary>
		/// Static, so one style set is built on first use and shared by every ViewModelConnector on
		/// every diagram.
		/// </summary>
		private static Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		protected override Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		#region ShapeField handling
		/// <summary>
		/// Static cache shared by all instances; CreateShapeFields runs only when the cache is
		/// still null.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		
		/// <summary>
		/// Gets the list of shape fields provided by this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		#endregion

		#region Decorator support
		/// <summary>
		/// Static list shared by all ViewModelConnector instances; it stays null until the
		/// Decorators getter first runs.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Triggered if decorators have been initialized.
		/// To ensure that your handler will always be attached, add it to the event in your Store.LocalInitializemethod.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;
		/// <summary>
		/// Gets the list of decorators provided by this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// Creating the list runs InitializeDecorators below, and this branch is taken
					// only on the first read, so DecoratorsInitialized fires at most once for the
					// class, not once per shape.
					decorators = this.CreateDecorators();
					// Trigger event
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Find a decorator by name.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindViewModelConnectorDecorator(string decoratorName)
		{
			// Returns null for every name until some instance has read Decorators, because the
			// static list is only filled there.
			if (decorators != null)
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			}
			return null;
		}

		/// <summary>
		/// Reads Decorators, which builds the shared list if needed, then lets each decorator that
		/// needs a host bind itself to this particular shape.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Even though the list is shared, ConfigureHostShape is called for each new shape, so
			// host-bound decorators are set up on every instance.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion
		
		#region InitializeInstanceResources
		/// <summary>
		/// Gives each ViewModelConnector a filled diamond at its source end and no target decorator
		/// (null), both sized 0.1 by 0.1 diagram units.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();

			// Source decorator
			this.SetDecorators(global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorFilledDiamond, new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1D, 0.1D), null, new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1D, 0.1D), false);
		}
		#endregion

		#region InitializeShapeFields

		/// <summary>
		/// Adds nothing beyond the base fields; the text and image fields are created in
		/// InitializeDecorators instead.
		/// </summary>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
		}
		#endregion
		#region InitializeDecorators
		
		/// <summary>
		/// Fills the shared decorator list with three decorators: a multiplicity text under the
		/// middle of the line, a locator image under the source end, and a property name text above
		/// the source end.
		/// </summary>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);

			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator;

			// Decorator ViewModelConnectorMultiplicity
			textField
				= new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField(@"Multiplicity");
			// Default texts come from the domain model resources, so a missing key leaves the
			// field with whatever GetString returns.
			textField.DefaultText
				= Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager.GetString(@"ViewModelConnectorMultiplicityDefaultText");
			textField.DefaultFocusable = true;
			textField.DefaultAutoSize = true;
			// The minimum of one line by one character keeps the label with a visible size even
			// when its text is empty.
			textField.AnchoringBehavior.MinimumHeightInLines = 1;
			textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// The field is marked invisible to accessibility clients, even though it is focusable.
			textField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// PointD.Empty adds no offset, so the text sits exactly at the centre-bottom anchor of
			// the connector.
			decorator
				= new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(
					textField,
					global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.CenterBottom,
					global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			// Adding to the list passed in places the decorator in the static list that the
			// Decorators getter stores.
			decorators.Add(decorator);

			// Decorator ViewModelConnectorNeedsLocator
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField imageField;
			imageField
				= new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField(@"NeedsLocator");
			// The image is read from the same resource manager and converted by ImageHelper.
			imageField.DefaultImage
				= global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager.GetObject(@"ViewModelConnectorNeedsLocatorDefaultImage"));
			// Anchored below the source end, so it does not overlap the multiplicity label at the
			// centre.
			decorator
				= new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(
					imageField,
					global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceBottom,
					global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator);

			// Decorator ViewModelConnectorPropertyName
			textField
				= new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField(@"PropertyName");
			// Same text settings as the multiplicity label, but with its own resource key for the
			// default text.
			textField.DefaultText
				= Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager.GetString(@"ViewModelConnectorPropertyNameDefaultText");
			textField.DefaultFocusable = true;
			textField.DefaultAutoSize = true;
			textField.AnchoringBehavior.MinimumHeightInLines = 1;
			textField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			textField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Above the source end, opposite the image below it, so the two source-side decorators
			// do not collide.
			decorator
				= new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(
					textField,
					global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceTop,
					global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator);

		}
		#endregion
		
		#region Constructor, others
		/// <summary>
		/// Initializes a new instance of <see cref="ViewModelConnector"/>.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ViewModelConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(ViewModelConnector.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="ViewModelConnector"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ViewModelConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion

	#region LocateConnector

	/// <summary>
	/// The connector that shows a Locate link between a Framework and a ViewModel.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.LocateConnector.Description", typeof(Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.LocateConnector.DisplayName", typeof(Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("ee2f372c-64b5-4e55-876a-b7c0ff57239f")]
	public partial class LocateConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// LocateConnector domain class id.
		/// </summary>
		public readonly static new global::System.Guid DomainClassId = new global::System.Guid(0xee2f372cU, 0x64b5, 0x4e55, 0x87, 0x6a, 0xb7, 0xc0, 0xff, 0x57, 0x23, 0x9f);
		#endregion
		#region ClassStyleSet override

		/// <summary>
		/// Static style set shared by all LocateConnector instances and created on first access.
		/// </summary>
		private static Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		protected override Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		#region ShapeField handling
		/// <summary>
		/// Static shape-field cache for all LocateConnectors, filled once by CreateShapeFields.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		
		/// <summary>
		/// Gets the list of shape fields provided by this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		#endregion

		#region Decorator support
		/// <summary>
		/// Shared decorator list for LocateConnector, kept separate from the ViewModelConnector
		/// list because each class declares its own static field.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Triggered if decorators have been initialized.
		/// To ensure that your handler will always be attached, add it to the event in your Store.LocalInitializemethod.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;
		/// <summary>
		/// Gets the list of decorators provided by this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// Only the first read builds the list and raises DecoratorsInitialized; later
					// reads return the cached list.
					decorators = this.CreateDecorators();
					// Trigger event
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Find a decorator by name.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindLocateConnectorDecorator(string decoratorName)
		{
			// Yields null before the first Decorators read, since the shared list does not exist
			// yet.
			if (decorators != null)
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			}
			return null;
		}

		/// <summary>
		/// Binds each host-requiring decorator to this shape after base initialization; reading
		/// Decorators here also ensures the shared list exists.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion
		
		#region InitializeInstanceResources
		/// <summary>
		/// Same source marker as ViewModelConnector: a filled diamond of 0.1 by 0.1 at the source
		/// end and nothing at the target end.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();

			// Source decorator
			this.SetDecorators(global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorFilledDiamond, new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1D, 0.1D), null, new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1D, 0.1D), false);
		}
		#endregion

		#region InitializeShapeFields

		/// <summary>
		/// Adds no fields of its own, so the shape keeps only those the base class provides.
		/// </summary>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
		}
		#endregion
		#region InitializeDecorators
		
		/// <summary>
		/// Adds a single image decorator above the source end of the line.
		/// </summary>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField imageField;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator;

			// Decorator LocateConnectorLocate
			imageField
				= new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField(@"Locate");
			// The image resource is looked up by key and converted with ImageHelper, like the
			// ViewModelConnector image.
			imageField.DefaultImage
				= global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager.GetObject(@"LocateConnectorLocateDefaultImage"));
			// SourceTop with no offset places the icon just above where the link leaves its
			// source.
			decorator
				= new global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecorator(
					imageField,
					global::Microsoft.VisualStudio.Modeling.Diagrams.ConnectorDecoratorPosition.SourceTop,
					global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(decorator);

		}
		#endregion
		
		#region Constructor, others
		/// <summary>
		/// Initializes a new instance of <see cref="LocateConnector"/>.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public LocateConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(LocateConnector.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="LocateConnector"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public LocateConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion

	#region InheritConnector

	/// <summary>
	/// There are no comments for InheritConnector in the schema.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.InheritConnector.Description", typeof(Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.InheritConnector.DisplayName", typeof(Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("756fde53-b30f-4d5e-b5af-a384ad91a2e5")]
	public partial class InheritConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// InheritConnector domain class id.
		/// </summary>
		public readonly static new global::System.Guid DomainClassId = new global::System.Guid(0x756fde53U, 0xb30f, 0x4d5e, 0xb5, 0xaf, 0xa3, 0x84, 0xad, 0x91, 0xa2, 0xe5);
		#endregion
		#region ClassStyleSet override

		/// <summary>
		/// Static style set for InheritConnector; its creation runs the InitializeResources
		/// override below, which makes the line dotted.
		/// </summary>
		private static Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		protected override Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		#region ShapeField handling
		/// <summary>
		/// Static cache of shape fields shared by all InheritConnectors.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		
		/// <summary>
		/// Gets the list of shape fields provided by this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		#endregion

		#region Decorator support
		/// <summary>
		/// Shared decorator list for InheritConnector; this class adds no decorators of its own, so
		/// the list holds only what the base class adds.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Triggered if decorators have been initialized.
		/// To ensure that your handler will always be attached, add it to the event in your Store.LocalInitializemethod.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;
		/// <summary>
		/// Gets the list of decorators provided by this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// Created and announced once for the class, on the first read of Decorators.
					decorators = this.CreateDecorators();
					// Trigger event
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Find a decorator by name.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindInheritConnectorDecorator(string decoratorName)
		{
			// Null is returned until the shared list has been built by a Decorators read.
			if (decorators != null)
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
			}
			return null;
		}
		/// <summary>
		/// Changes the class-level style set so that every InheritConnector draws its connection
		/// line with a dotted pen.
		/// </summary>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings pen;

			#region DiagramPens.ConnectionLine
			pen
				= new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// Only the dash style is set; the other pen properties keep the defaults of a new
			// PenSettings.
			pen.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
			// The override replaces the connection-line pen in this style set, so every shape that
			// uses the style set draws a dotted line.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, pen);
			#endregion

		}
		#endregion
		
		#region InitializeInstanceResources
		/// <summary>
		/// Puts a hollow arrow of 0.1 by 0.1 at the source end and no decorator at the target end.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();

			// Source decorator
			this.SetDecorators(global::Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorHollowArrow, new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1D, 0.1D), null, new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(0.1D, 0.1D), false);
		}
		#endregion

		#region Constructor, others
		/// <summary>
		/// Initializes a new instance of <see cref="InheritConnector"/>.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public InheritConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(InheritConnector.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="InheritConnector"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public InheritConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion

}
