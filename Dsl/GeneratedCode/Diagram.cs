#pragma warning disable 1591

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ViewModelDiagramDiagram diagram

	/// <summary>
	/// The diagram of a <see cref="global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model"/>: its subject is the Model; it shows
	/// each ViewModel by a <see cref="ViewModelShape"/>, the Framework by a <see cref="FrameworkShape"/>, and each Aggregate,
	/// Locate and Inherit link by a <see cref="ViewModelConnector"/>, <see cref="LocateConnector"/> and <see cref="InheritConnector"/>
	/// between the shapes of its ends.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("b202815f-dfae-4f52-85ca-64c45f3fbb1a")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDiagram.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDiagram.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	public partial class ViewModelDiagramDiagram : global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram
	{
		#region Constructors, domain class Id

		/// <summary>
		/// ViewModelDiagramDiagram domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xb202815f, 0xdfae, 0x4f52, 0x85, 0xca, 0x64, 0xc4, 0x5f, 0x3f, 0xbb, 0x1a);

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ViewModelDiagramDiagram(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ViewModelDiagramDiagram(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion
		#region Diagram of a model

		/// <summary>
		/// Creates the diagram of a model that has none (a model loaded without a diagram file, or a new one): the diagram,
		/// whose subject is the model, and the shapes and connectors of the model's elements and links. Call it within a transaction.
		/// </summary>
		/// <param name="diagramPartition">Partition where the diagram and its shapes are to be created.</param>
		/// <param name="model">The model the diagram shows.</param>
		/// <returns>The new diagram.</returns>
		public static ViewModelDiagramDiagram CreateDiagram(global::Microsoft.VisualStudio.Modeling.Partition diagramPartition, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model model)
		{
			if (diagramPartition == null) throw new global::System.ArgumentNullException("diagramPartition");
			if (model == null) throw new global::System.ArgumentNullException("model");

			// The diagram must be linked to the model before FixUpShapes runs, because FixUpShapes
			// does nothing unless the diagram's subject is a Model.
			ViewModelDiagramDiagram diagram = new ViewModelDiagramDiagram(diagramPartition);
			new global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject(model, diagram);
			// The diagram is new, so this creates every shape and connector. It also runs every
			// compartment mapping on each new shape.
			diagram.FixUpShapes();
			return diagram;
		}

		/// <summary>
		/// Gets the diagrams whose subject is the given model.
		/// </summary>
		internal static global::System.Collections.Generic.IList<ViewModelDiagramDiagram> GetDiagrams(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model model)
		{
			global::System.Collections.Generic.List<ViewModelDiagramDiagram> diagrams = new global::System.Collections.Generic.List<ViewModelDiagramDiagram>();
			// A null or deleted model yields an empty list, never null. Callers iterate the result
			// without checking it, and FixUpDiagram may pass a null model here.
			if (model != null && !model.IsDeleted)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement presentation in global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(model))
				{
					ViewModelDiagramDiagram diagram = presentation as ViewModelDiagramDiagram;
					// A model can have other presentation elements. Only live diagrams of this
					// class are returned.
					if (diagram != null && !diagram.IsDeleted)
					{
						diagrams.Add(diagram);
					}
				}
			}
			return diagrams;
		}

		/// <summary>
		/// Gets the model that owns a ViewModel or the Framework, or null.
		/// </summary>
		internal static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model GetModel(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel viewModel = element as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel;
			if (viewModel != null)
			{
				// Only ViewModels and the Framework map to a model. Any other element, link ends
				// included, gives null.
				return viewModel.Model;
			}
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework framework = element as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework;
			if (framework != null)
			{
				return framework.Model;
			}
			return null;
		}

		#endregion
		#region View fix-up

		/// <summary>
		/// Brings the diagram in step with its model: gives each ViewModel and the Framework a shape, and each Aggregate,
		/// Locate and Inherit link a connector between the shapes of its ends, where they have none; joins the existing
		/// connectors to the shapes of their links' ends (removing those whose ends have no shape); fills the compartments and
		/// decorators of the shapes. Call it within a transaction, after a diagram is loaded and its monikers are resolved.
		/// </summary>
		public void FixUpShapes()
		{
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model model = this.ModelElement as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model;
			// A diagram whose subject is not a Model, or a deleted one, is left as it is.
			if (model == null || this.IsDeleted)
			{
				return;
			}
			global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.ModelElement> elements = new global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.ModelElement>();
			foreach (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel viewModel in model.ViewModels)
			{
				elements.Add(viewModel);
			}
			// Frameworks is a single element, not a collection, so a model without one adds
			// nothing.
			if (model.Frameworks != null)
			{
				elements.Add(model.Frameworks);
			}

			// Shapes first, so that every connector finds the shapes of both its ends.
			foreach (global::Microsoft.VisualStudio.Modeling.ModelElement element in elements)
			{
				this.FixUpShape(element);
			}
			foreach (global::Microsoft.VisualStudio.Modeling.ModelElement element in elements)
			{
				// A link between two listed elements is reached once from each end. On the second
				// visit FixUpConnector finds the connector made on the first, so no duplicate is
				// created.
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in GetConnectedLinks(element))
				{
					this.FixUpConnector(link);
				}
			}
		}

		/// <summary>
		/// Gives a ViewModel or the Framework a shape on this diagram if it has none, and fills its shape.
		/// </summary>
		/// <returns>The shape of the element, or null if the element isn't shown by a shape.</returns>
		internal global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape FixUpShape(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (element == null || element.IsDeleted)
			{
				return null;
			}
			// An existing shape is kept and only refilled. The created flag tells the bounds
			// fix-up whether the shape is new.
			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape shape = this.FindShape(element);
			bool created = false;
			if (shape == null)
			{
				if (element is global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel)
				{
					shape = new ViewModelShape(this.Partition);
				}
				else if (element is global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework)
				{
					shape = new FrameworkShape(this.Partition);
				}
				else
				{
					// Elements of other types get no shape, so their links get no connector here.
					return null;
				}
				this.NestedChildShapes.Add(shape);
				new global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject(element, shape);
				created = true;
			}
			// This runs for existing shapes too, so their compartments are rebuilt from the model
			// on every fix-up.
			InitializeFromSubject(shape, created);
			return shape;
		}

		/// <summary>
		/// Gives an Aggregate, Locate or Inherit link a connector on this diagram between the shapes of its ends if it has none
		/// and both ends have shapes; joins an existing connector to the shapes of the ends, or removes it if an end has none.
		/// </summary>
		/// <returns>The connector of the link, or null.</returns>
		internal global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape FixUpConnector(global::Microsoft.VisualStudio.Modeling.ElementLink link)
		{
			if (link == null || link.IsDeleted)
			{
				return null;
			}
			global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector = null;
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement presentation in global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(link))
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape candidate = presentation as global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape;
				// Only a connector on this diagram counts. A connector of the same link on another
				// diagram is left to that diagram's own fix-up.
				if (candidate != null && !candidate.IsDeleted && candidate.Diagram == this)
				{
					connector = candidate;
					break;
				}
			}

			bool created = false;
			if (connector == null)
			{
				if (link is global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate)
				{
					connector = new ViewModelConnector(this.Partition);
				}
				else if (link is global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate)
				{
					connector = new LocateConnector(this.Partition);
				}
				else if (link is global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit)
				{
					connector = new InheritConnector(this.Partition);
				}
				else
				{
					// Links of any other type, the embedding links included, get no connector.
					return null;
				}
				this.NestedChildShapes.Add(connector);
				new global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject(link, connector);
				created = true;
			}

			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape sourceShape;
			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape targetShape;
			this.GetSourceAndTargetForConnector(connector, out sourceShape, out targetShape);
			// This also deletes a connector created just above. The link gets one later, when the
			// missing end receives a shape (FixUpDiagram fixes up the connected links after adding
			// a shape).
			if (sourceShape == null || targetShape == null)
			{
				connector.Delete();
				return null;
			}
			// An end is assigned only when it differs, so a connector already joined to the right
			// shapes is left untouched.
			if (!object.Equals(connector.FromShape, sourceShape))
			{
				connector.FromShape = sourceShape;
			}
			if (!object.Equals(connector.ToShape, targetShape))
			{
				connector.ToShape = targetShape;
			}
			// Like a node shape, a connector gets its bounds fix-up whether or not it was just
			// created.
			InitializeFromSubject(connector, created);
			return connector;
		}

		/// <summary>
		/// Gets the shapes on this diagram of the source and the target of the link that a connector shows.
		/// </summary>
		/// <param name="connector">The connector.</param>
		/// <param name="sourceShape">The shape of the link's source, or null.</param>
		/// <param name="targetShape">The shape of the link's target, or null.</param>
		public void GetSourceAndTargetForConnector(global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector, out global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape sourceShape, out global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape targetShape)
		{
			sourceShape = null;
			targetShape = null;
			global::Microsoft.VisualStudio.Modeling.ElementLink link = connector != null ? connector.ModelElement as global::Microsoft.VisualStudio.Modeling.ElementLink : null;
			if (link == null || link.IsDeleted)
			{
				return;
			}
			global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.ModelElement> ends = link.LinkedElements;
			// The first linked element is taken as the source and the second as the target. A link
			// with any other number of ends gets two null shapes, so FixUpConnector deletes its
			// connector.
			if (ends.Count == 2)
			{
				sourceShape = this.FindShape(ends[0]);
				targetShape = this.FindShape(ends[1]);
			}
		}

		/// <summary>
		/// Gets the node shape on this diagram that shows the element, or null.
		/// </summary>
		private global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape FindShape(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (element == null || element.IsDeleted)
			{
				return null;
			}
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement presentation in global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(element))
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape shape = presentation as global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape;
				// A diagram is itself a node shape whose subject is the model. Without this check,
				// looking up the model would return the diagram itself.
				if (shape != null && shape != this && !shape.IsDeleted && shape.Diagram == this)
				{
					return shape;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the Aggregate, Locate and Inherit links in which a ViewModel or the Framework plays a role.
		/// </summary>
		internal static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.ElementLink> GetConnectedLinks(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Collections.Generic.List<global::System.Guid> roles = new global::System.Collections.Generic.List<global::System.Guid>();
			// Any element other than a ViewModel or the Framework gets no roles and therefore an
			// empty list.
			if (element is global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel)
			{
				roles.Add(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.SourceViewModelDomainRoleId);
				roles.Add(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.TargetViewModelDomainRoleId);
				roles.Add(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritSourceViewModelDomainRoleId);
				roles.Add(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritTargetViewModelDomainRoleId);
				roles.Add(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.ViewModelDomainRoleId);
			}
			else if (element is global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework)
			{
				roles.Add(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.FrameworkDomainRoleId);
			}
			global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.ElementLink> links = new global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.ElementLink>();
			foreach (global::System.Guid role in roles)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks(element, role))
				{
					// A link whose two ends are the same ViewModel is found under both its source
					// role and its target role. This check keeps it once. For example, an
					// Aggregate from a ViewModel to itself yields one entry, not two.
					if (!links.Contains(link))
					{
						links.Add(link);
					}
				}
			}
			return links;
		}

		/// <summary>
		/// Fills a shape from its subject: its compartments' items, then its decorators (bounds fix-up).
		/// </summary>
		private static void InitializeFromSubject(global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape, bool created)
		{
			global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape compartmentShape = shape as global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape;
			if (compartmentShape != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping mapping in compartmentShape.GetCompartmentMappings())
				{
					// Each mapping rebuilds its compartment's items from the subject's current
					// children.
					mapping.InitializeCompartmentShape(compartmentShape);
				}
			}
			// The 0 is passed as the iteration argument. The flag says whether this fix-up created
			// the shape.
			shape.OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState.ViewFixup, 0, created);
		}

		#endregion
		#region Compartment items

		/// <summary>
		/// Makes the compartments of the diagram's shapes follow the items of their elements, once a document is loaded:
		/// the compartment item rules are enabled in the store (they refill a compartment when an item is added, deleted,
		/// renamed or moved), and every compartment takes its items now.
		/// </summary>
		public void SubscribeCompartmentItemsEvents()
		{
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = this.Store.RuleManager;
			// These rules are declared in the domain model's generated types and also enabled by
			// EnableDiagramRules. Enabling them here lets compartment changes be followed even
			// when that method was not called.
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemAddRule));
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemDeleteRule));
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemChangeRule));
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemRolePlayerChangeRule));
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemRolePlayerPositionChangeRule));

			// Items added while the rules were off were never placed. This pass fills every
			// compartment from the model as it is now.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape in this.NestedChildShapes)
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape compartmentShape = shape as global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape;
				if (compartmentShape != null && !compartmentShape.IsDeleted)
				{
					foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping mapping in compartmentShape.GetCompartmentMappings())
					{
						mapping.InitializeCompartmentShape(compartmentShape);
					}
				}
			}
		}

		#endregion
		#region Connect tools

		/// <summary>
		/// The connect action of the Aggregate tool, made when the tool is first chosen.
		/// </summary>
		private AggregateConnectAction aggregateConnectAction;

		/// <summary>
		/// The connect action of the Locate tool, made when the tool is first chosen.
		/// </summary>
		private LocateConnectAction locateConnectAction;

		/// <summary>
		/// The connect action of the Inherit tool, made when the tool is first chosen.
		/// </summary>
		private InheritConnectAction inheritConnectAction;

		/// <summary>
		/// Gives the view the mouse enters the mouse action of the chosen toolbox item: the connect action of the Aggregate,
		/// Locate or Inherit tool when the item carries its filter string, none (the pointer's) otherwise.
		/// </summary>
		/// <param name="pointArgs">The mouse event data, which carries the view the mouse entered.</param>
		public override void OnViewMouseEnter(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null) throw new global::System.ArgumentNullException("pointArgs");

			global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramClientView clientView = pointArgs.DiagramClientView;
			global::Microsoft.VisualStudio.Modeling.Diagrams.MouseAction action = null;
			if (clientView.SelectedToolboxItemSupportsFilterString(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxHelper.AggregateFilterString))
			{
				// Each connect action is built once per diagram, on the first mouse entry with its
				// tool, and reused after that.
				if (this.aggregateConnectAction == null)
				{
					this.aggregateConnectAction = new AggregateConnectAction(this);
				}
				action = this.aggregateConnectAction;
			}
			else if (clientView.SelectedToolboxItemSupportsFilterString(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxHelper.LocateFilterString))
			{
				if (this.locateConnectAction == null)
				{
					this.locateConnectAction = new LocateConnectAction(this);
				}
				action = this.locateConnectAction;
			}
			else if (clientView.SelectedToolboxItemSupportsFilterString(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxHelper.InheritFilterString))
			{
				if (this.inheritConnectAction == null)
				{
					this.inheritConnectAction = new InheritConnectAction(this);
				}
				action = this.inheritConnectAction;
			}

			// With any other tool selected the action stays null, which clears a connect action
			// left from an earlier tool. It is assigned only when it differs, so an active action
			// is not reset on every mouse entry.
			if (clientView.ActiveMouseAction != action)
			{
				clientView.ActiveMouseAction = action;
			}
		}

		#endregion
	}

	#endregion

	#region FixUpDiagram rule

	/// <summary>
	/// Diagram fix-up rule: when a ViewModel or the Framework is added to a Model, gives it a shape on the diagrams of the
	/// Model; when an Aggregate, Locate or Inherit link is added, gives it a connector between the shapes of its ends.
	/// Changes made while a file is read are left to the loading code (ViewModelDiagramDiagram.FixUpShapes).
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.RuleOn(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFixupConstants.AddShapeParentExistRulePriority, InitiallyDisabled=true)]
	[global::Microsoft.VisualStudio.Modeling.RuleOn(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFixupConstants.AddShapeParentExistRulePriority, InitiallyDisabled=true)]
	[global::Microsoft.VisualStudio.Modeling.RuleOn(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFixupConstants.AddConnectionRulePriority, InitiallyDisabled=true)]
	[global::Microsoft.VisualStudio.Modeling.RuleOn(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFixupConstants.AddConnectionRulePriority, InitiallyDisabled=true)]
	[global::Microsoft.VisualStudio.Modeling.RuleOn(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit), FireTime = global::Microsoft.VisualStudio.Modeling.TimeToFire.TopLevelCommit, Priority = global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFixupConstants.AddConnectionRulePriority, InitiallyDisabled=true)]
	internal sealed partial class FixUpDiagram : global::Microsoft.VisualStudio.Modeling.AddRule
	{
		#region Methods

		/// <summary>
		/// Fixes up the diagrams of the Model that the added link belongs to.
		/// </summary>
		/// <param name="e">Element added event data.</param>
		public override void ElementAdded(global::Microsoft.VisualStudio.Modeling.ElementAddedEventArgs e)
		{
			if (e == null)
			{
				throw new global::System.ArgumentNullException("e");
			}
			global::Microsoft.VisualStudio.Modeling.ElementLink link = e.ModelElement as global::Microsoft.VisualStudio.Modeling.ElementLink;
			// While a file is being read, shapes are left alone. The loading code calls
			// FixUpShapes once everything is in place.
			if (link == null || link.IsDeleted || link.Store.InSerializationTransaction)
			{
				return;
			}

			global::Microsoft.VisualStudio.Modeling.ModelElement child = null;
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model model = null;
			// ViewModel and Framework shapes are added through their embedding links, whose source
			// end is the owning Model.
			if (link is global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels)
			{
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels modelHasViewModels = (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels)link;
				model = modelHasViewModels.Model;
				child = modelHasViewModels.ViewModels;
			}
			else if (link is global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks)
			{
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks modelHasFrameworks = (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks)link;
				model = modelHasFrameworks.Model;
				child = modelHasFrameworks.Frameworks;
			}
			else
			{
				foreach (global::Microsoft.VisualStudio.Modeling.ModelElement end in link.LinkedElements)
				{
					// For Aggregate, Locate and Inherit, the first end that belongs to a model
					// decides which diagrams get the connector. If neither end does, the model
					// stays null and no diagram is touched.
					model = model ?? ViewModelDiagramDiagram.GetModel(end);
				}
			}

			foreach (ViewModelDiagramDiagram diagram in ViewModelDiagramDiagram.GetDiagrams(model))
			{
				// A new child gets its shape first, then connectors for all of its links. A link
				// added to the child before the child had a shape gets its connector at this
				// point.
				if (child != null)
				{
					// The shape, then the connectors of the links that were waiting for it.
					if (diagram.FixUpShape(child) != null)
					{
						foreach (global::Microsoft.VisualStudio.Modeling.ElementLink connected in ViewModelDiagramDiagram.GetConnectedLinks(child))
						{
							diagram.FixUpConnector(connected);
						}
					}
				}
				else
				{
					// A link whose ends have no shapes yet gets no connector here. FixUpConnector
					// returns null and leaves none.
					diagram.FixUpConnector(link);
				}
			}
		}

		#endregion
	}

	#endregion
}
#pragma warning restore 1591
