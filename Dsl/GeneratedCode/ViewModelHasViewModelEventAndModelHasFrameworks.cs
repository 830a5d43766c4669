namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ViewModelHasViewModelEvent domain relationship

	/// <summary>
	/// ViewModelHasViewModelEvent domain relationship.
	/// Embedding Relationship embedding ViewModelEvent (Role: ViewModelEvent) in ViewModel (Role: ViewModel)
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("df960785-76d8-44bc-bd98-527de6594b4f")]
	[Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class ViewModelHasViewModelEvent : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ViewModelHasViewModelEvent domain relationship Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xdf960785U, 0x76d8, 0x44bc, 0xbd, 0x98, 0x52, 0x7d, 0xe6, 0x59, 0x4b, 0x4f);

		/// <summary>
		/// ViewModelHasViewModelEvent domain relationship constructor.
		/// </summary>
		/// <param name="source">Source role player 'ViewModel'.</param>
		/// <param name="target">Target role player 'ViewModelEvent'.</param>
		public ViewModelHasViewModelEvent(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent target)
			: base(source != null ? source.Partition : null, new Microsoft.VisualStudio.Modeling.RoleAssignment(ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelDomainRoleId, source), new Microsoft.VisualStudio.Modeling.RoleAssignment(ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelEventDomainRoleId, target))
		{
		}

		/// <summary>
		/// ViewModelHasViewModelEvent domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		public ViewModelHasViewModelEvent(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(store != null ? store.DefaultPartitionForClass(ViewModelDiagram.ViewModelHasViewModelEvent.DomainClassId) : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelEvent domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public ViewModelHasViewModelEvent(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartitionForClass(ViewModelDiagram.ViewModelHasViewModelEvent.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelEvent domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		public ViewModelHasViewModelEvent(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelEvent domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public ViewModelHasViewModelEvent(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion
		#region Role ViewModel

		/// <summary>
		/// ViewModel domain role Id.
		/// </summary>
		public static readonly System.Guid ViewModelDomainRoleId = new System.Guid(0x00162effU, 0xc2d8, 0x430a, 0x89, 0x22, 0x3b, 0xcb, 0x19, 0x4a, 0x3c, 0x7c);

		/// <summary>
		/// Gets the value of the 'ViewModel' domain role.
		/// </summary>
		/// <value>The ViewModel instance taken from the relevant property on the partner element.</value>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("00162eff-c2d8-430a-8922-3bcb194a3c7c")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="ViewModelEvent", Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, PropertyDisplayNameKey="Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent/ViewModel.PropertyDisplayName")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent/ViewModel.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent/ViewModel.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel ViewModel
		{
			// On the ViewModel side, multiplicity ZeroMany lets a ViewModel own any number of
			// events. Copying a ViewModel carries its links and events along.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning a different ViewModel moves the event to that owner through this same
				// link.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelDomainRoleId, value);
			}
		}

		#endregion
		#region ViewModel domain role RolePlayerGetter

		/// <summary>
		/// Gets the 'ViewModel' role instance related to a given 'ViewModelEvent' instance through the 'ViewModelHasViewModelEvent' relationship.
		/// </summary>
		/// <param name="element">Element to be used in retrieving the related 'ViewModel' instance.</param>
		/// <returns>A ViewModel instance.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel GetViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent element)
		{
			// Navigates from the event through its own role to the opposite end. The as cast
			// yields null instead of throwing when the linked element is not a ViewModel.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelEventDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel;
		}
		#endregion
		#region ViewModel domain role RolePlayerSetter

		/// <summary>
		/// Sets the 'ViewModel' role instance related to a given 'ViewModelEvent' instance through the 'ViewModelHasViewModelEvent' relationship.
		/// </summary>
		/// <param name="element">'ViewModelEvent' instance, used in setting the 'ViewModel' instance.</param>
		/// <param name="newViewModel">The new 'ViewModel' instance.</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void SetViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel newViewModel)
		{
			// Sets the owner from the event's side, which is unambiguous because an event has
			// exactly one ViewModel.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelEventDomainRoleId, newViewModel);
		}
		#endregion
		#region Role ViewModelEvent

		/// <summary>
		/// ViewModelEvent domain role Id.
		/// </summary>
		public static readonly System.Guid ViewModelEventDomainRoleId = new System.Guid(0x0df39db2U, 0xaffe, 0x4a8f, 0xb4, 0xd3, 0xcb, 0xfd, 0x19, 0xb9, 0xb3, 0x29);

		/// <summary>
		/// Gets the value of the 'ViewModelEvent' domain role.
		/// </summary>
		/// <value>The ViewModelEvent instance taken from the relevant property on the partner element.</value>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("0df39db2-affe-4a8f-b4d3-cbfd19b9b329")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="ViewModel", Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.One, PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, PropagatesDelete=true, PropertyDisplayNameKey="Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent/ViewModelEvent.PropertyDisplayName")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent/ViewModelEvent.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent/ViewModelEvent.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent ViewModelEvent
		{
			// The event side has multiplicity One and PropagatesDelete set. Every event belongs to
			// exactly one ViewModel, and deleting the embedding link also deletes the event.
			// Copying an event alone does not copy its ViewModel.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelEventDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning a different event makes this link embed that event under the same
				// ViewModel.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelEventDomainRoleId, value);
			}
		}
		#endregion
		#region ViewModelEvent domain role RolePlayerGetter

		/// <summary>
		/// Gets the set of 'ViewModelEvent' role instances related to a given 'ViewModel' instance through the 'ViewModelHasViewModelEvent' relationship.
		/// </summary>
		/// <param name="element">Element to be used in retrieving the related 'ViewModelEvent ' instances.</param>
		/// <returns>A LinkedElementCollection of 'ViewModelEvent' instances.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent> GetViewModelEvent(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel element)
		{
			// A collection rather than a single element, because the ViewModel side allows many
			// events.
			return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent>, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent>(element, ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelDomainRoleId);
		}
		#endregion
		#region Link accessors

		/// <summary>
		/// Gets the ReadOnlyCollection of links to ViewModelHasViewModelEvent instances related through a specific domain relationship.
		/// </summary>
		/// <param name="viewModelInstance">'ViewModel' instance used in finding related 'ViewModelHasViewModelEvent' instances.</param>
		/// <returns>ReadOnlyCollection of 'ViewModelHasViewModelEvent' instances.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent> GetLinksToViewModelEvent(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel viewModelInstance)
		{
			// Returns the links themselves rather than the events; empty when the ViewModel owns
			// no events.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<ViewModelDiagram.ViewModelHasViewModelEvent>(viewModelInstance, ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelDomainRoleId);
		}

		/// <summary>
		/// Gets the 'ViewModelHasViewModelEvent' domain relationship where the give 'ViewModelEvent' instance is the target.
		/// </summary>
		/// <param name="viewModelEventInstance">ViewModelEvent instance used to determine the relationship instance.</param>
		/// <returns>'ViewModelHasViewModelEvent' instance where the 'ViewModelEvent' instance is the target.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent GetLinkToViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent viewModelEventInstance)
		{
			System.Collections.Generic.IList<ViewModelDiagram.ViewModelHasViewModelEvent> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<ViewModelDiagram.ViewModelHasViewModelEvent>(viewModelEventInstance, ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelEventDomainRoleId);
			// An event has at most one owning link, so the first is the only one; an event that is
			// not embedded gives null.
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}

		/// <summary>
		/// Gets the read only collection of 'ViewModelHasViewModelEvent' domain relationships for the two given 'ViewModel' and 'ViewModelEvent' elements .
		/// </summary>
		/// <param name="source">'ViewModel' instance, used to restrict the set of related instances returned.</param>
		/// <param name="target">'ViewModelEvent' instance, used to restrict the set of related instances returned.</param>
		/// <returns>ReadOnlyCollection of 'ViewModelHasViewModelEvent' relationships.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent> GetLinks(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent target)
		{
			System.Collections.Generic.List<ViewModelDiagram.ViewModelHasViewModelEvent> linkList = new System.Collections.Generic.List<ViewModelDiagram.ViewModelHasViewModelEvent>();
			System.Collections.Generic.IList<ViewModelDiagram.ViewModelHasViewModelEvent> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<ViewModelDiagram.ViewModelHasViewModelEvent>(source, ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelDomainRoleId);
			foreach (ViewModelDiagram.ViewModelHasViewModelEvent link in links)
			{
				// target is dereferenced for every link, so it must not be null. When the
				// ViewModel has no links, the loop never runs and target is not touched.
				if (target.Equals(link.ViewModelEvent))
				{
					// Every matching link is kept, so several links between the same pair all show
					// up.
					linkList.Add(link);
				}
			}
			// Empty, never null, when nothing matches.
			return linkList.AsReadOnly();
		}

		/// <summary>
		/// Gets the 'ViewModelHasViewModelEvent' domain relationship for the two given 'ViewModel' and 'ViewModelEvent' elements .
		/// </summary>
		/// <param name="source">'ViewModel' instance, used to restrict the set of related instances returned.</param>
		/// <param name="target">'ViewModelEvent' instance, used to restrict the set of related instances returned.</param>
		/// <returns>'ViewModelHasViewModelEvent' relationship.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent GetLink(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent target)
		{
			System.Collections.Generic.IList<ViewModelDiagram.ViewModelHasViewModelEvent> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<ViewModelDiagram.ViewModelHasViewModelEvent>(source, ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelDomainRoleId);
			foreach (ViewModelDiagram.ViewModelHasViewModelEvent link in links)
			{
				// Same rule for target as in GetLinks; if several links join the pair, the first
				// match wins.
				if (target.Equals(link.ViewModelEvent))
				{
					return link;
				}
			}
			// Null when this ViewModel does not own the given event.
			return null;
		}
		#endregion
	}
	#endregion
	#region ModelHasFrameworks domain relationship

	/// <summary>
	/// ModelHasFrameworks domain relationship.
	/// Embedding Relationship embedding Framework (Role: Frameworks) in Model (Role: Model)
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("2f1c3a27-4d99-463c-92c6-e340833a10d8")]
	[Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class ModelHasFrameworks : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ModelHasFrameworks domain relationship Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x2f1c3a27, 0x4d99, 0x463c, 0x92, 0xc6, 0xe3, 0x40, 0x83, 0x3a, 0x10, 0xd8);

		/// <summary>
		/// ModelHasFrameworks domain relationship constructor.
		/// </summary>
		/// <param name="source">Source role player 'Model'.</param>
		/// <param name="target">Target role player 'Framework'.</param>
		public ModelHasFrameworks(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework target)
			: base(source != null ? source.Partition : null, new Microsoft.VisualStudio.Modeling.RoleAssignment(ViewModelDiagram.ModelHasFrameworks.ModelDomainRoleId, source), new Microsoft.VisualStudio.Modeling.RoleAssignment(ViewModelDiagram.ModelHasFrameworks.FrameworksDomainRoleId, target))
		{
		}

		/// <summary>
		/// ModelHasFrameworks domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		public ModelHasFrameworks(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(store != null ? store.DefaultPartitionForClass(ViewModelDiagram.ModelHasFrameworks.DomainClassId) : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// ModelHasFrameworks domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public ModelHasFrameworks(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartitionForClass(ViewModelDiagram.ModelHasFrameworks.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// ModelHasFrameworks domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		public ModelHasFrameworks(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// ModelHasFrameworks domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public ModelHasFrameworks(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion
		#region Role Model

		/// <summary>
		/// Model domain role Id.
		/// </summary>
		public static readonly System.Guid ModelDomainRoleId = new System.Guid(0x4c571c54, 0x7f36, 0x4984, 0xac, 0xbd, 0x0f, 0x6e, 0x36, 0xc8, 0x70, 0x6c);

		/// <summary>
		/// Gets the value of the 'Model' domain role.
		/// </summary>
		/// <value>The Model instance taken from the relevant property on the partner element.</value>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("4c571c54-7f36-4984-acbd-0f6e36c8706c")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Frameworks", Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.One, PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, PropertyDisplayNameKey="Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks/Model.PropertyDisplayName")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks/Model.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks/Model.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model Model
		{
			// The Model side has multiplicity One, so a Model has exactly one Framework, exposed
			// as a single property rather than a collection. Copying a Model carries the link and
			// its Framework along.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ViewModelDiagram.ModelHasFrameworks.ModelDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the Model moves the Framework, with this link, to the new owner.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ViewModelDiagram.ModelHasFrameworks.ModelDomainRoleId, value);
			}
		}
		#endregion
		#region Role Frameworks

		/// <summary>
		/// Frameworks domain role Id.
		/// </summary>
		public static readonly System.Guid FrameworksDomainRoleId = new System.Guid(0x69374b1a, 0x182a, 0x4972, 0xa1, 0xaa, 0x78, 0xc6, 0x56, 0xc7, 0x38, 0xc1);

		/// <summary>
		/// Gets the value of the 'Frameworks' domain role.
		/// </summary>
		/// <value>The Frameworks instance taken from the relevant property on the partner element.</value>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("69374b1a-182a-4972-a1aa-78c656c738c1")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="Model", Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.One, PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, PropagatesDelete=true, PropertyDisplayNameKey="Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks/Frameworks.PropertyDisplayName")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks/Frameworks.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks/Frameworks.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework Frameworks
		{
			// The Framework side is also One, with PropagatesDelete set. Each Framework belongs to
			// exactly one Model and is deleted along with its embedding link. Copying a Framework
			// alone does not copy its Model.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ViewModelDiagram.ModelHasFrameworks.FrameworksDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning another Framework changes which one this Model embeds through this
				// link.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ViewModelDiagram.ModelHasFrameworks.FrameworksDomainRoleId, value);
			}
		}
		#endregion
		#region Model domain role RolePlayerGetter

		/// <summary>
		/// Gets the 'Model' role instance related to a given 'Frameworks' instance through the 'ModelHasFrameworks' relationship.
		/// </summary>
		/// <param name="element">Element to be used in retrieving the related 'Model' instances.</param>
		/// <returns>A Model instance.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model GetModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework element)
		{
			// Goes from the Framework through its role to the owning Model; the as cast yields
			// null instead of throwing for any other element.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, ViewModelDiagram.ModelHasFrameworks.FrameworksDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model;
		}
		#endregion
		#region Model domain role RolePlayerSetter

		/// <summary>
		/// Sets the 'Model' role instance related to a given 'Frameworks' instance through the 'ModelHasFrameworks' relationship.
		/// </summary>
		/// <param name="element">'Frameworks' instance, used in setting the 'Model' instance.</param>
		/// <param name="newModel">The new 'Model' instance.</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void SetModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model newModel)
		{
			// Sets the owner from the Framework's side; a Framework has exactly one Model.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, ViewModelDiagram.ModelHasFrameworks.FrameworksDomainRoleId, newModel);
		}
		#endregion
		#region Frameworks domain role RolePlayerGetter

		/// <summary>
		/// Gets the 'Frameworks' role instance related to a given 'Model' instance through the 'ModelHasFrameworks' relationship.
		/// </summary>
		/// <param name="element">Element to be used in retrieving the related 'Frameworks' instances.</param>
		/// <returns>A Frameworks instance.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework GetFrameworks(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model element)
		{
			// A single element rather than a collection, because the Model side allows exactly one
			// Framework. The as cast yields null for any other element.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, ViewModelDiagram.ModelHasFrameworks.ModelDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework;
		}
		#endregion
		#region Frameworks domain role RolePlayerSetter

		/// <summary>
		/// Sets the 'Frameworks' role instance related to a given 'Model' instance through the 'ModelHasFrameworks' relationship.
		/// </summary>
		/// <param name="element">'Model' instance, used in setting the 'Frameworks' instance.</param>
		/// <param name="newFrameworks">The new 'Frameworks' instance.</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void SetFrameworks(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework newFrameworks)
		{
			// Sets the Framework from the Model's side, which the one-to-one multiplicity makes
			// unambiguous.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, ViewModelDiagram.ModelHasFrameworks.ModelDomainRoleId, newFrameworks);
		}
		#endregion
		#region Link accessors

		/// <summary>
		/// Gets the 'ModelHasFrameworks' domain relationship where the give 'Model' instance is the source.
		/// </summary>
		/// <param name="modelInstance">Model instance used to determine the relationship instance.</param>
		/// <returns>'ModelHasFrameworks' instance where the 'Model' instance is the source.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks GetLinkToFrameworks(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model modelInstance)
		{
			System.Collections.Generic.IList<ViewModelDiagram.ModelHasFrameworks> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<ViewModelDiagram.ModelHasFrameworks>(modelInstance, ViewModelDiagram.ModelHasFrameworks.ModelDomainRoleId);
			// A Model has at most one link under this relationship, so the first is taken; null
			// when the Model has none.
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}

		/// <summary>
		/// Gets the 'ModelHasFrameworks' domain relationship where the give 'Frameworks' instance is the target.
		/// </summary>
		/// <param name="frameworksInstance">Frameworks instance used to determine the relationship instance.</param>
		/// <returns>'ModelHasFrameworks' instance where the 'Frameworks' instance is the target.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks GetLinkToModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework frameworksInstance)
		{
			System.Collections.Generic.IList<ViewModelDiagram.ModelHasFrameworks> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<ViewModelDiagram.ModelHasFrameworks>(frameworksInstance, ViewModelDiagram.ModelHasFrameworks.FrameworksDomainRoleId);
			// A Framework has at most one owning link, so the first is the only one; null before
			// it is embedded.
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}

		/// <summary>
		/// Gets the read only collection of 'ModelHasFrameworks' domain relationships for the two given 'Model' and 'Frameworks' elements .
		/// </summary>
		/// <param name="source">'Model' instance, used to restrict the set of related instances returned.</param>
		/// <param name="target">'Frameworks' instance, used to restrict the set of related instances returned.</param>
		/// <returns>ReadOnlyCollection of 'ModelHasFrameworks' relationships.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks> GetLinks(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework target)
		{
			System.Collections.Generic.List<ViewModelDiagram.ModelHasFrameworks> linkList = new System.Collections.Generic.List<ViewModelDiagram.ModelHasFrameworks>();
			System.Collections.Generic.IList<ViewModelDiagram.ModelHasFrameworks> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<ViewModelDiagram.ModelHasFrameworks>(source, ViewModelDiagram.ModelHasFrameworks.ModelDomainRoleId);
			foreach (ViewModelDiagram.ModelHasFrameworks link in links)
			{
				// target is dereferenced for each link and must not be null. When the Model has no
				// links it is never touched.
				if (target.Equals(link.Frameworks))
				{
					linkList.Add(link);
				}
			}
			// Empty, never null, when the target is not linked to this Model.
			return linkList.AsReadOnly();
		}

		/// <summary>
		/// Gets the 'ModelHasFrameworks' domain relationship for the two given 'Model' and 'Frameworks' elements .
		/// </summary>
		/// <param name="source">'Model' instance, used to restrict the set of related instances returned.</param>
		/// <param name="target">'Frameworks' instance, used to restrict the set of related instances returned.</param>
		/// <returns>'ModelHasFrameworks' relationship.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks GetLink(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework target)
		{
			System.Collections.Generic.IList<ViewModelDiagram.ModelHasFrameworks> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<ViewModelDiagram.ModelHasFrameworks>(source, ViewModelDiagram.ModelHasFrameworks.ModelDomainRoleId);
			foreach (ViewModelDiagram.ModelHasFrameworks link in links)
			{
				// Same rule for target as in GetLinks; the first match is returned.
				if (target.Equals(link.Frameworks))
				{
					return link;
				}
			}
			// Null when the Model is not linked to the given Framework.
			return null;
		}
		#endregion
	}
	#endregion
}
