/*
 * Keeps the compartment lists on ViewModelShape in step with the model: when a ViewModel gains,
 * loses, renames, re-parents or reorders a command, namespace, property or event, the matching
 * compartment on the shapes presenting that ViewModel is rebuilt. Five rule classes each handle
 * one kind of store change. Each maps the changed link or child element to its parent ViewModel
 * through the static lookup helpers on CompartmentItemAddRule, then hands that parent to the
 * shared UpdateCompartments. Every rule fires at LocalCommit and is marked InitiallyDisabled, so
 * it runs only after being enabled on the store's rule manager. The static overloads take
 * repaintOnly, which swaps the rebuild for a plain redraw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region CompartmentItemAddRule class

	/// <summary>
	/// Rule helper class: CompartmentItemAddRule
	/// </summary>
	[RuleOn(typeof(ViewModelHasViewModelEvent), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelHasViewModelCommand), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelHasViewModelNamespace), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelHasViewModelProperty), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	internal sealed partial class CompartmentItemAddRule : AddRule
	{
		#region Methods
		/// <summary>
		/// ADDS RULE
		/// </summary>
		/// <param name="e">Element added event data.</param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			// The store calls this overload, so a committed add always rebuilds compartments.
			// Calling the static overload with true would only invalidate the shapes and leave
			// their item lists unchanged.
			ElementAdded(e, false);
		}

		/// <summary>
		/// ADDS RULE
		/// </summary>
		internal static void ElementAdded(ElementAddedEventArgs e, bool repaintOnly)
		{
			// The null check comes before any lookup because every branch below dereferences
			// e.ModelElement.
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// The rule runs at local commit, so the link may already have been removed later in
			// the same transaction. Rebuilding from a deleted link is skipped.
			if (e.ModelElement.IsDeleted)
			{
				return; // Ignore.
			}

			// The four type tests are separate ifs, each pairing one relationship type with the
			// compartment id that lists its targets. For example, a new
			// ViewModelHasViewModelCommand link refreshes "CommandCompartment" on its ViewModel's
			// shapes.
			if (e.ModelElement is ViewModelHasViewModelCommand)
 			{
				// The ViewModel end of the link is the parent whose shape owns the compartment, so
				// the lookup starts from the link itself.
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeCommandCompartmentFromLastLink((ViewModelHasViewModelCommand)e.ModelElement);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "CommandCompartment", repaintOnly);
 			}

			if (e.ModelElement is ViewModelHasViewModelNamespace)
 			{
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeNameSpaceCompartmentFromLastLink((ViewModelHasViewModelNamespace)e.ModelElement);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "NameSpaceCompartment", repaintOnly);
 			}

			if (e.ModelElement is ViewModelHasViewModelProperty)
 			{
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapePropertyCompartmentFromLastLink((ViewModelHasViewModelProperty)e.ModelElement);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "PropertyCompartment", repaintOnly);
 			}

			if (e.ModelElement is ViewModelHasViewModelEvent)
 			{
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeEventCompartmentFromLastLink((ViewModelHasViewModelEvent)e.ModelElement);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "EventCompartment", repaintOnly);
 			}
		}

		/// <summary>
		/// Gets the ViewModelShape for the specified ViewModelCommand ViewModelHasViewModelCommand relationship, and update the ViewModel Compartment.
		/// </summary>
		internal static ICollection GetViewModelForViewModelShapeCommandCompartmentFromLastLink(ViewModelHasViewModelCommand root)
		{
			// Wraps the link's ViewModel in a one-element array, or returns an empty array when
			// that end is null. UpdateCompartments then has nothing to iterate instead of failing
			// on a missing parent.
			ViewModel source = root.ViewModel;
			if (source == null)
			{
				return new ModelElement[] { };
			}
			return new ModelElement[] { source };
		}

		/// <summary>
		/// Gets the ViewModelShape for the specified ViewModelCommand ViewModelHasViewModelCommand relationship.
		/// </summary>
		internal static ICollection GetViewModelForViewModelShapeCommandCompartment(ViewModelCommand root)
		{
			// Same lookup, but it starts from the child element rather than the link. The change,
			// role-player and reorder rules use it because their events carry the child itself.
			ViewModel source = root.ViewModel;
			if (source == null)
			{
				return new ModelElement[] { };
			}
			return new ModelElement[] { source };
		}

		/// <summary>
		/// Gets the ViewModelShape for the specified ViewModelNamespace ViewModelHasViewModelNamespace relationship, and update the ViewModel Compartment.
		/// </summary>
		internal static ICollection GetViewModelForViewModelShapeNameSpaceCompartmentFromLastLink(ViewModelHasViewModelNamespace root)
		{
			// Link-based lookup for namespaces, with the same contract as the command version: an
			// empty array when there is no parent, otherwise exactly the parent.
			ViewModel source = root.ViewModel;
			if (source == null)
			{
				return new ModelElement[] { };
			}
			return new ModelElement[] { source };
		}

		/// <summary>
		/// Gets the ViewModelShape for the specified ViewModelNamespace ViewModelHasViewModelNamespace relationship.
		/// </summary>
		internal static ICollection GetViewModelForViewModelShapeNameSpaceCompartment(ViewModelNamespace root)
		{
			// Child-based namespace lookup, used when the event supplies the ViewModelNamespace
			// rather than its link.
			ViewModel source = root.ViewModel;
			if (source == null)
			{
				return new ModelElement[] { };
			}
			return new ModelElement[] { source };
		}

		/// <summary>
		/// Gets the ViewModelShape for the specified ViewModelProperty ViewModelHasViewModelProperty relationship, and update the ViewModel Compartment.
		/// </summary>
		internal static ICollection GetViewModelForViewModelShapePropertyCompartmentFromLastLink(ViewModelHasViewModelProperty root)
		{
			// Link-based lookup for properties, with the same empty-or-one-element result.
			ViewModel source = root.ViewModel;
			if (source == null)
			{
				return new ModelElement[] { };
			}
			return new ModelElement[] { source };
		}

		/// <summary>
		/// Gets the ViewModelShape for the specified ViewModelProperty ViewModelHasViewModelProperty relationship.
		/// </summary>
		internal static ICollection GetViewModelForViewModelShapePropertyCompartment(ViewModelProperty root)
		{
			// Child-based property lookup, used by the rename, role-player and reorder paths.
			ViewModel source = root.ViewModel;
			if (source == null)
			{
				return new ModelElement[] { };
			}
			return new ModelElement[] { source };
		}

		/// <summary>
		/// Gets the ViewModelShape for the specified ViewModelEvent ViewModelHasViewModelEvent relationship, and update the ViewModel Compartment.
		/// </summary>
		internal static ICollection GetViewModelForViewModelShapeEventCompartmentFromLastLink(ViewModelHasViewModelEvent root)
		{
			// Link-based lookup for events, with the same empty-or-one-element result.
			ViewModel source = root.ViewModel;
			if (source == null)
			{
				return new ModelElement[] { };
			}
			return new ModelElement[] { source };
		}

		/// <summary>
		/// Gets the ViewModelShape for the specified ViewModelEvent ViewModelHasViewModelEvent relationship.
		/// </summary>
		internal static ICollection GetViewModelForViewModelShapeEventCompartment(ViewModelEvent root)
		{
			// Child-based event lookup, used by the rename, role-player and reorder paths.
			ViewModel source = root.ViewModel;
			if (source == null)
			{
				return new ModelElement[] { };
			}
			return new ModelElement[] { source };
		}
		/// <summary>
		/// Helper method to update the Compartment
		/// </summary>
		internal static void UpdateCompartments(IEnumerable elements, Type shapeType, string compartmentName, bool repaintOnly)
		{
			// An empty collection, as returned for a parentless link or child, makes the whole
			// update a no-op. Each element here is expected to be a ViewModel.
			foreach (ModelElement element in elements)
			{
				// This might update each node more than once, which is expensive.
				// However, at the moment, it's hard to tell whether the same node
				// has come up twice, because the elements are ModelElements,
				// not PresentationElements, so they can't easily be put into
				// a hashtable.
				LinkedElementCollection<PresentationElement> pelMats = PresentationViewsSubject.GetPresentation(element);
				// A ViewModel shown on two diagrams yields two presentation elements here, and
				// each is refreshed separately.
				foreach (PresentationElement pel in pelMats)
				{
					CompartmentShape cs = pel as CompartmentShape;
					// Presentations that are not compartment shapes, or whose class is not
					// shapeType or derived from it, are skipped. IsAssignableFrom lets subclasses
					// of ViewModelShape through.
					if ((cs != null) && shapeType.IsAssignableFrom(cs.GetType()))
					{
						if (repaintOnly)
						{
							// Repaint-only keeps the compartment's current items and just marks
							// the shape to be redrawn.
							cs.Invalidate(); // Repaint
						}
						else
						{
							// Update Compartment
							foreach (CompartmentMapping dm in cs.GetCompartmentMappings())
							{
								// Note The Compartment.CompartmentName is unforunately a localized value by the DSL API.
								if (dm.CompartmentId == compartmentName)
								{
									// Matching uses CompartmentId, the fixed identifier, so each
									// compartmentName string passed in by the rules must equal an
									// id declared on ViewModelShape. A mismatch silently updates
									// nothing. A match rebuilds that compartment's contents from
									// its mapping.
									dm.InitializeCompartmentShape(cs);
									// Stops at the first mapping with this id. Any later mapping
									// carrying the same id would not be initialized.
									break; // There should only be one compartment per definition
								}
							}
						}
					}
				}
			}
		}
		#endregion // Methods
	}
	#endregion // CompartmentItemAddRule class

	#region CompartmentItemDeleteRule class

	/// <summary>
	/// Rule helper class: CompartmentItemDeleteRule
	/// </summary>
	[RuleOn(typeof(ViewModelHasViewModelEvent), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelHasViewModelCommand), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelHasViewModelNamespace), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelHasViewModelProperty), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	internal sealed partial class CompartmentItemDeleteRule : DeleteRule
	{
		#region Methods
		/// <summary>
		/// DELETING AND DELETE RULES
		/// </summary>
		/// <param name="e">Element deleted event data.</param>
		public override void ElementDeleted(ElementDeletedEventArgs e)
		{
			// Like the add rule, a committed delete always rebuilds the compartment instead of
			// only repainting it.
			ElementDeleted(e, false);
		}

		/// <summary>
		/// DELETING AND DELETE RULES
		/// </summary>
		internal static void ElementDeleted(ElementDeletedEventArgs e, bool repaintOnly)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// There is no IsDeleted guard here, because the deleted link is exactly what the event
			// reports. The link's ViewModel end is still read to decide which shapes to refresh. A
			// null end gives an empty result and skips the update.
			if (e.ModelElement is ViewModelHasViewModelCommand)
 			{
				// Reuses the add rule's link-based helpers, so adding and removing an item refresh
				// the same compartment on the same parent shapes.
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeCommandCompartmentFromLastLink((ViewModelHasViewModelCommand)e.ModelElement);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "CommandCompartment", repaintOnly);
 			}

			if (e.ModelElement is ViewModelHasViewModelNamespace)
 			{
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeNameSpaceCompartmentFromLastLink((ViewModelHasViewModelNamespace)e.ModelElement);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "NameSpaceCompartment", repaintOnly);
 			}

			if (e.ModelElement is ViewModelHasViewModelProperty)
 			{
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapePropertyCompartmentFromLastLink((ViewModelHasViewModelProperty)e.ModelElement);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "PropertyCompartment", repaintOnly);
 			}

			if (e.ModelElement is ViewModelHasViewModelEvent)
 			{
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeEventCompartmentFromLastLink((ViewModelHasViewModelEvent)e.ModelElement);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "EventCompartment", repaintOnly);
 			}
		}
		#endregion // Methods
	}
	#endregion // CompartmentItemDeleteRule class

	#region CompartmentItemChangeRule class

	/// <summary>
	/// Rule helper class: CompartmentItemChangeRule
	/// </summary>
	[RuleOn(typeof(ViewModelEvent), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelCommand), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelNamespace), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelProperty), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	internal sealed partial class CompartmentItemChangeRule : ChangeRule
	{
		#region Methods
		/// <summary>
		/// CHANGE RULE HELPERS - label updates
		/// </summary>
		/// <param name="e">Change event data.</param>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			// Forwards with repaintOnly false, so a rename rebuilds the compartment's items rather
			// than just redrawing them.
			ElementPropertyChanged(e, false);
		}

		/// <summary>
		/// CHANGE RULE HELPERS - label updates
		/// </summary>
		internal static void ElementPropertyChanged(ElementPropertyChangedEventArgs e, bool repaintOnly)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// Only a change to the child's Name property triggers a rebuild. Changes to any other
			// property of a command, namespace, property or event pass through this rule
			// untouched. For example, renaming a ViewModelProperty refreshes "PropertyCompartment"
			// on its ViewModel's shapes.
			if (e.ModelElement is ViewModelCommand && e.DomainProperty.Id == ViewModelCommand.NameDomainPropertyId)
			{
				// The event's element is the child itself, so the child-based lookup finds its
				// parent ViewModel.
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeCommandCompartment((ViewModelCommand)e.ModelElement);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "CommandCompartment", repaintOnly);
			}

			if (e.ModelElement is ViewModelNamespace && e.DomainProperty.Id == ViewModelNamespace.NameDomainPropertyId)
			{
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeNameSpaceCompartment((ViewModelNamespace)e.ModelElement);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "NameSpaceCompartment", repaintOnly);
			}

			if (e.ModelElement is ViewModelProperty && e.DomainProperty.Id == ViewModelProperty.NameDomainPropertyId)
			{
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapePropertyCompartment((ViewModelProperty)e.ModelElement);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "PropertyCompartment", repaintOnly);
			}

			if (e.ModelElement is ViewModelEvent && e.DomainProperty.Id == ViewModelEvent.NameDomainPropertyId)
			{
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeEventCompartment((ViewModelEvent)e.ModelElement);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "EventCompartment", repaintOnly);
			}
		}
		#endregion // Methods
	}
	#endregion // CompartmentItemChangeRule class

	#region CompartmentItemRolePlayerChangeRule class

	/// <summary>
	/// Rule helper class: CompartmentItemRolePlayerChangeRule
	/// </summary>
	[RuleOn(typeof(ViewModelHasViewModelCommand), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelHasViewModelNamespace), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelHasViewModelProperty), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelHasViewModelEvent), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	internal sealed partial class CompartmentItemRolePlayerChangeRule : RolePlayerChangeRule
	{
		#region Methods
		/// <summary>
		/// ROLES
		/// </summary>
		/// <param name="e">Role changed event data.</param>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			// Forwards with repaintOnly false, so re-pointing a link rebuilds compartments.
			RolePlayerChanged(e, false);
		}

		/// <summary>
		/// ROLES
		/// </summary>
		internal static void RolePlayerChanged(RolePlayerChangedEventArgs e, bool repaintOnly)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// The test uses the relationship's implementation class, so links whose class derives
			// from one of these relationships match as well.
			if (typeof(ViewModelHasViewModelCommand).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
                // A change on the source role means the link now points at a different ViewModel.
                // Reading the ViewModel from the link yields that new parent, whose compartment is
                // rebuilt.
                if (e.DomainRole.IsSource)
                {
				    ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeCommandCompartmentFromLastLink((ViewModelHasViewModelCommand)e.ElementLink);
				    ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "CommandCompartment", repaintOnly);
                }
                else
                {
				    // A change on the target role means a different child now sits on the link.
				    // The new child, taken from NewRolePlayer, leads to the parent whose
				    // compartment is rebuilt.
				    ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeCommandCompartment((ViewModelCommand)e.NewRolePlayer);
				    ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "CommandCompartment", repaintOnly);
                }
			}

			if (typeof(ViewModelHasViewModelNamespace).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
                if (e.DomainRole.IsSource)
                {
				    ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeNameSpaceCompartmentFromLastLink((ViewModelHasViewModelNamespace)e.ElementLink);
				    ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "NameSpaceCompartment", repaintOnly);
                }
                else
                {
				    ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeNameSpaceCompartment((ViewModelNamespace)e.NewRolePlayer);
				    ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "NameSpaceCompartment", repaintOnly);
                }
			}

			if (typeof(ViewModelHasViewModelProperty).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
                if (e.DomainRole.IsSource)
                {
				    ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapePropertyCompartmentFromLastLink((ViewModelHasViewModelProperty)e.ElementLink);
				    ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "PropertyCompartment", repaintOnly);
                }
                else
                {
				    ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapePropertyCompartment((ViewModelProperty)e.NewRolePlayer);
				    ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "PropertyCompartment", repaintOnly);
                }
			}

			if (typeof(ViewModelHasViewModelEvent).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
                if (e.DomainRole.IsSource)
                {
				    ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeEventCompartmentFromLastLink((ViewModelHasViewModelEvent)e.ElementLink);
				    ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "EventCompartment", repaintOnly);
                }
                else
                {
				    ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeEventCompartment((ViewModelEvent)e.NewRolePlayer);
				    ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "EventCompartment", repaintOnly);
                }
			}
		}
		#endregion // Methods
	}
	#endregion // CompartmentItemRolePlayerChangeRule class

	#region CompartmentItemRolePlayerPositionChangeRule class

	/// <summary>
	/// Rule helper class: CompartmentItemRolePlayerPositionChangeRule
	/// </summary>
	[RuleOn(typeof(ViewModelHasViewModelProperty), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelHasViewModelCommand), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelHasViewModelEvent), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	[RuleOn(typeof(ViewModelHasViewModelNamespace), FireTime = TimeToFire.LocalCommit, InitiallyDisabled=true)]
	internal sealed partial class CompartmentItemRolePlayerPositionChangeRule : RolePlayerPositionChangeRule
	{
		#region Methods
		/// <summary>
		/// Compartment Rules
		/// ROLEs
		/// </summary>
		/// <param name="e">Role player order changed event data.</param>
		public override void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e)
		{
			// Forwards with repaintOnly false, so a reorder rebuilds the compartment rather than
			// only repainting it.
			RolePlayerPositionChanged(e, false);
		}

		/// <summary>
		/// Compartment Rules
		/// ROLEs
		/// </summary>
		internal static void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e, bool repaintOnly)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// Acts only when the counterpart that moved is not on the source end, meaning the
			// moved item is a child reordered within a ViewModel's list. Other reorders are
			// skipped.
			if (typeof(ViewModelHasViewModelCommand).IsAssignableFrom(e.DomainRelationship.ImplementationClass) && !e.CounterpartDomainRole.IsSource)
			{
				// CounterpartRolePlayer is the moved child. Its ViewModel's shapes get their
				// command compartment rebuilt.
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeCommandCompartment((ViewModelCommand)e.CounterpartRolePlayer);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "CommandCompartment", repaintOnly);
			}

			if (typeof(ViewModelHasViewModelNamespace).IsAssignableFrom(e.DomainRelationship.ImplementationClass) && !e.CounterpartDomainRole.IsSource)
			{
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeNameSpaceCompartment((ViewModelNamespace)e.CounterpartRolePlayer);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "NameSpaceCompartment", repaintOnly);
			}

			if (typeof(ViewModelHasViewModelProperty).IsAssignableFrom(e.DomainRelationship.ImplementationClass) && !e.CounterpartDomainRole.IsSource)
			{
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapePropertyCompartment((ViewModelProperty)e.CounterpartRolePlayer);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "PropertyCompartment", repaintOnly);
			}

			if (typeof(ViewModelHasViewModelEvent).IsAssignableFrom(e.DomainRelationship.ImplementationClass) && !e.CounterpartDomainRole.IsSource)
			{
				ICollection relatedElements = ViewModelDiagram.CompartmentItemAddRule.GetViewModelForViewModelShapeEventCompartment((ViewModelEvent)e.CounterpartRolePlayer);
				ViewModelDiagram.CompartmentItemAddRule.UpdateCompartments(relatedElements, typeof(ViewModelShape), "EventCompartment", repaintOnly);
			}
		}
		#endregion // Methods
	}
	#endregion // CompartmentItemRolePlayerPositionChangeRule class
}
