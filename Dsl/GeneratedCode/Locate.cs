#pragma warning disable 1591

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region Locate domain relationship

	/// <summary>
	/// There are no comments for Locate in the schema.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("48f79eef-90bf-42c2-918a-6cefc706caec")]
	[Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	public class Locate : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Initializes a new <see cref="Locate"/> instance.
		/// </summary>
		/// <param name="source">The <see cref="global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework"/> that plays the role of the source role.</param>
		/// <param name="target">The <see cref="global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel"/> that plays the role of the target role.</param>
		public Locate(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel target)
				: base(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.FrameworkDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.ViewModelDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Initializes a new <c>Locate</c> instance.
		/// </summary>
		/// <param name="store">The <see cref="global::Microsoft.VisualStudio.Modeling.Store"/> in which the element is to be created.</param>
		/// <param name="roleAssignments">A list of relationship role names and role players.
		/// The list has the form (rolename, player), (rolename, player)..., where
		/// rolename is one of the following:
		/// "Framework"	- "ViewModel"
		/// "ViewModel"	- "Framework"
		/// and player is an instance of the class that plays that role in the relationship.
		/// </param>
		public Locate(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
				: this(store, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new <c>Locate</c> instance.
		/// </summary>
		/// <param name="store">The <see cref="global::Microsoft.VisualStudio.Modeling.Store"/> in which the element is to be created.</param>
		/// <param name="roleAssignments">A list of relationship role names and role players.
		/// The list has the form (rolename, player), (rolename, player)..., where
		/// rolename is one of the following:
		/// "Framework"	- "ViewModel"
		/// "ViewModel"	- "Framework"
		/// and player is an instance of the class that plays that role in the relationship.
		/// </param>
		/// <param name="propertyAssignments">A list of domain property Id and value pairs.</param>
		public Locate(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
				: base(store != null ? store.DefaultPartitionForClass(Locate.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new <c>Locate</c> instance.
		/// </summary>
		/// <param name="partition">The <see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> where the new element is to be created.</param>
		/// <param name="roleAssignments">A list of relationship role names and role players.
		/// The list has the form (rolename, player), (rolename, player)..., where
		/// rolename is one of the following:
		/// "Framework"	- "ViewModel"
		/// "ViewModel"	- "Framework"
		/// and player is an instance of the class that plays that role in the relationship.
		/// </param>
		public Locate(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
				: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new <c>Locate</c> instance.
		/// </summary>
		/// <param name="partition">The <see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> where the new element is to be created.</param>
		/// <param name="roleAssignments">A list of relationship role names and role players.
		/// The list has the form (rolename, player), (rolename, player)..., where
		/// rolename is one of the following:
		/// "Framework"	- "ViewModel"
		/// "ViewModel"	- "Framework"
		/// and player is an instance of the class that plays that role in the relationship.
		/// </param>
		/// <param name="propertyAssignments">A list of domain property Id and value pairs.</param>
		public Locate(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
				: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Domain Class Id for Locate.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = global::System.Guid.Parse("48f79eef-90bf-42c2-918a-6cefc706caec");

		#endregion

					#region Role Framework

		/// <summary>
		/// There are no comments for Framework in the schema.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate/Framework.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("4caa3c98-a5b4-4d2b-8ea9-0e2a879537a3")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate/Framework.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "ViewModel", PropertyDisplayNameKey = "Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate/Framework.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework Framework
		{
			// Reads the player from the store's role lookup, not from a field, so it always
			// reflects the link's current Framework end. The explicit cast expects that end to
			// hold a Framework.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Returns null while the Framework end of the link is unset.
				return (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.FrameworkDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Rebinds the Framework end of this link in the store. Like other store changes,
				// this is expected to run inside an open store transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.FrameworkDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the Framework of the specified ViewModel.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework GetFramework(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel element)
		{
			// Navigation starts from the role the given element plays (ViewModel), not from the
			// role being fetched. With ZeroOne multiplicity on both ends, there is at most one
			// linked Framework. The result is null when there is no link, and "as" also gives null
			// for a player of another type.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.ViewModelDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework;
		}

		/// <summary>
		/// Sets the Framework of the specified ViewModel.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static void SetFramework(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework newFramework)
		{
			// The role id here is the ViewModel role, the one the element itself plays. The
			// Framework role id would not work in its place.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.ViewModelDomainRoleId, newFramework);
		}

		/// <summary>
		/// DomainRole Id for the Framework role in the Locate relationship.
		/// </summary>
		public static readonly global::System.Guid FrameworkDomainRoleId = global::System.Guid.Parse("4caa3c98-a5b4-4d2b-8ea9-0e2a879537a3");

		#endregion

					#region Role ViewModel

		/// <summary>
		/// There are no comments for ViewModel in the schema.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate/ViewModel.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("1fd31a5a-d4ef-4463-bac0-f37ba844cec2")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate/ViewModel.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.Browsable(false)]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "Framework", PropertyDisplayNameKey = "Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate/ViewModel.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel ViewModel
		{
			// Reads the target end from the store's role lookup, like the Framework getter above.
			// The explicit cast expects the player to be a ViewModel.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Returns null while the ViewModel end of the link is unset.
				return (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.ViewModelDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Rebinds the ViewModel end of this link in the store. It follows the same
				// transaction rule as the Framework setter.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.ViewModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the ViewModel of the specified Framework.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel GetViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework element)
		{
			// Navigates from the Framework role that the given element plays. With ZeroOne
			// multiplicity on both ends, it yields at most one ViewModel, or null when no link
			// exists.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.FrameworkDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel;
		}

		/// <summary>
		/// Sets the ViewModel of the specified Framework.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static void SetViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel newViewModel)
		{
			// The role id is the Framework role, the one the element plays, not the ViewModel role
			// being set.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.FrameworkDomainRoleId, newViewModel);
		}

		/// <summary>
		/// DomainRole Id for the ViewModel role in the Locate relationship.
		/// </summary>
		public static readonly global::System.Guid ViewModelDomainRoleId = global::System.Guid.Parse("1fd31a5a-d4ef-4463-bac0-f37ba844cec2");

		#endregion

		#region Property IsLocate

		/// <summary>
		/// There are no comments for IsLocate in the schema.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate/IsLocate.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate/IsLocate.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("a8f6d699-9b3e-4bd7-aa80-b071d6467ce7")]
		[global::System.ComponentModel.DefaultValue(true)]
		[global::System.ComponentModel.Browsable(false)]
		public bool IsLocate
		{
			// The getter reads the backing field directly. Only writes go through the handler, so
			// that the store can raise events and record undo for them.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The field starts as true, which matches DefaultValue(true). The serializer
				// relies on this to omit the attribute for true and to restore it when the
				// attribute is absent.
				return this.isLocatePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Writing through the handler singleton lets the store track the change. Assigning
				// the field directly would skip change events and undo/redo.
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.IsLocatePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Storage for IsLocate.
		/// </summary>
		private bool isLocatePropertyStorage = true;

		/// <summary>
		/// DomainProperty Id for IsLocate.
		/// </summary>
		public static readonly global::System.Guid IsLocateDomainPropertyId = global::System.Guid.Parse("a8f6d699-9b3e-4bd7-aa80-b071d6467ce7");

		#region IsLocatePropertyHandler

		/// <summary>
		/// Provides storage, eventing and Undo/Redo support for the IsLocate property.
		/// </summary>
		internal sealed class IsLocatePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate, bool>
		{
			/// <summary>
			/// The constructor is private, so Instance is the only handler.
			/// </summary>
			private IsLocatePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Gets the singleton instance of this property handler.
			/// </summary>
			public static readonly global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.IsLocatePropertyHandler Instance = new global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.IsLocatePropertyHandler();

			/// <summary>
			/// Gets the DomainPropertyId for the IsLocate property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough()]
				get
				{
					// This must be the same Guid as the DomainObjectIdAttribute on IsLocate and
					// IsLocateDomainPropertyId. If they differ, the store cannot match the handler
					// to the property.
					return global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.IsLocateDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value of the IsLocate property.
			/// </summary>
			public sealed override bool GetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate element)
			{
				// A null element is rejected with ArgumentNullException, not a default value.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the raw field, with no store notification.
				return element.isLocatePropertyStorage;
			}

			/// <summary>
			/// Sets the value of the IsLocate property. 
			/// </summary>
			public sealed override void SetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate element, bool newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// The current value is read first so the change can be reported with both old and
				// new values.
				bool oldValue = this.GetValue(element);
				// Setting an equal value does nothing. No events are raised and no undo entry is
				// recorded.
				if (newValue != oldValue)
				{
					// ValueChanging runs while the field still holds the old value. ValueChanged
					// runs after the write. Moving the assignment would give listeners the wrong
					// state.
					this.ValueChanging(element, oldValue, newValue);
					// This is the only place the handler writes the field.
					element.isLocatePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#endregion

		#endregion

		#region Helper methods

		/// <summary>
		/// Gets the Locate link in which the instance plays the Framework role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate GetLinkToViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework frameworkInstance)
		{
			// With ZeroOne multiplicity, one link at most is expected. If the store holds more,
			// only the first is returned.
			global::System.Collections.Generic.IList<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate>(frameworkInstance, Locate.FrameworkDomainRoleId);
			// No Locate link for this Framework gives null, not an exception.
			if (links.Count == 0)
			{
				return null;
			}
			// Returns the link object itself, not the ViewModel at its other end.
			return links[0];
		}

		/// <summary>
		/// Gets the Locate link in which the instance plays the ViewModel role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate GetLinkToFramework(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel viewModelInstance)
		{
			// This mirrors GetLinkToViewModel, starting from the ViewModel role.
			global::System.Collections.Generic.IList<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate>(viewModelInstance, Locate.ViewModelDomainRoleId);
			// A ViewModel with no Locate link gives null.
			if (links.Count == 0)
			{
				return null;
			}
			// Returns the first link only.
			return links[0];
		}

		/// <summary>
		/// Collects every link from source whose ViewModel end equals target. The result is an
		/// empty collection, not null, when nothing matches.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate> GetLinks(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel target)
		{
			global::System.Collections.Generic.List<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate> links = new global::System.Collections.Generic.List<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate>();
			// Only links in which source plays the Framework role are scanned.
			global::System.Collections.Generic.IList<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate>(source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.FrameworkDomainRoleId);
			foreach (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate link in elementLinks)
			{
				// Matching uses target.Equals on each link's current ViewModel player.
				if (target.Equals(link.ViewModel))
				{
					links.Add(link);
				}
			}
			// Read-only wrapper over a fresh list, so callers cannot add or remove links through
			// it.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Returns the first link from source to target in store order, or null when there is none.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		public static global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate GetLink(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel target)
		{
			// The same scan as GetLinks, but it stops at the first match.
			global::System.Collections.Generic.IList<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate> elementLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate>(source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.FrameworkDomainRoleId);
			foreach (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate link in elementLinks)
			{
				// Matching uses target.Equals on the link's ViewModel end.
				if (target.Equals(link.ViewModel))
				{
					return link;
				}
			}
			// No link connects this pair.
			return null;
		}

		#endregion
	}

	#endregion
}
