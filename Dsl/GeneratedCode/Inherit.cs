#pragma warning disable 1591

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ViewModelDiagramDomainModel domain model

	#region Relationships

	#region Inherit

	/// <summary>
	/// There are no comments for Inherit in the schema.
	/// </summary>
	[global::System.Diagnostics.DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("cd926cfe-287b-408e-b6ac-260108e9d1f0")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	public class Inherit : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Initializes a new <see cref="Inherit"/> instance.
		/// </summary>
		/// <param name="source">The <see cref="global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel"/> that plays the role of the source role.</param>
		/// <param name="target">The <see cref="global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel"/> that plays the role of the target role.</param>
		public Inherit(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel target)
				: base(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritSourceViewModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritTargetViewModelDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Initializes a new <c>Inherit</c> instance.
		/// </summary>
		/// <param name="store">The <see cref="global::Microsoft.VisualStudio.Modeling.Store"/> in which the element is to be created.</param>
		/// <param name="roleAssignments">A list of relationship role names and role players.
		/// The list has the form (rolename, player), (rolename, player)..., where
		/// rolename is one of the following:
		/// "InheritSourceViewModel"	- "InheritTargetViewModel"
		/// "InheritTargetViewModel"	- "InheritSourceViewModel"
		/// and player is an instance of the class that plays that role in the relationship.
		/// </param>
		public Inherit(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
				: this(store, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new <c>Inherit</c> instance.
		/// </summary>
		/// <param name="store">The <see cref="global::Microsoft.VisualStudio.Modeling.Store"/> in which the element is to be created.</param>
		/// <param name="roleAssignments">A list of relationship role names and role players.
		/// The list has the form (rolename, player), (rolename, player)..., where
		/// rolename is one of the following:
		/// "InheritSourceViewModel"	- "InheritTargetViewModel"
		/// "InheritTargetViewModel"	- "InheritSourceViewModel"
		/// and player is an instance of the class that plays that role in the relationship.
		/// </param>
		/// <param name="propertyAssignments">A list of domain property Id and value pairs.</param>
		public Inherit(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
				: base(store != null ? store.DefaultPartitionForClass(Inherit.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new <c>Inherit</c> instance.
		/// </summary>
		/// <param name="partition">The <see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> where the new element is to be created.</param>
		/// <param name="roleAssignments">A list of relationship role names and role players.
		/// The list has the form (rolename, player), (rolename, player)..., where
		/// rolename is one of the following:
		/// "InheritSourceViewModel"	- "InheritTargetViewModel"
		/// "InheritTargetViewModel"	- "InheritSourceViewModel"
		/// and player is an instance of the class that plays that role in the relationship.
		/// </param>
		public Inherit(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
				: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new <c>Inherit</c> instance.
		/// </summary>
		/// <param name="partition">The <see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> where the new element is to be created.</param>
		/// <param name="roleAssignments">A list of relationship role names and role players.
		/// The list has the form (rolename, player), (rolename, player)..., where
		/// rolename is one of the following:
		/// "InheritSourceViewModel"	- "InheritTargetViewModel"
		/// "InheritTargetViewModel"	- "InheritSourceViewModel"
		/// and player is an instance of the class that plays that role in the relationship.
		/// </param>
		/// <param name="propertyAssignments">A list of domain property Id and value pairs.</param>
		public Inherit(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
				: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Domain Class Id for Inherit.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = global::System.Guid.Parse("cd926cfe-287b-408e-b6ac-260108e9d1f0");

		#endregion

		#region Role InheritSourceViewModel

		/// <summary>
		/// There are no comments for InheritSourceViewModel in the schema.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("1377e536-f9a3-49ec-b511-7acb5bb29897")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit/InheritSourceViewModel.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit/InheritSourceViewModel.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "InheritTargetViewModel", PropertyDisplayNameKey = "Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit/InheritSourceViewModel.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel InheritSourceViewModel
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The role player is cast directly rather than with as, so a player of another
				// type would throw InvalidCastException here.
				return (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritSourceViewModelDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Moves the source end of this existing link to value; the link object itself is
				// kept.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritSourceViewModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the InheritSourceViewModel for which the specified ViewModel is the InheritTargetViewModel.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel GetInheritSourceViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel element)
		{
			// The element plays the target role here, so the lookup is keyed on the target role id
			// and returns the player at the opposite end. The target role is ZeroOne, so there is
			// at most one source, and the as cast yields null when no link exists.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritTargetViewModelDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel;
		}

		/// <summary>
		/// Sets the InheritSourceViewModel for which the specified ViewModel is the InheritTargetViewModel.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static void SetInheritSourceViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel newInheritSourceViewModel)
		{
			// Keyed on the target role for the same reason as GetInheritSourceViewModel. A target
			// has at most one source, so this sets the far end of that single link.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritTargetViewModelDomainRoleId, newInheritSourceViewModel);
		}

		/// <summary>
		/// DomainRole Id for the InheritSourceViewModel role in the Inherit relationship.
		/// </summary>
		public static readonly global::System.Guid InheritSourceViewModelDomainRoleId = global::System.Guid.Parse("1377e536-f9a3-49ec-b511-7acb5bb29897");

		#endregion

		#region Role InheritTargetViewModel

		/// <summary>
		/// There are no comments for InheritTargetViewModel in the schema.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("294daaf1-2887-4736-8ec0-167de61081ab")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit/InheritTargetViewModel.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit/InheritTargetViewModel.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.Browsable(false)]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "InheritSourceViewModel", PropertyDisplayNameKey = "Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit/InheritTargetViewModel.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel InheritTargetViewModel
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Cast directly, as in the InheritSourceViewModel getter.
				return (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritTargetViewModelDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Moves the target end of this existing link to value; the link object itself is
				// kept.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritTargetViewModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the InheritTargetViewModel elements for which the specified ViewModel is the InheritSourceViewModel.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel> GetInheritTargetViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel element)
		{
			// Keyed on the source role because here the element is the source; the collection
			// holds the targets at the other end. The source role is ZeroMany, so the collection
			// may be empty or hold many view models.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>(element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritSourceViewModelDomainRoleId);
		}

		/// <summary>
		/// DomainRole Id for the InheritTargetViewModel role in the Inherit relationship.
		/// </summary>
		public static readonly global::System.Guid InheritTargetViewModelDomainRoleId = global::System.Guid.Parse("294daaf1-2887-4736-8ec0-167de61081ab");

		#endregion

		#region Property Name

		/// <summary>
		/// There are no comments for Name in the schema.
		/// </summary>
		[global::System.ComponentModel.ReadOnly(true)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit/Name.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.ElementNameAttribute()]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("caf25ac5-a4a4-4dc7-83b4-1e67d23b46d5")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit/Name.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.Browsable(false)]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Reads the backing field without any events. The field starts as String.Empty,
				// and only NamePropertyHandler.SetValue writes it.
				return this.namePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Writes go through the handler so that a change is compared and announced. The
				// getter reads the field directly and raises nothing.
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Storage for Name.
		/// </summary>
		private string namePropertyStorage = global::System.String.Empty;

		/// <summary>
		/// DomainProperty Id for Name.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = global::System.Guid.Parse("caf25ac5-a4a4-4dc7-83b4-1e67d23b46d5");

		#region NamePropertyHandler

		/// <summary>
		/// Provides storage, eventing and Undo/Redo support for the Name property.
		/// </summary>
		internal sealed class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit, string>
		{
			/// <summary>
			/// The constructor is private, so Instance below stays the only handler for Name.
			/// </summary>
			private NamePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Gets the singleton instance of this property handler.
			/// </summary>
			public static readonly global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.NamePropertyHandler Instance = new global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.NamePropertyHandler();

			/// <summary>
			/// Gets the DomainPropertyId for the Name property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough()]
				get
				{
					// Ties this handler to the Name property id declared on Inherit.
					return global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.NameDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value of the Name property.
			/// </summary>
			public sealed override string GetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit element)
			{
				// A null element is rejected before its field is read.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Sets the value of the Name property. 
			/// </summary>
			public sealed override void SetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit element, string newValue)
			{
				// A null element is rejected before GetValue or any change notification runs.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// String inequality compares by value, so assigning an equal string raises neither
				// ValueChanging nor ValueChanged.
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					// ValueChanging fires before the field is written and ValueChanged fires after
					// it. Handlers of the first still read the old value, and handlers of the
					// second read the new one.
					this.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#endregion

		#endregion

		#region Helper methods

		/// <summary>
		/// Gets all Inherit links in which the instance plays the InheritSourceViewModel role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit> GetLinksToInheritTargetViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel inheritSourceViewModelInstance)
		{
			// The source role is ZeroMany, so this may return any number of links, including none.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit>(inheritSourceViewModelInstance, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritSourceViewModelDomainRoleId);
		}

		/// <summary>
		/// Gets the Inherit link in which the instance plays the InheritTargetViewModel role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit GetLinkToInheritSourceViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel inheritTargetViewModelInstance)
		{
			// The target role's ZeroOne multiplicity allows at most one such link, so only the
			// first entry is ever read.
			global::System.Collections.Generic.IList<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit>(inheritTargetViewModelInstance, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritTargetViewModelDomainRoleId);
			// A view model with no incoming link has no source; null is returned instead of
			// indexing an empty list.
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}

		/// <summary>
		/// Gets every Inherit link that runs from source to target.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit> GetLinks(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel target)
		{
			// Links leaving source are filtered by their target. Nothing here stops several links
			// from joining the same pair, so every match is kept. When nothing matches, the result
			// is an empty read-only list, not null.
			global::System.Collections.Generic.List<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit> links = new global::System.Collections.Generic.List<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit>();
			global::System.Collections.Generic.IList<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit>(source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritSourceViewModelDomainRoleId);
			foreach (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit link in elementLinks)
			{
				// target must not be null, since Equals is called on it. A link whose target end
				// is null never matches.
				if (target.Equals(link.InheritTargetViewModel))
				{
					links.Add(link);
				}
			}
			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets the first Inherit link from source to target, or null when there is none. As in
		/// GetLinks, target must not be null.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit GetLink(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel target)
		{
			global::System.Collections.Generic.IList<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit>(source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.InheritSourceViewModelDomainRoleId);
			foreach (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit link in elementLinks)
			{
				if (target.Equals(link.InheritTargetViewModel))
				{
					return link;
				}
			}
			return null;
		}

		#endregion
	}

	#endregion

	#endregion

	#endregion
}
