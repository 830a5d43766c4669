using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ConnectorRolePlayerChanged class

	/// <summary>
	/// Rule helper class: ConnectorRolePlayerChanged
	/// </summary>
	[RuleOn(typeof(Aggregate), FireTime = TimeToFire.LocalCommit, Priority=300100, InitiallyDisabled=true)]
	[RuleOn(typeof(Locate), FireTime = TimeToFire.LocalCommit, Priority=300100, InitiallyDisabled=true)]
	[RuleOn(typeof(Inherit), FireTime = TimeToFire.LocalCommit, Priority=300100, InitiallyDisabled=true)]
	internal sealed partial class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
		#region Methods
		/// <summary>
		/// ROLES
		/// </summary>
		/// <param name="e">Role changed event data.</param>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			// Registered initially disabled for Aggregate, Locate and Inherit, this runs at local
			// commit after a link's source or target has been replaced.
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// Fix up diagram
			System.Collections.ObjectModel.ReadOnlyCollection<PresentationViewsSubject> mats = PresentationViewsSubject.GetLinksToPresentation(e.ElementLink);

			// A link may be shown by several presentation elements, and each is fixed up on its
			// own.
			foreach (PresentationViewsSubject mat in mats)
			{
				// Connector to connector - fix up the presentation element.
				BinaryLinkShape binaryLinkShape = mat.Presentation as BinaryLinkShape;
				// Only connectors on a ViewModelDiagramDiagram are handled, and any other
				// presentation is left untouched.
				if (binaryLinkShape != null)
				{
					ViewModelDiagramDiagram diagram = binaryLinkShape.Diagram as ViewModelDiagramDiagram;
					if (diagram != null)
					{
						// Get the shape - assumes items are added before connectors.
						// Don't set the source/target but delete it; if the item has been deleted then
						// the connector must go; if the item has moved to another root, then the connector
						// is no longer valid. If the source/target became invalid, then the connector should
						// also go (eg source/target has gone which invalidates the connector).
						if (e.NewRolePlayer != null)
						{
							// Endpoints are looked up again from the diagram. If either end has no
							// shape, the connector cannot be drawn and is deleted.
							diagram.GetSourceAndTargetForConnector(binaryLinkShape, out NodeShape sourceShape, out NodeShape targetShape);
							if (sourceShape != null && targetShape != null)
							{
								// Each end is assigned only when it differs, so an unchanged end
								// is not written again inside the transaction.
								if (!object.Equals(sourceShape, binaryLinkShape.FromShape))
								{
									binaryLinkShape.FromShape = sourceShape;
								}
								if (!object.Equals(binaryLinkShape.ToShape, targetShape))
								{
									binaryLinkShape.ToShape = targetShape;
								}
							}
							else
							{
								binaryLinkShape.Delete();
							}
						}
						else
						{
							// With no new role player the link has nothing to connect to, so its
							// connector is removed.
							binaryLinkShape.Delete();
						}
					}
				}
			}
		}
		#endregion // Methods
	}
	#endregion // ConnectorRolePlayerChanged class
}
