// Stand-in for the Modeling SDK's domain metadata (Microsoft.VisualStudio.Modeling and .Design):
// DomainDataDirectory and the class, relationship, role and property infos, read from the attributes,
// ids and property handlers that the domain classes of Dsl declare; the attributes themselves.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>
	/// The domain classes, relationships, roles and properties that the store knows.
	/// </summary>
	public class DomainDataDirectory
	{
		private readonly Store store;
		private readonly Dictionary<Type, DomainClassInfo> byType = new Dictionary<Type, DomainClassInfo>();
		private readonly Dictionary<Guid, DomainClassInfo> classes = new Dictionary<Guid, DomainClassInfo>();
		private readonly Dictionary<Guid, DomainRoleInfo> roles = new Dictionary<Guid, DomainRoleInfo>();
		private readonly Dictionary<Guid, DomainPropertyInfo> properties = new Dictionary<Guid, DomainPropertyInfo>();
		private readonly Dictionary<Type, DomainModelInfo> models = new Dictionary<Type, DomainModelInfo>();

		internal DomainDataDirectory(Store store)
		{
			this.store = store;
		}

		public ReadOnlyCollection<DomainClassInfo> DomainClasses
		{
			get { return classes.Values.ToList().AsReadOnly(); }
		}

		internal void AddDomainModel(DomainModel model)
		{
			models[model.GetType()] = new DomainModelInfo(model.Id);
			foreach (Type type in model.GetDomainModelTypes().Where(t => typeof(ModelElement).IsAssignableFrom(t)))
			{
				GetDomainClass(type);
			}
		}

		internal DomainModelInfo GetDomainModelInfo(Type domainModelType)
		{
			DomainModelInfo info;
			if (domainModelType == null || !models.TryGetValue(domainModelType, out info))
			{
				info = new DomainModelInfo(DomainClassInfo.IdOf(domainModelType ?? typeof(ModelElement), "DomainModelId"));
			}
			return info;
		}

		/// <summary>The domain class of a type deriving from ModelElement, registered on first use.</summary>
		public DomainClassInfo GetDomainClass(Type implementationClass)
		{
			DomainClassInfo info;
			// Here a type that is not yet known is registered on first use, together with its base
			// types. The SDK's directory knows only the classes of the domain models it was loaded
			// with, and throws DomainDataNotFoundException for any other type.
			if (!byType.TryGetValue(implementationClass, out info))
			{
				DomainClassInfo baseClass = implementationClass == typeof(ModelElement) ? null : GetDomainClass(implementationClass.BaseType);
				info = typeof(ElementLink).IsAssignableFrom(implementationClass)
					? new DomainRelationshipInfo(this, implementationClass, baseClass)
					: new DomainClassInfo(this, implementationClass, baseClass);
				byType[implementationClass] = info;
				classes[info.Id] = info;
				info.Initialize();
			}
			return info;
		}

		public DomainClassInfo GetDomainClass(Guid domainClassId)
		{
			return Get(classes, domainClassId, "domain class");
		}

		public DomainRelationshipInfo GetDomainRelationship(Guid domainRelationshipId)
		{
			return (DomainRelationshipInfo)GetDomainClass(domainRelationshipId);
		}

		public DomainRoleInfo GetDomainRole(Guid domainRoleId)
		{
			return Get(roles, domainRoleId, "domain role");
		}

		public DomainPropertyInfo GetDomainProperty(Guid domainPropertyId)
		{
			return Get(properties, domainPropertyId, "domain property");
		}

		public DomainPropertyInfo FindDomainProperty(Guid domainPropertyId)
		{
			DomainPropertyInfo info;
			properties.TryGetValue(domainPropertyId, out info);
			return info;
		}

		private static T Get<T>(Dictionary<Guid, T> infos, Guid id, string kind)
		{
			T info;
			if (!infos.TryGetValue(id, out info))
			{
				// Here an unknown id raises ArgumentException; the SDK's directory raises
				// DomainDataNotFoundException.
				throw new ArgumentException("Unknown " + kind + " " + id, "id");
			}
			return info;
		}

		internal void Add(DomainRoleInfo role) { roles[role.Id] = role; }
		internal void Add(DomainPropertyInfo property) { properties[property.Id] = property; }
		internal Store Store { get { return store; } }
	}

	/// <summary>Identifies a domain model.</summary>
	public class DomainModelInfo
	{
		internal DomainModelInfo(Guid id)
		{
			Id = id;
		}

		public Guid Id { get; private set; }
	}

	/// <summary>
	/// A domain class: its id, implementation type, base class, domain properties and roles.
	/// </summary>
	public class DomainClassInfo
	{
		private readonly List<DomainPropertyInfo> localProperties = new List<DomainPropertyInfo>();

		internal DomainClassInfo(DomainDataDirectory directory, Type implementationClass, DomainClassInfo baseClass)
		{
			Directory = directory;
			ImplementationClass = implementationClass;
			BaseDomainClass = baseClass;
			Id = IdOf(implementationClass, "DomainClassId");
		}

		internal DomainDataDirectory Directory { get; private set; }
		public Guid Id { get; private set; }
		public string Name { get { return ImplementationClass.Name; } }
		public Type ImplementationClass { get; private set; }
		public DomainClassInfo BaseDomainClass { get; private set; }

		public DomainModelInfo DomainModel
		{
			get
			{
				DomainModelOwnerAttribute owner = ImplementationClass.GetCustomAttributes(typeof(DomainModelOwnerAttribute), false).OfType<DomainModelOwnerAttribute>().FirstOrDefault();
				return Directory.GetDomainModelInfo(owner != null ? owner.DomainModelType : null);
			}
		}

		/// <summary>Id of a type: its static field of that name, else its DomainObjectId, else one made from its name.</summary>
		internal static Guid IdOf(Type type, string fieldName)
		{
			FieldInfo field = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
			if (field != null && field.FieldType == typeof(Guid))
			{
				return (Guid)field.GetValue(null);
			}
			DomainObjectIdAttribute id = type.GetCustomAttributes(typeof(DomainObjectIdAttribute), false).OfType<DomainObjectIdAttribute>().FirstOrDefault();
			if (id != null)
			{
				return id.Id;
			}
			// Here a type with neither a Guid field of that name nor DomainObjectId still gets an
			// id, taken from an MD5 hash of its full name. In the SDK a domain class or domain
			// model takes its id from its declared DomainObjectId.
			byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(type.FullName));
			return new Guid(hash);
		}

		internal virtual void Initialize()
		{
			const BindingFlags declared = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			Dictionary<string, DomainPropertyValueHandler> handlers = ImplementationClass.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic)
				.Where(t => typeof(DomainPropertyValueHandler).IsAssignableFrom(t) && t.Name.EndsWith("PropertyHandler", StringComparison.Ordinal))
				.Select(t => t.GetField("Instance", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
				.Where(f => f != null)
				.Select(f => (DomainPropertyValueHandler)f.GetValue(null))
				.ToDictionary(h => h.GetType().Name.Substring(0, h.GetType().Name.Length - "PropertyHandler".Length));
			foreach (PropertyInfo property in ImplementationClass.GetProperties(declared))
			{
				if (property.IsDefined(typeof(DomainRoleAttribute), false))
				{
					continue;
				}
				DomainPropertyValueHandler handler;
				handlers.TryGetValue(property.Name, out handler);
				DomainObjectIdAttribute id = property.GetCustomAttributes(typeof(DomainObjectIdAttribute), false).OfType<DomainObjectIdAttribute>().FirstOrDefault();
				if (handler == null && id == null)
				{
					continue;
				}
				DomainPropertyInfo info = new DomainPropertyInfo(this, property, handler != null ? handler.DomainPropertyId : id.Id, handler);
				localProperties.Add(info);
				Directory.Add(info);
			}
		}

		public ReadOnlyCollection<DomainPropertyInfo> AllDomainProperties
		{
			get { return (BaseDomainClass != null ? BaseDomainClass.AllDomainProperties : Enumerable.Empty<DomainPropertyInfo>()).Concat(localProperties).ToList().AsReadOnly(); }
		}

		/// <summary>The property marked [ElementName], if any.</summary>
		public DomainPropertyInfo NameDomainProperty
		{
			get { return AllDomainProperties.FirstOrDefault(p => p.IsElementName); }
		}

		/// <summary>The registered classes that derive from this one.</summary>
		public ReadOnlyCollection<DomainClassInfo> AllDescendants
		{
			get { return Directory.DomainClasses.Where(c => c != this && c.IsDerivedFrom(this)).ToList().AsReadOnly(); }
		}

		/// <summary>The roles that instances of this class (or its bases) can play.</summary>
		public ReadOnlyCollection<DomainRoleInfo> AllDomainRolesPlayed
		{
			get
			{
				return Directory.DomainClasses.OfType<DomainRelationshipInfo>().SelectMany(r => r.DomainRoles)
					.Where(r => IsDerivedFrom(r.RolePlayer)).ToList().AsReadOnly();
			}
		}

		public DomainPropertyInfo FindDomainProperty(Guid domainPropertyId)
		{
			DomainPropertyInfo property = AllDomainProperties.FirstOrDefault(p => p.Id == domainPropertyId);
			if (property == null)
			{
				throw new ArgumentException("Domain property " + domainPropertyId + " is not in " + Name);
			}
			return property;
		}

		public DomainPropertyInfo FindDomainProperty(string propertyName, bool findInBaseClasses)
		{
			return (findInBaseClasses ? AllDomainProperties : localProperties.AsReadOnly()).FirstOrDefault(p => p.Name == propertyName);
		}

		public bool IsDerivedFrom(Guid domainClassId)
		{
			for (DomainClassInfo c = this; c != null; c = c.BaseDomainClass)
			{
				if (c.Id == domainClassId)
				{
					return true;
				}
			}
			return false;
		}

		public bool IsDerivedFrom(DomainClassInfo domainClass)
		{
			return domainClass != null && IsDerivedFrom(domainClass.Id);
		}

		/// <summary>Whether the element's class has a property marked [ElementName].</summary>
		public static bool HasNameProperty(ModelElement element)
		{
			return element != null && element.GetDomainClass().NameDomainProperty != null;
		}

		/// <summary>Gives the element a name that no other element of its class in its partition has.</summary>
		public static void SetUniqueName(ModelElement element)
		{
			DomainClassInfo domainClass = element.GetDomainClass();
			DomainPropertyInfo name = domainClass.NameDomainProperty;
			HashSet<string> taken = new HashSet<string>(element.Partition.ElementDirectory.FindElements(domainClass.Id)
				.Where(e => e != element).Select(e => name.GetValue(e) as string));
			int i = 1;
			while (taken.Contains(domainClass.Name + i))
			{
				i++;
			}
			name.SetValue(element, domainClass.Name + i);
		}

		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// A domain relationship: a domain class whose instances are links, with its two roles.
	/// </summary>
	public class DomainRelationshipInfo : DomainClassInfo
	{
		private readonly List<DomainRoleInfo> roles = new List<DomainRoleInfo>();

		internal DomainRelationshipInfo(DomainDataDirectory directory, Type implementationClass, DomainClassInfo baseClass)
			: base(directory, implementationClass, baseClass)
		{
			DomainRelationshipAttribute attribute = implementationClass.GetCustomAttributes(typeof(DomainRelationshipAttribute), false).OfType<DomainRelationshipAttribute>().FirstOrDefault();
			IsEmbedding = attribute != null && attribute.IsEmbedding;
		}

		internal override void Initialize()
		{
			base.Initialize();
			foreach (PropertyInfo property in ImplementationClass.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				DomainRoleAttribute attribute = property.GetCustomAttributes(typeof(DomainRoleAttribute), false).OfType<DomainRoleAttribute>().FirstOrDefault();
				if (attribute != null)
				{
					DomainRoleInfo role = new DomainRoleInfo(this, property, attribute);
					roles.Add(role);
					Directory.Add(role);
				}
			}
			roles.Sort((a, b) => a.IsSource == b.IsSource ? 0 : a.IsSource ? -1 : 1);
		}

		public bool IsEmbedding { get; private set; }

		/// <summary>The roles of this relationship, source first; a derived relationship has its base's.</summary>
		public ReadOnlyCollection<DomainRoleInfo> DomainRoles
		{
			get { return (roles.Count == 0 && BaseDomainClass is DomainRelationshipInfo ? ((DomainRelationshipInfo)BaseDomainClass).DomainRoles : roles.AsReadOnly()); }
		}
	}

	/// <summary>
	/// One end of a domain relationship.
	/// </summary>
	public class DomainRoleInfo
	{
		private readonly DomainRoleAttribute attribute;
		private readonly Type rolePlayerType;

		internal DomainRoleInfo(DomainRelationshipInfo relationship, PropertyInfo property, DomainRoleAttribute attribute)
		{
			this.attribute = attribute;
			DomainRelationship = relationship;
			Name = property.Name;
			rolePlayerType = property.PropertyType;
			DomainObjectIdAttribute id = property.GetCustomAttributes(typeof(DomainObjectIdAttribute), false).OfType<DomainObjectIdAttribute>().FirstOrDefault();
			FieldInfo field = relationship.ImplementationClass.GetField(property.Name + "DomainRoleId", BindingFlags.Public | BindingFlags.Static);
			Id = field != null ? (Guid)field.GetValue(null) : id.Id;
		}

		public Guid Id { get; private set; }
		public string Name { get; private set; }
		public DomainRelationshipInfo DomainRelationship { get; private set; }
		public DomainClassInfo RolePlayer { get { return DomainRelationship.Directory.GetDomainClass(rolePlayerType); } }
		public bool IsSource { get { return attribute.Order == DomainRoleOrder.Source; } }
		public bool IsEmbedding { get { return IsSource && DomainRelationship.IsEmbedding; } }
		public bool PropagatesDelete { get { return attribute.PropagatesDelete; } }
		public Multiplicity Multiplicity { get { return attribute.Multiplicity; } }

		public DomainRoleInfo OppositeDomainRole
		{
			get { return DomainRelationship.DomainRoles.First(r => r != this); }
		}

		public override string ToString()
		{
			return DomainRelationship.Name + "/" + Name;
		}

		#region Static link access
		/// <summary>The links of type T in which the element plays the given role.</summary>
		public static ReadOnlyCollection<T> GetElementLinks<T>(ModelElement element, Guid domainRoleId) where T : ElementLink
		{
			return element.GetLinks(domainRoleId).Where(l => !l.IsDeleted).OfType<T>().ToList().AsReadOnly();
		}

		public static ReadOnlyCollection<ElementLink> GetElementLinks(ModelElement element, Guid domainRoleId)
		{
			return GetElementLinks<ElementLink>(element, domainRoleId);
		}

		/// <summary>The element at the other end of the first link in which the element plays the role.</summary>
		public static ModelElement GetLinkedElement(ModelElement element, Guid domainRoleId)
		{
			ElementLink link = GetElementLinks(element, domainRoleId).FirstOrDefault();
			if (link == null)
			{
				return null;
			}
			DomainRoleInfo role = element.Store.DomainDataDirectory.GetDomainRole(domainRoleId);
			return GetRolePlayer(link, role.OppositeDomainRole.Id);
		}

		/// <summary>Replaces the links in which the element plays the role by one to the new element (none if null).</summary>
		public static void SetLinkedElement(ModelElement element, Guid domainRoleId, ModelElement newValue)
		{
			if (GetLinkedElement(element, domainRoleId) == newValue && (newValue != null))
			{
				return;
			}
			foreach (ElementLink link in GetElementLinks(element, domainRoleId))
			{
				link.Delete();
			}
			if (newValue != null)
			{
				DomainRoleInfo role = element.Store.DomainDataDirectory.GetDomainRole(domainRoleId);
				element.Store.ElementFactory.CreateElementLink(element.Partition, role.DomainRelationship,
					new[] { new RoleAssignment(role.Id, element), new RoleAssignment(role.OppositeDomainRole.Id, newValue) });
			}
		}

		public static ModelElement GetRolePlayer(ElementLink link, Guid domainRoleId)
		{
			ModelElement rolePlayer;
			link.RolePlayers.TryGetValue(domainRoleId, out rolePlayer);
			return rolePlayer;
		}

		/// <summary>Sets (or changes) the element that plays the role in the link.</summary>
		public static void SetRolePlayer(ElementLink link, Guid domainRoleId, ModelElement rolePlayer)
		{
			ModelElement old = GetRolePlayer(link, domainRoleId);
			if (old == rolePlayer)
			{
				return;
			}
			link.Detach(domainRoleId);
			if (rolePlayer != null)
			{
				link.Attach(domainRoleId, rolePlayer);
			}
			if (old != null)
			{
				link.Store.NotifyRolePlayerChanged(link, link.Store.DomainDataDirectory.GetDomainRole(domainRoleId), old, rolePlayer);
			}
		}

		/// <summary>Leaves the role to the element that the moniker names, once monikers are resolved.</summary>
		public static void SetRolePlayerMoniker(ElementLink link, Guid domainRoleId, Moniker moniker)
		{
			moniker.Link = link;
			moniker.DomainRoleId = domainRoleId;
			link.Store.PendingMonikers.Add(moniker);
		}
		#endregion
	}

	/// <summary>
	/// A domain property: reads and writes its value through the handler of the domain class.
	/// </summary>
	public class DomainPropertyInfo
	{
		private readonly PropertyInfo property;
		private readonly DomainPropertyValueHandler handler;

		internal DomainPropertyInfo(DomainClassInfo domainClass, PropertyInfo property, Guid id, DomainPropertyValueHandler handler)
		{
			DomainClass = domainClass;
			this.property = property;
			this.handler = handler;
			Id = id;
		}

		public Guid Id { get; private set; }
		public string Name { get { return property.Name; } }
		public DomainClassInfo DomainClass { get; private set; }
		public Type PropertyType { get { return property.PropertyType; } }
		public bool IsElementName { get { return property.IsDefined(typeof(ElementNameAttribute), false); } }

		public object DefaultValue
		{
			get
			{
				System.ComponentModel.DefaultValueAttribute value = property.GetCustomAttributes(typeof(System.ComponentModel.DefaultValueAttribute), false).OfType<System.ComponentModel.DefaultValueAttribute>().FirstOrDefault();
				return value != null ? value.Value : null;
			}
		}

		public object GetValue(ModelElement element)
		{
			return handler != null ? handler.GetValueAsObject(element) : property.GetValue(element, null);
		}

		public void SetValue(ModelElement element, object value)
		{
			if (handler != null)
			{
				handler.SetValueAsObject(element, value);
			}
			else
			{
				property.SetValue(element, value, null);
			}
		}

		public override string ToString()
		{
			return DomainClass.Name + "/" + Name;
		}
	}

	/// <summary>
	/// Reads and writes one domain property of elements; changes reach the store's rules and undo log.
	/// </summary>
	public abstract class DomainPropertyValueHandler
	{
		public abstract Guid DomainPropertyId { get; }
		public abstract object GetValueAsObject(ModelElement element);
		public abstract void SetValueAsObject(ModelElement element, object value);
	}

	/// <summary>
	/// Typed property handler; the domain classes' nested handlers override GetValue and SetValue.
	/// </summary>
	public abstract class DomainPropertyValueHandler<TElement, TValue> : DomainPropertyValueHandler where TElement : ModelElement
	{
		public abstract TValue GetValue(TElement element);
		public abstract void SetValue(TElement element, TValue newValue);

		public override object GetValueAsObject(ModelElement element)
		{
			return GetValue((TElement)element);
		}

		public override void SetValueAsObject(ModelElement element, object value)
		{
			SetValue((TElement)element, (TValue)value);
		}

		/// <summary>Called before the value changes.</summary>
		protected virtual void OnValueChanging(TElement element, TValue oldValue, TValue newValue) { }

		/// <summary>Called after the value changed.</summary>
		protected virtual void OnValueChanged(TElement element, TValue oldValue, TValue newValue) { }

		protected void ValueChanging(TElement element, TValue oldValue, TValue newValue)
		{
			OnValueChanging(element, oldValue, newValue);
		}

		protected void ValueChanged(TElement element, TValue oldValue, TValue newValue)
		{
			OnValueChanged(element, oldValue, newValue);
			Store store = element.Store;
			store.RecordUndo(() => SetValue(element, oldValue));
			if (!element.Initializing)
			{
				store.NotifyPropertyChanged(element, store.DomainDataDirectory.GetDomainProperty(DomainPropertyId), oldValue, newValue);
			}
		}
	}

	#region Attributes
	/// <summary>The id of a domain class, relationship, role or property.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class DomainObjectIdAttribute : Attribute
	{
		public DomainObjectIdAttribute(string id)
		{
			Id = new Guid(id);
		}

		public Guid Id { get; private set; }
	}

	/// <summary>The domain model that defines a domain class.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DomainModelOwnerAttribute : Attribute
	{
		public DomainModelOwnerAttribute(Type domainModelType)
		{
			DomainModelType = domainModelType;
		}

		public Type DomainModelType { get; private set; }
	}

	/// <summary>Marks a link class as a domain relationship.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DomainRelationshipAttribute : Attribute
	{
		public bool IsEmbedding { get; set; }
		public bool AllowsDuplicates { get; set; }
	}

	/// <summary>Marks a property of a link class as one of its roles.</summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public sealed class DomainRoleAttribute : Attribute
	{
		public DomainRoleAttribute(DomainRoleOrder order)
		{
			Order = order;
		}

		public DomainRoleOrder Order { get; private set; }
		public string PropertyName { get; set; }
		public string PropertyDisplayNameKey { get; set; }
		public bool PropagatesDelete { get; set; }
		public PropagatesCopyOption PropagatesCopy { get; set; }
		public Multiplicity Multiplicity { get; set; }
	}

	/// <summary>Marks the domain property that names an element.</summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public sealed class ElementNameAttribute : Attribute
	{
	}

	public enum DomainRoleOrder
	{
		Source,
		Target
	}

	public enum Multiplicity
	{
		ZeroMany,
		ZeroOne,
		One,
		OneMany
	}

	public enum PropagatesCopyOption
	{
		DoNotPropagateCopy,
		PropagatesCopyToLinkOnly,
		PropagatesCopyToLinkAndOppositeRolePlayer
	}
	#endregion
}

namespace Microsoft.VisualStudio.Modeling.Design
{
	/// <summary>Display name of a domain class, role or property: a key in the domain model's resources.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class DisplayNameResourceAttribute : Attribute
	{
		public DisplayNameResourceAttribute(string resourceId, Type domainModelType, string resourceBaseName)
		{
			// Only the key is kept; the domain model type and resource base name are dropped, so
			// no text is ever looked up. The SDK's attribute is a DisplayNameAttribute that turns
			// the key into a display name through the model's resources.
			ResourceId = resourceId;
		}

		public string ResourceId { get; private set; }
	}

	/// <summary>Description of a domain class, role or property: a key in the domain model's resources.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class DescriptionResourceAttribute : Attribute
	{
		public DescriptionResourceAttribute(string resourceId, Type domainModelType, string resourceBaseName)
		{
			// As with the display name, only the key is kept. The SDK's attribute is a
			// DescriptionAttribute that gives the description read from the model's resources.
			ResourceId = resourceId;
		}

		public string ResourceId { get; private set; }
	}
}
