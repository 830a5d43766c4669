/*
 * Defines two embedding relationships of a Microsoft DSL Tools domain model, one linking a
 * ViewModel to ViewModelCommand elements and one linking it to ViewModelNamespace elements. Both
 * link classes follow the same pattern. Constructors place the link in a store partition, with
 * role assignments that name the source and the target. Static Guid fields identify the
 * relationship and its two roles. Instance properties and static helpers read or change role
 * players through DomainRoleInfo, keyed by those role ids. The Find links helpers start from one
 * role player and walk its links to return the link objects themselves rather than the elements at
 * the far end.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ViewModelHasViewModelCommand domain relationship

	/// <summary>
	/// The ViewModelHasViewModelCommand domain relationship.
	/// </summary>
	[DomainObjectId("5966de08-f97d-42ea-bd15-044f141ba10e")]
	[DomainRelationship(IsEmbedding=true)]
	[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[DomainModelOwner(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	public class ViewModelHasViewModelCommand : ElementLink
	{
		#region Constructor

		/// <summary>
		/// ViewModelHasViewModelCommand domain relationship constructor.
		/// </summary>
		public ViewModelHasViewModelCommand(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand target)
			: base(source?.Partition,
					new RoleAssignment[] {
						new RoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand.ViewModelDomainRoleId, source),
						new RoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand.ViewModelCommandDomainRoleId, target) },
					null)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelCommand domain relationship constructor (used by partitioning).
		/// </summary>
		public ViewModelHasViewModelCommand(Store store, params RoleAssignment[] roleAssignments)
			: base(store?.DefaultPartitionForClass(ViewModelHasViewModelCommand.DomainClassId), roleAssignments, null)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelCommand domain relationship constructor (used by deserialization).
		/// </summary>
		public ViewModelHasViewModelCommand(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(store?.DefaultPartitionForClass(ViewModelHasViewModelCommand.DomainClassId), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelCommand domain relationship constructor (used by partitioning).
		/// </summary>
		public ViewModelHasViewModelCommand(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelCommand domain relationship constructor (used by deserialization).
		/// </summary>
		public ViewModelHasViewModelCommand(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region Domain roles

		/// <summary>
		/// ViewModelHasViewModelCommand domain relationship id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x5966de08, 0xf97d, 0x42ea, 0xbd, 0x15, 0x04, 0x4f, 0x14, 0x1b, 0xa1, 0x0e);

		/// <summary>
		/// The ViewModel domain role.
		/// </summary>
		public static readonly System.Guid ViewModelDomainRoleId = new System.Guid(0x39025bbb, 0x437e, 0x4478, 0x89, 0xd1, 0x8f, 0x32, 0x53, 0x94, 0xe9, 0xf1);
	
		/// <summary>
		/// ViewModel domain role getter.
		/// </summary>
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand/ViewModel.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand/ViewModel.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DomainObjectId("39025bbb-437e-4478-89d1-8f325394e9f1")]
		[DomainRole(DomainRoleOrder.Source, Multiplicity=Multiplicity.ZeroMany, PropagatesCopy=PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, PropertyName="ViewModelCommand", PropertyDisplayNameKey="Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand/ViewModel.PropertyDisplayName")]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel ViewModel
		{
			// DebuggerStepThrough makes the debugger step over this trivial accessor instead of
			// entering it, so stepping through model code lands in the caller's logic.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// GetRolePlayer returns whichever element fills the source role of this particular
				// link. The hard cast throws InvalidCastException if that element is not a
				// ViewModel, unlike the "as" cast used by the static GetViewModel helper.
				return (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel)DomainRoleInfo.GetRolePlayer(this, ViewModelDomainRoleId);
			}
			// The setter carries the same step-through attribute as the getter so that both
			// directions of the property behave alike in the debugger.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// SetRolePlayer re-points the source end of this existing link at value. The link
				// object stays the same; only the element it attaches to on the ViewModel side
				// changes.
				DomainRoleInfo.SetRolePlayer(this, ViewModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// ViewModel domain role getter.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel GetViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand element)
		{
			// The lookup is keyed by the role the given element plays, which here is the command's
			// own ViewModelCommand role, not ViewModelDomainRoleId. The library then returns the
			// element on the opposite end of that element's link. The "as" cast turns a
			// non-ViewModel result into null instead of throwing.
			return DomainRoleInfo.GetLinkedElement(element, ViewModelCommandDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel;
		}
	
		/// <summary>
		/// ViewModel domain role setter.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel newViewModel)
		{
			// Like GetViewModel, this is keyed by the command's own role. The ViewModelCommand
			// role is declared with Multiplicity.One, so the command has a single owning ViewModel
			// that this call sets to newViewModel.
			DomainRoleInfo.SetLinkedElement(element, ViewModelCommandDomainRoleId, newViewModel);
		}

		/// <summary>
		/// The ViewModelCommand domain role.
		/// </summary>
		public static readonly System.Guid ViewModelCommandDomainRoleId = new System.Guid(0x91825e6c, 0x0906, 0x4de4, 0x98, 0x70, 0x67, 0xb7, 0x63, 0x1e, 0x0d, 0x8e);
	
		/// <summary>
		/// ViewModelCommand domain role getter.
		/// </summary>
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand/ViewModelCommand.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand/ViewModelCommand.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DomainObjectId("91825e6c-0906-4de4-9870-67b7631e0d8e")]
		[DomainRole(DomainRoleOrder.Target, Multiplicity=Multiplicity.One, PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, PropertyName="ViewModel", PropertyDisplayNameKey="Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand/ViewModelCommand.PropertyDisplayName", PropagatesDelete=true)]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand ViewModelCommand
		{
			// Same step-through treatment as the ViewModel accessors above.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the target end of this link. The hard cast throws if the role player is
				// not a ViewModelCommand.
				return (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand)DomainRoleInfo.GetRolePlayer(this, ViewModelCommandDomainRoleId);
			}
			// Applies the step-through attribute to the setter as well.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-points the target end of this link at value, leaving the source ViewModel
				// unchanged.
				DomainRoleInfo.SetRolePlayer(this, ViewModelCommandDomainRoleId, value);
			}
		}

		/// <summary>
		/// ViewModelCommand domain role getter.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand> GetViewModelCommand(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel element)
		{
			// The role id is the ViewModel's own role, so the result holds the elements on the
			// command side of every link from element. The two generic arguments give the
			// collection type to build and its element type.
			return ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<ViewModelCommand>, ViewModelCommand>(element, ViewModelDomainRoleId);
		}
	
		#endregion
	
		#region Find links

		/// <summary>
		/// Returns links to ViewModelCommand.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand> GetLinksToViewModelCommand(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel viewModelInstance)
		{
			// Unlike GetViewModelCommand, this returns the link objects rather than the commands,
			// keyed again by the ViewModel's role. The order is whatever GetElementLinks yields.
			return DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand>(viewModelInstance, ViewModelDomainRoleId);
		}

		/// <summary>
		/// Returns single link to ViewModel.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand GetLinkToViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand viewModelCommandInstance)
		{
			// This gathers every link in which viewModelCommandInstance plays the target role. The
			// role's Multiplicity.One means at most one link is expected here.
			IList<ViewModelHasViewModelCommand> links = DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand>(viewModelCommandInstance, ViewModelCommandDomainRoleId);
			// A command with no owning link yet, such as one not embedded in any ViewModel, yields
			// an empty list and therefore null here, not an exception.
			if (links.Count == 0) return null;
			// Only the first link is returned. Any further entries in links are ignored.
			return links[0];
		}

		/// <summary>
		/// Returns links to ViewModelCommand.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand> GetLinks(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand target)
		{
			// Matches are collected into a fresh list, so the caller receives a snapshot that does
			// not change if links are added or removed later.
			List<ViewModelHasViewModelCommand> elements = new List<ViewModelHasViewModelCommand>();
			// Only links from source are scanned, so the cost grows with the number of commands
			// that source holds, not with the size of the model.
			IList<ViewModelHasViewModelCommand> links = DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand>(source, ViewModelDomainRoleId);
			// For example, if source has three links whose targets are A, B and A, then calling
			// GetLinks(source, A) yields the first and third links, in the order they appear in
			// links.
			foreach(ViewModelHasViewModelCommand e in links)
			{
				// Equals is called on target, so target must be non-null whenever source has at
				// least one link. If source has no links, the loop never runs and a null target
				// goes unnoticed.
				if (target.Equals(e.ViewModelCommand))
				{
					// Every match is kept, not just the first; GetLink below is the variant that
					// stops early.
					elements.Add(e);
				}
			}

			// AsReadOnly wraps the list so that callers cannot add or remove entries through the
			// returned collection. An empty result comes back as an empty collection, never null.
			return elements.AsReadOnly();
		}

		/// <summary>
		/// Returns single link to ViewModelCommand.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand GetLink(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand target)
		{
			// Same scan as GetLinks, but it returns as soon as a match is found. With targets A, B
			// and A, GetLink(source, A) yields only the first link.
			IList<ViewModelHasViewModelCommand> links = DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand>(source, ViewModelDomainRoleId);
			// Links are visited in the order GetElementLinks returns them, which decides which
			// link wins when more than one matches.
			foreach(ViewModelHasViewModelCommand e in links)
			{
				// As in GetLinks, target must be non-null whenever source has links, since Equals
				// is invoked on it.
				if (target.Equals(e.ViewModelCommand))
				{
					// Returns the first matching link and skips the rest of the scan.
					return e;
				}
			}

			// Null means source has no link to target, which includes the case where source has no
			// links at all.
			return null;
		}
		#endregion
	}
	#endregion

	#region ViewModelHasViewModelNamespace domain relationship

	/// <summary>
	/// The ViewModelHasViewModelNamespace domain relationship.
	/// </summary>
	[DomainObjectId("22e31cc2-6012-4ef8-abb7-1b167a59c69b")]
	[DomainRelationship(IsEmbedding=true)]
	[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[DomainModelOwner(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	public class ViewModelHasViewModelNamespace : ElementLink
	{
		#region Constructor

		/// <summary>
		/// ViewModelHasViewModelNamespace domain relationship constructor.
		/// </summary>
		public ViewModelHasViewModelNamespace(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace target)
			: base(source?.Partition,
					new RoleAssignment[] {
						new RoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace.ViewModelDomainRoleId, source),
						new RoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace.ViewModelNamespaceDomainRoleId, target) },
					null)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelNamespace domain relationship constructor (used by partitioning).
		/// </summary>
		public ViewModelHasViewModelNamespace(Store store, params RoleAssignment[] roleAssignments)
			: base(store?.DefaultPartitionForClass(ViewModelHasViewModelNamespace.DomainClassId), roleAssignments, null)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelNamespace domain relationship constructor (used by deserialization).
		/// </summary>
		public ViewModelHasViewModelNamespace(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(store?.DefaultPartitionForClass(ViewModelHasViewModelNamespace.DomainClassId), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelNamespace domain relationship constructor (used by partitioning).
		/// </summary>
		public ViewModelHasViewModelNamespace(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// ViewModelHasViewModelNamespace domain relationship constructor (used by deserialization).
		/// </summary>
		public ViewModelHasViewModelNamespace(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region Domain roles

		/// <summary>
		/// ViewModelHasViewModelNamespace domain relationship id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x22e31cc2, 0x6012, 0x4ef8, 0xab, 0xb7, 0x1b, 0x16, 0x7a, 0x59, 0xc6, 0x9b);

		/// <summary>
		/// The ViewModel domain role.
		/// </summary>
		public static readonly System.Guid ViewModelDomainRoleId = new System.Guid(0x81ff3888, 0x650e, 0x4b8a, 0x89, 0x49, 0x37, 0x31, 0x7b, 0xb1, 0x45, 0x3a);
	
		/// <summary>
		/// ViewModel domain role getter.
		/// </summary>
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace/ViewModel.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace/ViewModel.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DomainObjectId("81ff3888-650e-4b8a-8949-37317bb1453a")]
		[DomainRole(DomainRoleOrder.Source, Multiplicity=Multiplicity.ZeroMany, PropagatesCopy=PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, PropertyName="ViewModelNamespace", PropertyDisplayNameKey="Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace/ViewModel.PropertyDisplayName")]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel ViewModel
		{
			// Debugger step-through, matching the accessors of the command relationship.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the source end of this namespace link. The hard cast throws if that
				// element is not a ViewModel.
				return (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel)DomainRoleInfo.GetRolePlayer(this, ViewModelDomainRoleId);
			}
			// Step-through on the setter as well.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-points this link's source end at value. The namespace on the target end stays
				// attached to the same link.
				DomainRoleInfo.SetRolePlayer(this, ViewModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// ViewModel domain role getter.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel GetViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace element)
		{
			// This is keyed by the namespace element's own role, ViewModelNamespaceDomainRoleId,
			// and so returns the ViewModel on the far side. The "as" cast yields null for a
			// missing or non-ViewModel result.
			return DomainRoleInfo.GetLinkedElement(element, ViewModelNamespaceDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel;
		}
	
		/// <summary>
		/// ViewModel domain role setter.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel newViewModel)
		{
			// Keyed by the namespace's own role. The Multiplicity.One on that role means this call
			// sets the single owning ViewModel of element.
			DomainRoleInfo.SetLinkedElement(element, ViewModelNamespaceDomainRoleId, newViewModel);
		}

		/// <summary>
		/// The ViewModelNamespace domain role.
		/// </summary>
		public static readonly System.Guid ViewModelNamespaceDomainRoleId = new System.Guid(0x2a1d36ea, 0x5405, 0x4fbe, 0xb0, 0x28, 0xc9, 0x44, 0x5f, 0x75, 0x1d, 0x77);
	
		/// <summary>
		/// ViewModelNamespace domain role getter.
		/// </summary>
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace/ViewModelNamespace.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace/ViewModelNamespace.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DomainObjectId("2a1d36ea-5405-4fbe-b028-c9445f751d77")]
		[DomainRole(DomainRoleOrder.Target, Multiplicity=Multiplicity.One, PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, PropertyName="ViewModel", PropertyDisplayNameKey="Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace/ViewModelNamespace.PropertyDisplayName", PropagatesDelete=true)]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace ViewModelNamespace
		{
			// Step-through for the target-role accessor.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the target end of this link. The cast throws InvalidCastException for a
				// role player that is not a ViewModelNamespace.
				return (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace)DomainRoleInfo.GetRolePlayer(this, ViewModelNamespaceDomainRoleId);
			}
			// Step-through on the setter.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves the target end of this link to value, keeping the same source ViewModel.
				DomainRoleInfo.SetRolePlayer(this, ViewModelNamespaceDomainRoleId, value);
			}
		}

		/// <summary>
		/// ViewModelNamespace domain role getter.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace> GetViewModelNamespace(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel element)
		{
			// Keyed by the ViewModel's role, this returns the namespace elements at the far ends
			// of element's links. The source role is ZeroMany, so the collection may be empty.
			return ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<ViewModelNamespace>, ViewModelNamespace>(element, ViewModelDomainRoleId);
		}
	
		#endregion
	
		#region Find links

		/// <summary>
		/// Returns links to ViewModelNamespace.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace> GetLinksToViewModelNamespace(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel viewModelInstance)
		{
			// Returns the links themselves, not the namespaces, for every link in which
			// viewModelInstance plays the source role.
			return DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace>(viewModelInstance, ViewModelDomainRoleId);
		}

		/// <summary>
		/// Returns single link to ViewModel.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace GetLinkToViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace viewModelNamespaceInstance)
		{
			// This collects links where the namespace plays the target role, of which
			// Multiplicity.One allows at most one.
			IList<ViewModelHasViewModelNamespace> links = DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace>(viewModelNamespaceInstance, ViewModelNamespaceDomainRoleId);
			// A namespace that no ViewModel embeds yields null rather than an exception.
			if (links.Count == 0) return null;
			// Takes the first link only; any others in the list are not examined.
			return links[0];
		}

		/// <summary>
		/// Returns links to ViewModelNamespace.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace> GetLinks(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace target)
		{
			// A new list is built per call, so the returned result does not track later changes to
			// the model.
			List<ViewModelHasViewModelNamespace> elements = new List<ViewModelHasViewModelNamespace>();
			// Only the links leaving source are examined. Links from other ViewModels to the same
			// namespace are never considered.
			IList<ViewModelHasViewModelNamespace> links = DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace>(source, ViewModelDomainRoleId);
			// With links to namespaces N, M and N, calling GetLinks(source, N) returns the first
			// and third links, in that order.
			foreach(ViewModelHasViewModelNamespace e in links)
			{
				// target.Equals is evaluated on each link, so target must be non-null whenever
				// source has links.
				if (target.Equals(e.ViewModelNamespace))
				{
					// All matching links are added; nothing here stops after the first.
					elements.Add(e);
				}
			}

			// The result is read-only to the caller and is empty, not null, when nothing matches.
			return elements.AsReadOnly();
		}

		/// <summary>
		/// Returns single link to ViewModelNamespace.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace GetLink(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace target)
		{
			// Same scan as GetLinks, but it returns early. For targets N, M and N, only the first
			// link is returned.
			IList<ViewModelHasViewModelNamespace> links = DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace>(source, ViewModelDomainRoleId);
			// Iteration order follows GetElementLinks and decides which link is returned when
			// several match.
			foreach(ViewModelHasViewModelNamespace e in links)
			{
				// Requires a non-null target once source has any link, because Equals is called on
				// target.
				if (target.Equals(e.ViewModelNamespace))
				{
					// The first match ends the search immediately.
					return e;
				}
			}

			// Reached when no link from source points at target, including when source has no
			// links.
			return null;
		}
		#endregion
	}
	#endregion
}
