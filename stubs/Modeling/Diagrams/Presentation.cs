// Stand-in for the Modeling SDK's diagrams (Microsoft.VisualStudio.Modeling.Diagrams): presentation
// elements and the links that tie them to what they show (PresentationViewsSubject) and to the shape
// that holds them (ParentShapeContainsNestedChildShapes), written from the calls of Dsl.
// Both links are domain relationships of the store, so deleting a subject deletes its shapes and
// deleting a shape deletes the shapes nested in it, through PropagatesDelete on the roles.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>
	/// An element of a diagram that presents (shows) a subject element of the model.
	/// </summary>
	public abstract class PresentationElement : ModelElement
	{
		public static readonly Guid DomainClassId = new Guid("5dc17e3a-3728-4f1f-b524-02111af4672b");

		protected PresentationElement(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
			DiagramsDomain.Register(Store);
		}

		/// <summary>The subject element that this presentation element shows, or null.</summary>
		public ModelElement ModelElement
		{
			get { return PresentationViewsSubject.GetSubject(this); }
		}
	}

	/// <summary>
	/// The link saying which presentation element shows which subject element. Deleting either end
	/// deletes the link; deleting the link deletes the presentation element.
	/// </summary>
	[DomainRelationship]
	public class PresentationViewsSubject : ElementLink
	{
		public static readonly Guid DomainClassId = new Guid("44b2519a-3031-4377-98c8-a6768c15edb3");
		public static readonly Guid PresentationDomainRoleId = new Guid("d74d9f8d-efcf-44ea-b73e-871e2fcde078");
		public static readonly Guid SubjectDomainRoleId = new Guid("e549b311-4f62-4794-8280-fa56aed18590");

		/// <summary>Makes the presentation element show the subject (the link lives in the presentation's partition).</summary>
		public PresentationViewsSubject(ModelElement subject, PresentationElement presentation)
			: this(presentation.Partition, new[] { new RoleAssignment(SubjectDomainRoleId, subject), new RoleAssignment(PresentationDomainRoleId, presentation) }, null)
		{
		}

		/// <summary>A link whose roles are given by assignments; a role can wait for a moniker to be resolved.</summary>
		public PresentationViewsSubject(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		[DomainRole(DomainRoleOrder.Source, PropertyName = "Subject", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
		public PresentationElement Presentation
		{
			get { return (PresentationElement)DomainRoleInfo.GetRolePlayer(this, PresentationDomainRoleId); }
		}

		[DomainRole(DomainRoleOrder.Target, PropertyName = "Presentation", Multiplicity = Multiplicity.ZeroMany)]
		public ModelElement Subject
		{
			get { return DomainRoleInfo.GetRolePlayer(this, SubjectDomainRoleId); }
		}

		/// <summary>The presentation elements that show the element.</summary>
		public static LinkedElementCollection<PresentationElement> GetPresentation(ModelElement element)
		{
			DiagramsDomain.Register(element.Store);
			return new LinkedElementCollection<PresentationElement>(element, SubjectDomainRoleId);
		}

		/// <summary>The links from the element to the presentation elements that show it.</summary>
		public static ReadOnlyCollection<PresentationViewsSubject> GetLinksToPresentation(ModelElement subject)
		{
			DiagramsDomain.Register(subject.Store);
			return DomainRoleInfo.GetElementLinks<PresentationViewsSubject>(subject, SubjectDomainRoleId);
		}

		/// <summary>The element that the presentation element shows, or null.</summary>
		public static ModelElement GetSubject(PresentationElement presentation)
		{
			return DomainRoleInfo.GetElementLinks<PresentationViewsSubject>(presentation, PresentationDomainRoleId)
				.Select(l => l.Subject).FirstOrDefault(s => s != null);
		}
	}

	/// <summary>
	/// The link from a shape to a shape nested in it: a diagram to its node shapes and connectors,
	/// a compartment shape to its compartments. Deleting the parent deletes the nested shapes.
	/// </summary>
	[DomainRelationship(IsEmbedding = true)]
	public class ParentShapeContainsNestedChildShapes : ElementLink
	{
		public static readonly Guid DomainClassId = new Guid("e64f71d8-4dfd-4d49-8537-38a878958f30");
		public static readonly Guid ParentShapeDomainRoleId = new Guid("51f2eedc-d8a8-4145-ba5e-83236e412c5e");
		public static readonly Guid NestedChildShapesDomainRoleId = new Guid("1967a77e-f940-4d7d-9f8f-35f29fccd22b");

		public ParentShapeContainsNestedChildShapes(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		[DomainRole(DomainRoleOrder.Source, PropertyName = "NestedChildShapes", Multiplicity = Multiplicity.ZeroMany)]
		public ShapeElement ParentShape
		{
			get { return (ShapeElement)DomainRoleInfo.GetRolePlayer(this, ParentShapeDomainRoleId); }
		}

		[DomainRole(DomainRoleOrder.Target, PropertyName = "ParentShape", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
		public ShapeElement NestedChildShapes
		{
			get { return (ShapeElement)DomainRoleInfo.GetRolePlayer(this, NestedChildShapesDomainRoleId); }
		}
	}

	/// <summary>
	/// Makes the store know the relationships of the diagrams before they are first used: their
	/// roles are looked up by id (to read a model element's presentations, for instance) before
	/// any link of theirs exists. A presentation element registers them when it is made.
	/// </summary>
	internal static class DiagramsDomain
	{
		internal static void Register(Store store)
		{
			store.DomainDataDirectory.GetDomainClass(typeof(PresentationViewsSubject));
			store.DomainDataDirectory.GetDomainClass(typeof(ParentShapeContainsNestedChildShapes));
		}
	}
}
