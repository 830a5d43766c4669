// Stand-in for the Modeling SDK's element groups and merge (Microsoft.VisualStudio.Modeling):
// ElementGroup collects elements with their embedded children and the links among them;
// its prototype is a store-free copy that ElementOperations merges into a target element
// through the target's CanMerge and MergeRelate (toolbox drops, paste).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>Base of elements of extending domain models.</summary>
	public abstract class ExtensionElement : ModelElement
	{
		protected ExtensionElement(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>A store-free copy of an element or link: its class, its id in the group and its property values.</summary>
	[Serializable]
	public abstract class ProtoElementBase
	{
		internal readonly Dictionary<Guid, object> Properties = new Dictionary<Guid, object>();

		internal ProtoElementBase(ModelElement element)
		{
			DomainClassId = element.GetDomainClass().Id;
			ElementId = element.Id;
			foreach (DomainPropertyInfo property in element.GetDomainClass().AllDomainProperties)
			{
				Properties[property.Id] = property.GetValue(element);
			}
		}

		public Guid DomainClassId { get; private set; }
		public Guid ElementId { get; private set; }
	}

	[Serializable]
	public class ProtoElement : ProtoElementBase
	{
		internal ProtoElement(ModelElement element) : base(element) { }
	}

	/// <summary>A copied link, with the ids (in the group) of its role players.</summary>
	[Serializable]
	public class ProtoLink : ProtoElementBase
	{
		internal readonly Dictionary<Guid, Guid> RolePlayerIds = new Dictionary<Guid, Guid>();

		internal ProtoLink(ElementLink link) : base(link)
		{
			foreach (KeyValuePair<Guid, ModelElement> rolePlayer in link.RolePlayers)
			{
				RolePlayerIds[rolePlayer.Key] = rolePlayer.Value.Id;
			}
		}
	}

	/// <summary>
	/// Elements gathered to be copied: each added root with its embedded children, and the links among them.
	/// </summary>
	public class ElementGroup
	{
		private readonly List<ModelElement> roots = new List<ModelElement>();
		private readonly List<ModelElement> elements = new List<ModelElement>();

		public ElementGroup(Partition partition)
		{
			Partition = partition;
		}

		public Partition Partition { get; private set; }
		public ReadOnlyCollection<ModelElement> RootElements { get { return roots.AsReadOnly(); } }
		public ReadOnlyCollection<ModelElement> Elements { get { return elements.AsReadOnly(); } }

		/// <summary>Adds the element and, through embedding links, all it embeds.</summary>
		public void AddGraph(ModelElement element, bool isRoot)
		{
			if (isRoot && !roots.Contains(element))
			{
				roots.Add(element);
			}
			if (elements.Contains(element))
			{
				return;
			}
			elements.Add(element);
			foreach (ElementLink link in element.AllLinks.Where(l => l.GetDomainRelationship().IsEmbedding && DomainRoleInfo.GetRolePlayer(l, l.GetDomainRelationship().DomainRoles[0].Id) == element))
			{
				AddGraph(DomainRoleInfo.GetRolePlayer(link, link.GetDomainRelationship().DomainRoles[1].Id), false);
			}
		}

		/// <summary>A copy of the group that lives outside any store.</summary>
		public ElementGroupPrototype CreatePrototype()
		{
			List<ElementLink> links = elements.SelectMany(e => e.AllLinks).Distinct()
				.Where(l => l.RolePlayers.Values.All(p => elements.Contains(p))).ToList();
			return new ElementGroupPrototype(roots.Select(r => new ProtoElement(r)), elements.Select(e => new ProtoElement(e)), links.Select(l => new ProtoLink(l)));
		}

		internal void Add(ModelElement element, bool isRoot)
		{
			elements.Add(element);
			if (isRoot)
			{
				roots.Add(element);
			}
		}
	}

	/// <summary>A store-free copy of an element group: what a toolbox item or the clipboard carries.</summary>
	[Serializable]
	public class ElementGroupPrototype
	{
		internal ElementGroupPrototype(IEnumerable<ProtoElement> roots, IEnumerable<ProtoElement> elements, IEnumerable<ProtoLink> links)
		{
			ProtoElements = elements.ToList().AsReadOnly();
			RootProtoElements = ProtoElements.Where(e => roots.Any(r => r.ElementId == e.ElementId)).ToList().AsReadOnly();
			ProtoLinks = links.ToList().AsReadOnly();
		}

		public ReadOnlyCollection<ProtoElement> RootProtoElements { get; private set; }
		public ReadOnlyCollection<ProtoElement> ProtoElements { get; private set; }
		public ReadOnlyCollection<ProtoLink> ProtoLinks { get; private set; }
	}

	/// <summary>
	/// Merges prototypes into a target element (a shape's target is its subject): new elements are made
	/// from the copy and each root is related to the target through its MergeRelate.
	/// </summary>
	public class ElementOperations
	{
		private readonly Partition partition;

		public ElementOperations(IServiceProvider serviceProvider, Partition partition)
		{
			this.partition = partition;
		}

		private static ModelElement MergeTarget(ModelElement target)
		{
			ShapeElement shape = target as ShapeElement;
			return shape != null && shape.ModelElement != null ? shape.ModelElement : target;
		}

		public bool CanMerge(ModelElement targetElement, ElementGroupPrototype prototype)
		{
			ModelElement target = MergeTarget(targetElement);
			return prototype != null && prototype.RootProtoElements.Count > 0
				&& prototype.RootProtoElements.All(root => target.CanMergeElement(root, prototype));
		}

		/// <summary>Makes the prototype's elements and links anew, names unnamed or clashing roots anew, and relates them to the target; nothing if it can't merge.</summary>
		public ElementGroup Merge(ModelElement targetElement, ElementGroupPrototype prototype)
		{
			if (!CanMerge(targetElement, prototype))
			{
				return null;
			}
			ModelElement target = MergeTarget(targetElement);
			Store store = target.Store;
			ElementGroup group = new ElementGroup(partition);
			Dictionary<Guid, ModelElement> created = new Dictionary<Guid, ModelElement>();
			foreach (ProtoElement proto in prototype.ProtoElements)
			{
				ModelElement element = store.ElementFactory.CreateElement(partition, store.DomainDataDirectory.GetDomainClass(proto.DomainClassId), Assignments(proto));
				created[proto.ElementId] = element;
				group.Add(element, prototype.RootProtoElements.Contains(proto));
			}
			foreach (ProtoLink proto in prototype.ProtoLinks)
			{
				DomainRelationshipInfo relationship = store.DomainDataDirectory.GetDomainRelationship(proto.DomainClassId);
				RoleAssignment[] roles = proto.RolePlayerIds.Select(r => new RoleAssignment(r.Key, created[r.Value])).ToArray();
				store.ElementFactory.CreateElementLink(partition, relationship, roles, Assignments(proto));
			}
			foreach (ModelElement root in group.RootElements)
			{
				DomainPropertyInfo name = root.GetDomainClass().NameDomainProperty;
				if (name != null && (string.IsNullOrEmpty((string)name.GetValue(root))
					|| partition.ElementDirectory.FindElements(root.GetDomainClass().Id).Any(e => e != root && Equals(name.GetValue(e), name.GetValue(root)))))
				{
					DomainClassInfo.SetUniqueName(root);
				}
				target.MergeRelateElement(root, group);
			}
			return group;
		}

		private static PropertyAssignment[] Assignments(ProtoElementBase proto)
		{
			return proto.Properties.Select(p => new PropertyAssignment(p.Key, p.Value)).ToArray();
		}
	}
}
