// Stand-in for the Modeling SDK's elements and links (Microsoft.VisualStudio.Modeling): ModelElement,
// ElementLink, property and role assignments and role collections. Written from the calls of Dsl and DslPackage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>
	/// An element of the store: it has an Id, domain properties and the links in which it plays a role.
	/// </summary>
	public abstract class ModelElement
	{
		private readonly Dictionary<Guid, List<ElementLink>> links = new Dictionary<Guid, List<ElementLink>>();
		internal bool Initializing;

		/// <summary>
		/// This stub creates the element without checking for an open transaction, unlike the
		/// Modeling SDK, which throws when an element is created outside a store transaction.
		/// </summary>
		protected ModelElement(Partition partition, params PropertyAssignment[] propertyAssignments)
		{
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}
			Partition = partition;
			Id = Guid.NewGuid();
			propertyAssignments = propertyAssignments ?? new PropertyAssignment[0];
			foreach (PropertyAssignment assignment in propertyAssignments.Where(a => a.PropertyId == ElementFactory.IdPropertyAssignment))
			{
				Id = (Guid)assignment.Value;
			}
			Store.AddElement(this);
			DomainClassInfo domainClass = GetDomainClass();
			Initializing = true;
			foreach (PropertyAssignment assignment in propertyAssignments.Where(a => a.PropertyId != ElementFactory.IdPropertyAssignment))
			{
				domainClass.FindDomainProperty(assignment.PropertyId).SetValue(this, assignment.Value);
			}
			Initializing = false;
			if (!(this is ElementLink))
			{
				Store.NotifyElementAdded(this);
			}
		}

		public Guid Id { get; private set; }
		public Partition Partition { get; private set; }
		public Store Store { get { return Partition.Store; } }
		public bool IsDeleted { get; internal set; }
		public bool IsDeleting { get; internal set; }
		public bool IsActive { get { return !IsDeleted && !IsDeleting; } }

		public DomainClassInfo GetDomainClass()
		{
			return Store.DomainDataDirectory.GetDomainClass(GetType());
		}

		/// <summary>The links, in order, in which this element plays the given role.</summary>
		internal List<ElementLink> GetLinks(Guid roleId)
		{
			List<ElementLink> list;
			if (!links.TryGetValue(roleId, out list))
			{
				links[roleId] = list = new List<ElementLink>();
			}
			return list;
		}

		internal IEnumerable<ElementLink> AllLinks
		{
			get { return links.Values.SelectMany(l => l).Distinct().ToList(); }
		}

		/// <summary>
		/// Deletes this element, the links it plays a role in and what those links propagate the delete to.
		/// </summary>
		public void Delete()
		{
			Delete(new Guid[0]);
		}

		/// <summary>
		/// Deletes this element without propagating the delete to the role players of the given roles.
		/// </summary>
		public virtual void Delete(params Guid[] domainRolesToNotPropagate)
		{
			if (IsDeleted || IsDeleting)
			{
				return;
			}
			IsDeleting = true;
			Store.RecordUndo(() => IsDeleting = false);
			OnDeleting();
			foreach (ElementLink link in AllLinks)
			{
				link.Delete();
			}
			ElementLink self = this as ElementLink;
			if (self != null)
			{
				foreach (KeyValuePair<Guid, ModelElement> rolePlayer in self.RolePlayers.ToList())
				{
					if (rolePlayer.Value == null)
					{
						continue;
					}
					DomainRoleInfo role = Store.DomainDataDirectory.GetDomainRole(rolePlayer.Key);
					self.Detach(rolePlayer.Key);
					if (role.PropagatesDelete && !domainRolesToNotPropagate.Contains(role.Id))
					{
						rolePlayer.Value.Delete();
					}
				}
			}
			Store.RemoveElement(this);
			IsDeleting = false;
			IsDeleted = true;
			Store.RecordUndo(() => IsDeleted = false);
			OnDeleted();
			Store.NotifyElementDeleted(this);
		}

		/// <summary>Called when the element begins to be deleted.</summary>
		protected virtual void OnDeleting() { }

		/// <summary>Called when the element has been deleted.</summary>
		protected virtual void OnDeleted() { }

		public TCollection GetRoleCollection<TCollection, TElement>(Guid sourceDomainRoleId)
			where TCollection : LinkedElementCollection<TElement>
			where TElement : ModelElement
		{
			return GetRoleCollection<TCollection, TElement>(this, sourceDomainRoleId);
		}

		public static TCollection GetRoleCollection<TCollection, TElement>(ModelElement element, Guid sourceDomainRoleId)
			where TCollection : LinkedElementCollection<TElement>
			where TElement : ModelElement
		{
			return (TCollection)Activator.CreateInstance(typeof(TCollection), element, sourceDomainRoleId);
		}

		#region Merging
		/// <summary>Whether the root element of the prototype can be merged into this element.</summary>
		protected virtual bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			return false;
		}

		/// <summary>Connects an element of a merged group to this element.</summary>
		protected virtual void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
		}

		/// <summary>Disconnects an element that was merged into this element.</summary>
		protected virtual void MergeDisconnect(ModelElement sourceElement)
		{
		}

		internal bool CanMergeElement(ProtoElementBase rootElement, ElementGroupPrototype prototype)
		{
			return CanMerge(rootElement, prototype);
		}

		internal void MergeRelateElement(ModelElement sourceElement, ElementGroup elementGroup)
		{
			MergeRelate(sourceElement, elementGroup);
		}
		#endregion

		public override string ToString()
		{
			DomainPropertyInfo name = GetDomainClass().NameDomainProperty;
			return name != null ? GetType().Name + " " + name.GetValue(this) : base.ToString();
		}
	}

	/// <summary>
	/// An instance of a domain relationship: a link between two role players.
	/// </summary>
	public abstract class ElementLink : ModelElement
	{
		internal readonly Dictionary<Guid, ModelElement> RolePlayers = new Dictionary<Guid, ModelElement>();

		protected ElementLink(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		protected ElementLink(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
			foreach (RoleAssignment assignment in roleAssignments ?? new RoleAssignment[0])
			{
				RolePlayers[assignment.DomainRoleId] = null;
				if (assignment.RolePlayer != null)
				{
					Attach(assignment.DomainRoleId, assignment.RolePlayer);
				}
				else if (assignment.RolePlayerMoniker != null)
				{
					DomainRoleInfo.SetRolePlayerMoniker(this, assignment.DomainRoleId, assignment.RolePlayerMoniker);
				}
			}
			Store.NotifyElementAdded(this);
		}

		/// <summary>The role players of this link, source first.</summary>
		public IList<ModelElement> LinkedElements
		{
			get { return GetDomainRelationship().DomainRoles.Select(r => DomainRoleInfo.GetRolePlayer(this, r.Id)).ToList().AsReadOnly(); }
		}

		public DomainRelationshipInfo GetDomainRelationship()
		{
			return (DomainRelationshipInfo)GetDomainClass();
		}

		internal void Attach(Guid roleId, ModelElement rolePlayer)
		{
			RolePlayers[roleId] = rolePlayer;
			List<ElementLink> list = rolePlayer.GetLinks(roleId);
			list.Add(this);
			Store.RecordUndo(() => { list.Remove(this); RolePlayers[roleId] = null; });
		}

		internal void Detach(Guid roleId)
		{
			ModelElement rolePlayer;
			if (!RolePlayers.TryGetValue(roleId, out rolePlayer) || rolePlayer == null)
			{
				return;
			}
			List<ElementLink> list = rolePlayer.GetLinks(roleId);
			int index = list.IndexOf(this);
			list.Remove(this);
			Store.RecordUndo(() => { list.Insert(index, this); RolePlayers[roleId] = rolePlayer; });
		}
	}

	/// <summary>
	/// A domain property value (or, with ElementFactory.IdPropertyAssignment, the Id) given to a new element.
	/// </summary>
	public sealed class PropertyAssignment
	{
		public PropertyAssignment(Guid propertyId, object value)
		{
			PropertyId = propertyId;
			Value = value;
		}

		public Guid PropertyId { get; private set; }
		public object Value { get; private set; }
	}

	/// <summary>
	/// A role player given to a new link; a placeholder leaves the role to be set later.
	/// </summary>
	public sealed class RoleAssignment
	{
		public RoleAssignment(Guid domainRoleId, ModelElement rolePlayer)
		{
			DomainRoleId = domainRoleId;
			RolePlayer = rolePlayer;
		}

		/// <summary>A role whose player is the element that the moniker names, once resolved.</summary>
		public RoleAssignment(Guid domainRoleId, Moniker rolePlayerMoniker)
		{
			DomainRoleId = domainRoleId;
			RolePlayerMoniker = rolePlayerMoniker;
		}

		public Guid DomainRoleId { get; private set; }
		public ModelElement RolePlayer { get; private set; }
		public Moniker RolePlayerMoniker { get; private set; }

		public static RoleAssignment CreatePlaceholderRoleAssignment(Guid domainRoleId)
		{
			return new RoleAssignment(domainRoleId, (ModelElement)null);
		}
	}

	/// <summary>
	/// The elements linked to a source element through one of its roles; adding and removing
	/// items creates and deletes links.
	/// </summary>
	public class LinkedElementCollection<T> : IList<T>, IList where T : ModelElement
	{
		private readonly ModelElement sourceElement;
		private readonly DomainRoleInfo sourceRole;

		public LinkedElementCollection(ModelElement sourceElement, Guid sourceDomainRoleId)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			this.sourceElement = sourceElement;
			sourceRole = sourceElement.Store.DomainDataDirectory.GetDomainRole(sourceDomainRoleId);
		}

		private List<ElementLink> Links
		{
			get { return sourceElement.GetLinks(sourceRole.Id).Where(l => !l.IsDeleted).ToList(); }
		}

		private List<T> Items
		{
			get { return Links.Select(l => DomainRoleInfo.GetRolePlayer(l, sourceRole.OppositeDomainRole.Id)).OfType<T>().ToList(); }
		}

		public T this[int index]
		{
			get { return Items[index]; }
			set { RemoveAt(index); Insert(index, value); }
		}

		public int Count { get { return Items.Count; } }
		public bool IsReadOnly { get { return false; } }

		public void Add(T item)
		{
			sourceElement.Store.ElementFactory.CreateElementLink(sourceElement.Partition, sourceRole.DomainRelationship,
				new[] { new RoleAssignment(sourceRole.Id, sourceElement), new RoleAssignment(sourceRole.OppositeDomainRole.Id, item) });
		}

		public void Insert(int index, T item)
		{
			Add(item);
			Move(Count - 1, index);
		}

		/// <summary>Moves the item at one position to another.</summary>
		public void Move(int oldIndex, int newIndex)
		{
			List<ElementLink> all = sourceElement.GetLinks(sourceRole.Id);
			ElementLink link = Links[oldIndex];
			ElementLink before = newIndex < Links.Count ? Links[newIndex] : null;
			if (link == before)
			{
				return;
			}
			all.Remove(link);
			all.Insert(before == null ? all.Count : all.IndexOf(before) + (newIndex > oldIndex ? 1 : 0), link);
			sourceElement.Store.RecordUndo(() => { all.Remove(link); all.Insert(Math.Min(oldIndex, all.Count), link); });
			sourceElement.Store.NotifyRolePlayerOrderChanged(link, sourceRole, sourceElement, oldIndex, newIndex);
		}

		public bool Remove(T item)
		{
			ElementLink link = Links.FirstOrDefault(l => DomainRoleInfo.GetRolePlayer(l, sourceRole.OppositeDomainRole.Id) == item);
			if (link == null)
			{
				return false;
			}
			link.Delete();
			return true;
		}

		public void RemoveAt(int index)
		{
			Links[index].Delete();
		}

		public void Clear()
		{
			foreach (ElementLink link in Links)
			{
				link.Delete();
			}
		}

		public bool Contains(T item) { return Items.Contains(item); }
		public int IndexOf(T item) { return Items.IndexOf(item); }
		public void CopyTo(T[] array, int arrayIndex) { Items.CopyTo(array, arrayIndex); }
		public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		#region IList
		object IList.this[int index] { get { return this[index]; } set { this[index] = (T)value; } }
		bool IList.IsFixedSize { get { return false; } }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
		int IList.Add(object value) { Add((T)value); return Count - 1; }
		bool IList.Contains(object value) { return Contains(value as T); }
		int IList.IndexOf(object value) { return IndexOf(value as T); }
		void IList.Insert(int index, object value) { Insert(index, (T)value); }
		void IList.Remove(object value) { Remove((T)value); }
		void ICollection.CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
		#endregion
	}
}
