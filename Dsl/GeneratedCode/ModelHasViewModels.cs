using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	/// <summary>
	/// ElementLink ModelHasViewModels.
	/// </summary>
	[DomainModelOwner(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	[DomainObjectId("2055ee35-0dd9-431e-971b-68dc8c4ac72e")]
	[DomainRelationship(IsEmbedding=true)]
	[DisplayNameResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class ModelHasViewModels : ElementLink
	{
		#region Constructor

		/// <summary>
		/// ModelHasViewModels Constructor.
		/// </summary>
		/// <param name="source">Instance of Model.</param>
		/// <param name="target">Instance of ViewModel.</param>
		public ModelHasViewModels(Model source, ViewModel target)
			: base((source != null ? source.Partition : null), new RoleAssignment[]{
				new RoleAssignment(ModelDomainRoleId, source),
				new RoleAssignment(ViewModelsDomainRoleId, target)}, null)
		{
		}

		/// <summary>
		/// ModelHasViewModels Constructor.
		/// </summary>
		/// <param name="store">Store containing the default partition to create element in.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ModelHasViewModels(Store store, params RoleAssignment[] roleAssignments)
			: base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// ModelHasViewModels Constructor.
		/// </summary>
		/// <param name="store">Store to create element in.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id assignments.</param>
		public ModelHasViewModels(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// ModelHasViewModels Constructor.
		/// </summary>
		/// <param name="partition">Partition to create element in.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ModelHasViewModels(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// ModelHasViewModels Constructor.
		/// </summary>
		/// <param name="partition">Partition to create element in.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id assignments.</param>
		public ModelHasViewModels(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region Role accessors

		/// <summary>
		/// Gets or sets the Model playing the Model role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName = "ViewModels", PropertyDisplayNameKey = "Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels/Model.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, Multiplicity = Multiplicity.ZeroMany)]
		[DisplayNameResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels/Model.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels/Model.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DomainObjectId("d4878b5d-37ea-4871-9edd-605991ab9b7a")]
		public virtual Model Model
		{
			// DebuggerStepThrough makes the debugger step over these role accessors instead of
			// into them.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a direct cast, so a role player of another type throws
				// InvalidCastException. GetModel uses as and yields null instead.
				return (Model)DomainRoleInfo.GetRolePlayer(this, ModelDomainRoleId);
			}
			
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Changing a role player modifies the store, so it must run inside an open Store
				// transaction.
				DomainRoleInfo.SetRolePlayer(this, ModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// Provides by-value access to the role, when used in the context of a ViewModel.
		/// </summary>
		/// <param name="element">ViewModel instance.</param>
		/// <returns>Model instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Model GetModel(ViewModel element)
		{
			// Null when the ViewModel has no embedding Model.
			return DomainRoleInfo.GetLinkedElement(element, ViewModelsDomainRoleId) as Model;
		}

		/// <summary>
		/// Sets the Model linked to the given ViewModel.
		/// </summary>
		/// <param name="element">ViewModel Instance.</param>
		/// <param name="newModel">Model instance.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetModel(ViewModel element, Model newModel)
		{
			// Like the setter, this changes the store and needs an open transaction.
			DomainRoleInfo.SetLinkedElement(element, ViewModelsDomainRoleId, newModel);
		}

		/// <summary>
		/// Gets or sets the ViewModel playing the ViewModels role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Model", PropertyDisplayNameKey = "Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels/ViewModels.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Multiplicity.ZeroOne)]
		[DisplayNameResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels/ViewModels.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels/ViewModels.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DomainObjectId("da9fc48b-8a3c-4860-9b7b-3424d08b779d")]
		public virtual ViewModel ViewModels
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a direct cast, like the Model getter.
				return (ViewModel)DomainRoleInfo.GetRolePlayer(this, ViewModelsDomainRoleId);
			}
			
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Needs an open transaction. The ViewModels role is ZeroOne, so the new ViewModel
				// should not already be embedded under another Model.
				DomainRoleInfo.SetRolePlayer(this, ViewModelsDomainRoleId, value);
			}
		}

		/// <summary>
		/// Provides by-value access to the role, when used in the context of a Model.
		/// </summary>
		/// <param name="element">Model instance.</param>
		/// <returns>Collection of ViewModel instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<ViewModel> GetViewModels(Model element)
		{
			// The collection is live: adding or removing items creates or deletes
			// ModelHasViewModels links, so edits need a transaction. The ViewModels role
			// propagates delete, so removing a link also deletes that ViewModel. Copying a Model
			// copies these links and their ViewModels.
			return ModelElement.GetRoleCollection<LinkedElementCollection<ViewModel>, ViewModel>(element, ModelDomainRoleId);
		}
		#endregion

		#region Link accessors

		/// <summary>
		/// Gets all links from the given Model to its ViewModels.
		/// </summary>
		/// <param name="modelInstance">Model instance.</param>
		/// <returns>Collection of ModelHasViewModels links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<ModelHasViewModels> GetLinksToViewModels(Model modelInstance)
		{
			return DomainRoleInfo.GetElementLinks<ModelHasViewModels>(modelInstance, ModelDomainRoleId);
		}

		/// <summary>
		/// Gets the link from the given ViewModel to its Model.
		/// </summary>
		/// <param name="viewModelsInstance">ViewModel instance.</param>
		/// <returns>ModelHasViewModels link, or null if there is none.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ModelHasViewModels GetLinkToModel(ViewModel viewModelsInstance)
		{
			// The ViewModels role has multiplicity ZeroOne, so a ViewModel is expected to sit
			// under at most one Model. Only the first link is read.
			IList<ModelHasViewModels> links = DomainRoleInfo.GetElementLinks<ModelHasViewModels>(viewModelsInstance, ViewModelsDomainRoleId);
			// A ViewModel not embedded in any Model gives an empty list, which is reported as null
			// rather than as an error.
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}

		/// <summary>
		/// Gets all links between the given Model and ViewModel.
		/// </summary>
		/// <param name="source">Model instance.</param>
		/// <param name="target">ViewModel instance.</param>
		/// <returns>Collection of ModelHasViewModels links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ReadOnlyCollection<ModelHasViewModels> GetLinks(Model source, ViewModel target)
		{
			// The list is built fresh on each call, so the returned read-only view does not
			// reflect links added or removed afterwards.
			List<ModelHasViewModels> result = new List<ModelHasViewModels>();
			IList<ModelHasViewModels> links = DomainRoleInfo.GetElementLinks<ModelHasViewModels>(source, ModelDomainRoleId);
			foreach (ModelHasViewModels link in links)
			{
				// target must not be null, because Equals is called on it.
				if (target.Equals(link.ViewModels))
				{
					result.Add(link);
				}
			}
			// With ZeroOne on the ViewModel end, this normally holds zero or one link.
			return result.AsReadOnly();
		}

		/// <summary>
		/// Gets the first link between the given Model and ViewModel.
		/// </summary>
		/// <param name="source">Model instance.</param>
		/// <param name="target">ViewModel instance.</param>
		/// <returns>ModelHasViewModels link, or null if there is none.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static ModelHasViewModels GetLink(Model source, ViewModel target)
		{
			IList<ModelHasViewModels> links = DomainRoleInfo.GetElementLinks<ModelHasViewModels>(source, ModelDomainRoleId);
			foreach (ModelHasViewModels link in links)
			{
				// The same non-null rule for target applies here. The first match wins, and the
				// remaining links are not visited.
				if (target.Equals(link.ViewModels))
				{
					return link;
				}
			}
			// No link from source reaches target, which also covers a Model with no ViewModels at
			// all.
			return null;
		}
		#endregion

		/// <summary>
		/// Must stay equal to the DomainObjectId on this class. The Store-based constructors pass
		/// it to DefaultPartitionForClass, so the two have to change together.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x2055ee35, 0xdd9, 0x431e, 0x97, 0x1b, 0x68, 0xdc, 0x8c, 0x4a, 0xc7, 0x2e);
		/// <summary>
		/// Same value as the DomainObjectId on the Model role property. Every accessor uses it to
		/// reach the Model end of the link, so it cannot change without that attribute.
		/// </summary>
		public static readonly Guid ModelDomainRoleId = new Guid(0xd4878b5d, 0x37ea, 0x4871, 0x9e, 0xdd, 0x60, 0x59, 0x91, 0xab, 0x9b, 0x7a);
		/// <summary>
		/// Same value as the DomainObjectId on the ViewModels role property. It is used for the
		/// ViewModel end of every lookup and constructor.
		/// </summary>
		public static readonly Guid ViewModelsDomainRoleId = new Guid(0xda9fc48b, 0x8a3c, 0x4860, 0x9b, 0x7b, 0x34, 0x24, 0xd0, 0x8b, 0x77, 0x9d);
	}
}
