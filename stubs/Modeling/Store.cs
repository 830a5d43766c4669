// Stand-in for the Modeling SDK's store (Microsoft.VisualStudio.Modeling): Store, Partition,
// ElementDirectory, ElementFactory and the DomainModel base class. Written from the calls that
// Dsl and DslPackage make; the Modeling SDK is not served by any registry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>
	/// In-memory store of model elements and links, with the domain models loaded into it.
	/// </summary>
	public partial class Store : IServiceProvider, IDisposable
	{
		private readonly IServiceProvider serviceProvider;
		private readonly Dictionary<Guid, Partition> partitions = new Dictionary<Guid, Partition>();
		private readonly List<DomainModel> domainModels = new List<DomainModel>();

		public Store() : this((IServiceProvider)null) { }

		public Store(IServiceProvider serviceProvider)
		{
			this.serviceProvider = serviceProvider;
			DomainDataDirectory = new DomainDataDirectory(this);
			ElementDirectory = new ElementDirectory(this, null);
			ElementFactory = new ElementFactory(this);
			TransactionManager = new TransactionManager(this);
			RuleManager = new RuleManager(this);
			PropertyBag = new Dictionary<object, object>();
			DefaultPartition = new Partition(this);
		}

		public DomainDataDirectory DomainDataDirectory { get; private set; }
		public ElementDirectory ElementDirectory { get; private set; }
		public ElementFactory ElementFactory { get; private set; }
		public TransactionManager TransactionManager { get; private set; }
		public RuleManager RuleManager { get; private set; }
		public Dictionary<object, object> PropertyBag { get; private set; }
		public Partition DefaultPartition { get; private set; }
		public IDictionary<Guid, Partition> Partitions { get { return partitions; } }

		/// <summary>True while the current top-level transaction was begun for serialization.</summary>
		public bool InSerializationTransaction
		{
			get
			{
				Transaction current = TransactionManager.CurrentTransaction;
				return current != null && current.TopLevelTransaction.IsSerializing;
			}
		}

		internal void AddPartition(Partition partition)
		{
			partitions[partition.Id] = partition;
		}

		/// <summary>
		/// Loads the given domain models into the store: their classes, relationships and rules.
		/// </summary>
		public void LoadDomainModels(params Type[] domainModelTypes)
		{
			foreach (Type type in domainModelTypes)
			{
				if (domainModels.Any(m => m.GetType() == type))
				{
					continue;
				}
				DomainModel model = (DomainModel)Activator.CreateInstance(type, this);
				domainModels.Add(model);
				DomainDataDirectory.AddDomainModel(model);
				RuleManager.AddRules(model.GetDomainModelTypes());
			}
		}

		/// <summary>
		/// The partition in which new instances of the given domain class are created.
		/// </summary>
		public virtual Partition DefaultPartitionForClass(Guid domainClassId)
		{
			return DefaultPartition;
		}

		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(Store))
			{
				return this;
			}
			return serviceProvider != null ? serviceProvider.GetService(serviceType) : null;
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// A region of the store; elements live in one partition.
	/// </summary>
	public class Partition
	{
		public Partition(Store store) : this(store, Guid.NewGuid()) { }

		public Partition(Store store, Guid id)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			Store = store;
			Id = id;
			ElementDirectory = new ElementDirectory(store, this);
			store.AddPartition(this);
		}

		public Store Store { get; private set; }
		public Guid Id { get; private set; }
		public ElementDirectory ElementDirectory { get; private set; }
		public DomainDataDirectory DomainDataDirectory { get { return Store.DomainDataDirectory; } }
	}

	/// <summary>
	/// Finds the elements of the store (or of one partition).
	/// </summary>
	public class ElementDirectory
	{
		private readonly Store store;
		private readonly Partition partition;

		internal ElementDirectory(Store store, Partition partition)
		{
			this.store = store;
			this.partition = partition;
		}

		private IEnumerable<ModelElement> Elements
		{
			get { return store.AllElementsInternal.Where(e => partition == null || e.Partition == partition); }
		}

		public ReadOnlyCollection<ModelElement> AllElements
		{
			get { return Elements.ToList().AsReadOnly(); }
		}

		/// <summary>Elements of the given domain class or a class derived from it.</summary>
		public ReadOnlyCollection<ModelElement> FindElements(Guid domainClassId)
		{
			return Elements.Where(e => e.GetDomainClass().IsDerivedFrom(domainClassId)).ToList().AsReadOnly();
		}

		public ReadOnlyCollection<T> FindElements<T>() where T : ModelElement
		{
			return Elements.OfType<T>().ToList().AsReadOnly();
		}

		public ModelElement FindElement(Guid id)
		{
			ModelElement element;
			store.ElementsById.TryGetValue(id, out element);
			return element != null && (partition == null || element.Partition == partition) ? element : null;
		}

	}

	/// <summary>
	/// Creates elements and links of a domain class given by its id.
	/// </summary>
	public class ElementFactory
	{
		/// <summary>Id of the pseudo property that gives a new element its Id.</summary>
		public static readonly Guid IdPropertyAssignment = new Guid("6e1ff7b9-0d85-4b8e-a7a6-9b0ee5d25a10");

		private readonly Store store;

		internal ElementFactory(Store store)
		{
			this.store = store;
		}

		public ModelElement CreateElement(Guid domainClassId, params PropertyAssignment[] propertyAssignments)
		{
			return CreateElement(store.DefaultPartitionForClass(domainClassId), store.DomainDataDirectory.GetDomainClass(domainClassId), propertyAssignments);
		}

		public ModelElement CreateElement(Partition partition, DomainClassInfo domainClass, params PropertyAssignment[] propertyAssignments)
		{
			return (ModelElement)Activator.CreateInstance(domainClass.ImplementationClass, partition, propertyAssignments ?? new PropertyAssignment[0]);
		}

		public ElementLink CreateElementLink(Partition partition, DomainRelationshipInfo relationship, RoleAssignment[] roleAssignments, params PropertyAssignment[] propertyAssignments)
		{
			return (ElementLink)Activator.CreateInstance(relationship.ImplementationClass, partition, roleAssignments, propertyAssignments ?? new PropertyAssignment[0]);
		}
	}

	/// <summary>
	/// Base class of a domain model: it names the domain classes, relationships and rules it defines.
	/// </summary>
	public abstract class DomainModel
	{
		protected DomainModel(Store store, Guid id)
		{
			Store = store;
			Id = id;
		}

		public Store Store { get; private set; }
		public Guid Id { get; private set; }

		/// <summary>The domain classes, relationships and rules of this domain model.</summary>
		protected abstract Type[] GetGeneratedDomainModelTypes();

		internal Type[] GetDomainModelTypes()
		{
			return GetGeneratedDomainModelTypes();
		}
	}
}
