using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	/// <summary>
	/// ElementLink ViewModelHasViewModelProperty.
	/// </summary>
	[DomainModelOwner(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	[DomainObjectId("d9cac2b0-000c-44e6-845a-1dc576ae66ac")]
	[DisplayNameResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DomainRelationship(IsEmbedding=true)]
	[global::System.CLSCompliant(true)]
	public class ViewModelHasViewModelProperty : ElementLink
	{
		#region Constructor

		/// <summary>
		/// ViewModelHasViewModelProperty Constructor.
		/// </summary>
		/// <param name="source">Instance of ViewModel.</param>
		/// <param name="target">Instance of ViewModelProperty.</param>
		public ViewModelHasViewModelProperty(ViewModel source, ViewModelProperty target)
			: base((source != null ? source.Partition : null), new RoleAssignment[]{
				new RoleAssignment(ViewModelDomainRoleId, source),
				new RoleAssignment(ViewModelPropertyDomainRoleId, target)}, null)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelProperty Constructor.
		/// </summary>
		/// <param name="store">Store containing the default partition to create element in.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ViewModelHasViewModelProperty(Store store, params RoleAssignment[] roleAssignments)
			: base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelProperty Constructor.
		/// </summary>
		/// <param name="store">Store to create element in.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id assignments.</param>
		public ViewModelHasViewModelProperty(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// ViewModelHasViewModelProperty Constructor.
		/// </summary>
		/// <param name="partition">Partition to create element in.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ViewModelHasViewModelProperty(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// ViewModelHasViewModelProperty Constructor.
		/// </summary>
		/// <param name="partition">Partition to create element in.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id assignments.</param>
		public ViewModelHasViewModelProperty(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region Role accessors

		/// <summary>
		/// Gets or sets the ViewModel playing the ViewModel role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName = "ViewModelProperty", PropertyDisplayNameKey = "Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty/ViewModel.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, Multiplicity = Multiplicity.ZeroMany)]
		[DisplayNameResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty/ViewModel.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty/ViewModel.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DomainObjectId("498d453d-305c-4999-ac6a-eed9efa25270")]
		public virtual ViewModel ViewModel
		{
			// DebuggerStepThrough keeps the debugger from stepping into these generated role
			// accessors.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a direct cast, so a role player of another type throws
				// InvalidCastException. GetViewModel below uses as and returns null instead.
				return (ViewModel)DomainRoleInfo.GetRolePlayer(this, ViewModelDomainRoleId);
			}
			
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning a role player is a store change and must happen inside an open Store
				// transaction.
				DomainRoleInfo.SetRolePlayer(this, ViewModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// Provides by-value access to the role, when used in the context of a ViewModelProperty.
		/// </summary>
		/// <param name="element">ViewModelProperty instance.</param>
		/// <returns>ViewModel instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ViewModel GetViewModel(ViewModelProperty element)
		{
			// Null when the property is not embedded in any ViewModel.
			return DomainRoleInfo.GetLinkedElement(element, ViewModelPropertyDomainRoleId) as ViewModel;
		}

		/// <summary>
		/// Sets the ViewModel linked to the given ViewModelProperty.
		/// </summary>
		/// <param name="element">ViewModelProperty Instance.</param>
		/// <param name="newViewModel">ViewModel instance.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetViewModel(ViewModelProperty element, ViewModel newViewModel)
		{
			// Needs an open transaction, as any store change does.
			DomainRoleInfo.SetLinkedElement(element, ViewModelPropertyDomainRoleId, newViewModel);
		}

		/// <summary>
		/// Gets or sets the ViewModelProperty playing the ViewModelProperty role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName = "ViewModel", PropertyDisplayNameKey = "Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty/ViewModelProperty.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Multiplicity.ZeroOne)]
		[DisplayNameResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty/ViewModelProperty.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty/ViewModelProperty.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DomainObjectId("89001853-2f6e-4497-96d2-ad71c5dd3efb")]
		public virtual ViewModelProperty ViewModelProperty
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a direct cast, like the ViewModel getter.
				return (ViewModelProperty)DomainRoleInfo.GetRolePlayer(this, ViewModelPropertyDomainRoleId);
			}
			
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Needs an open transaction. The new property should not already belong to another
				// ViewModel, because its role is ZeroOne.
				DomainRoleInfo.SetRolePlayer(this, ViewModelPropertyDomainRoleId, value);
			}
		}

		/// <summary>
		/// Provides by-value access to the role, when used in the context of a ViewModel.
		/// </summary>
		/// <param name="element">ViewModel instance.</param>
		/// <returns>Collection of ViewModelProperty instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<ViewModelProperty> GetViewModelProperty(ViewModel element)
		{
			// This returns a live collection even though the method name is singular. Adding or
			// removing items creates or deletes ViewModelHasViewModelProperty links, so edits need
			// a transaction. The ViewModelProperty role propagates delete, so removing a link
			// deletes the property too. Copying a ViewModel copies these links and their
			// properties.
			return ModelElement.GetRoleCollection<LinkedElementCollection<ViewModelProperty>, ViewModelProperty>(element, ViewModelDomainRoleId);
		}
		#endregion

		#region Link accessors

		/// <summary>
		/// Gets all links from the given ViewModel to its ViewModelProperty elements.
		/// </summary>
		/// <param name="viewModelInstance">ViewModel instance.</param>
		/// <returns>Collection of ViewModelHasViewModelProperty links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<ViewModelHasViewModelProperty> GetLinksToViewModelProperty(ViewModel viewModelInstance)
		{
			return DomainRoleInfo.GetElementLinks<ViewModelHasViewModelProperty>(viewModelInstance, ViewModelDomainRoleId);
		}

		/// <summary>
		/// Gets the link from the given ViewModelProperty to its ViewModel.
		/// </summary>
		/// <param name="viewModelPropertyInstance">ViewModelProperty instance.</param>
		/// <returns>ViewModelHasViewModelProperty link, or null if there is none.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ViewModelHasViewModelProperty GetLinkToViewModel(ViewModelProperty viewModelPropertyInstance)
		{
			// The ViewModelProperty role is ZeroOne, so a property is expected to belong to at
			// most one ViewModel, and only the first link is taken.
			IList<ViewModelHasViewModelProperty> links = DomainRoleInfo.GetElementLinks<ViewModelHasViewModelProperty>(viewModelPropertyInstance, ViewModelPropertyDomainRoleId);
			// A property not embedded in any ViewModel yields an empty list, and the method
			// returns null instead of indexing into it.
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}

		/// <summary>
		/// Gets all links between the given ViewModel and ViewModelProperty.
		/// </summary>
		/// <param name="source">ViewModel instance.</param>
		/// <param name="target">ViewModelProperty instance.</param>
		/// <returns>Collection of ViewModelHasViewModelProperty links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<ViewModelHasViewModelProperty> GetLinks(ViewModel source, ViewModelProperty target)
		{
			// This is a local list, so the read-only view returned below is a snapshot. Later link
			// changes do not show up in it.
			List<ViewModelHasViewModelProperty> result = new List<ViewModelHasViewModelProperty>();
			IList<ViewModelHasViewModelProperty> links = DomainRoleInfo.GetElementLinks<ViewModelHasViewModelProperty>(source, ViewModelDomainRoleId);
			foreach (ViewModelHasViewModelProperty link in links)
			{
				// target must not be null, since Equals is called on it. Each link's
				// ViewModelProperty is read through the role getter, one store lookup per link.
				if (target.Equals(link.ViewModelProperty))
				{
					result.Add(link);
				}
			}
			// Because of the ZeroOne child end, this normally contains zero or one link.
			return result.AsReadOnly();
		}

		/// <summary>
		/// Gets the first link between the given ViewModel and ViewModelProperty.
		/// </summary>
		/// <param name="source">ViewModel instance.</param>
		/// <param name="target">ViewModelProperty instance.</param>
		/// <returns>ViewModelHasViewModelProperty link, or null if there is none.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ViewModelHasViewModelProperty GetLink(ViewModel source, ViewModelProperty target)
		{
			IList<ViewModelHasViewModelProperty> links = DomainRoleInfo.GetElementLinks<ViewModelHasViewModelProperty>(source, ViewModelDomainRoleId);
			foreach (ViewModelHasViewModelProperty link in links)
			{
				// The same non-null rule for target as in GetLinks applies. The loop stops at the
				// first matching link.
				if (target.Equals(link.ViewModelProperty))
				{
					return link;
				}
			}
			// Returned when none of the source's links point at target, including when the
			// ViewModel has no properties.
			return null;
		}
		#endregion

		/// <summary>
		/// Must stay equal to the DomainObjectId on this class. The Store-based constructors look
		/// up the default partition with it, so the attribute and this field change together.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xd9cac2b0, 0xc, 0x44e6, 0x84, 0x5a, 0x1d, 0xc5, 0x76, 0xae, 0x66, 0xac);
		/// <summary>
		/// Same value as the DomainObjectId on the ViewModel role property. It identifies the
		/// parent end in every role and link lookup here.
		/// </summary>
		public static readonly Guid ViewModelDomainRoleId = new Guid(0x498d453d, 0x305c, 0x4999, 0xac, 0x6a, 0xee, 0xd9, 0xef, 0xa2, 0x52, 0x70);
		/// <summary>
		/// Same value as the DomainObjectId on the ViewModelProperty role property. It identifies
		/// the child end in every role and link lookup here.
		/// </summary>
		public static readonly Guid ViewModelPropertyDomainRoleId = new Guid(0x89001853, 0x2f6e, 0x4497, 0x96, 0xd2, 0xad, 0x71, 0xc5, 0xdd, 0x3e, 0xfb);
	}
}
