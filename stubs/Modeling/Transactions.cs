// Stand-in for the Modeling SDK's transactions and rules (Microsoft.VisualStudio.Modeling):
// TransactionManager, Transaction (commit; an uncommitted transaction rolls back when disposed),
// the rule base classes, RuleOn, the rule manager and the event arguments the rules receive.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	public partial class Store
	{
		private readonly List<ModelElement> elements = new List<ModelElement>();
		internal readonly Dictionary<Guid, ModelElement> ElementsById = new Dictionary<Guid, ModelElement>();
		internal readonly List<Moniker> PendingMonikers = new List<Moniker>();
		internal bool RollingBack;

		internal IEnumerable<ModelElement> AllElementsInternal
		{
			get { return elements.ToList(); }
		}

		internal void AddElement(ModelElement element)
		{
			elements.Add(element);
			ElementsById[element.Id] = element;
			RecordUndo(() => { elements.Remove(element); ElementsById.Remove(element.Id); });
		}

		internal void RemoveElement(ModelElement element)
		{
			elements.Remove(element);
			ElementsById.Remove(element.Id);
			RecordUndo(() => { elements.Add(element); ElementsById[element.Id] = element; });
		}

		/// <summary>Keeps the action that undoes a change, for the current transaction to roll back.</summary>
		internal void RecordUndo(Action undo)
		{
			Transaction current = TransactionManager.CurrentTransaction;
			// Outside any transaction this stub still lets the change stand, keeping no undo for
			// it, and Raise then fires every matching rule at once, whatever its FireTime; the
			// Modeling SDK instead throws when a store is changed while no transaction is open.
			if (current != null && !RollingBack)
			{
				current.UndoLog.Add(undo);
			}
		}

		internal void NotifyElementAdded(ModelElement element)
		{
			Raise(typeof(AddRule), element.GetType(), r => ((AddRule)r).ElementAdded(new ElementAddedEventArgs(element)));
		}

		internal void NotifyElementDeleted(ModelElement element)
		{
			Raise(typeof(DeleteRule), element.GetType(), r => ((DeleteRule)r).ElementDeleted(new ElementDeletedEventArgs(element)));
		}

		internal void NotifyPropertyChanged(ModelElement element, DomainPropertyInfo property, object oldValue, object newValue)
		{
			Raise(typeof(ChangeRule), element.GetType(), r => ((ChangeRule)r).ElementPropertyChanged(new ElementPropertyChangedEventArgs(element, property, oldValue, newValue)));
		}

		internal void NotifyRolePlayerChanged(ElementLink link, DomainRoleInfo role, ModelElement oldRolePlayer, ModelElement newRolePlayer)
		{
			Raise(typeof(RolePlayerChangeRule), link.GetType(), r => ((RolePlayerChangeRule)r).RolePlayerChanged(new RolePlayerChangedEventArgs(link, role, oldRolePlayer, newRolePlayer)));
		}

		internal void NotifyRolePlayerOrderChanged(ElementLink link, DomainRoleInfo sourceRole, ModelElement sourceElement, int oldOrdinal, int newOrdinal)
		{
			Raise(typeof(RolePlayerPositionChangeRule), link.GetType(), r => ((RolePlayerPositionChangeRule)r).RolePlayerPositionChanged(
				new RolePlayerOrderChangedEventArgs(link, sourceRole, sourceElement, oldOrdinal, newOrdinal)));
		}

		/// <summary>Fires (now, or at the commit their FireTime names) the enabled rules of a kind on the given type.</summary>
		private void Raise(Type ruleKind, Type elementType, Action<Rule> fire)
		{
			if (RollingBack)
			{
				return;
			}
			foreach (RuleManager.Entry entry in RuleManager.Match(ruleKind, elementType))
			{
				Transaction current = TransactionManager.CurrentTransaction;
				if (current == null || entry.FireTime == TimeToFire.Inline)
				{
					fire(entry.Rule);
				}
				else
				{
					current.Pending.Add(new Transaction.PendingRule(entry, () => fire(entry.Rule)));
				}
			}
		}
	}

	/// <summary>
	/// Begins transactions and knows the current one.
	/// </summary>
	public class TransactionManager
	{
		private readonly Store store;
		private readonly Stack<Transaction> active = new Stack<Transaction>();

		internal TransactionManager(Store store)
		{
			this.store = store;
		}

		public Transaction CurrentTransaction
		{
			get { return active.Count > 0 ? active.Peek() : null; }
		}

		public Transaction BeginTransaction()
		{
			return BeginTransaction(string.Empty, false);
		}

		public Transaction BeginTransaction(string transactionName)
		{
			return BeginTransaction(transactionName, false);
		}

		public Transaction BeginTransaction(string transactionName, bool isSerializing)
		{
			Transaction transaction = new Transaction(store, CurrentTransaction, transactionName, isSerializing);
			active.Push(transaction);
			return transaction;
		}

		internal void End(Transaction transaction)
		{
			if (active.Count > 0 && active.Peek() == transaction)
			{
				active.Pop();
			}
		}
	}

	/// <summary>
	/// A unit of change. Commit keeps the changes and fires the rules waiting for it; disposing an
	/// uncommitted transaction rolls its changes back.
	/// </summary>
	public class Transaction : IDisposable
	{
		internal sealed class PendingRule
		{
			internal PendingRule(RuleManager.Entry entry, Action fire)
			{
				Entry = entry;
				Fire = fire;
			}

			internal RuleManager.Entry Entry { get; private set; }
			internal Action Fire { get; private set; }
		}

		private readonly Store store;
		internal readonly List<Action> UndoLog = new List<Action>();
		internal readonly List<PendingRule> Pending = new List<PendingRule>();

		internal Transaction(Store store, Transaction parent, string name, bool isSerializing)
		{
			this.store = store;
			Parent = parent;
			Name = name;
			IsSerializing = isSerializing;
			Context = parent != null ? parent.TopLevelTransaction.Context : new TransactionContext();
		}

		public string Name { get; private set; }
		public Transaction Parent { get; private set; }
		public bool IsSerializing { get; private set; }
		public bool IsActive { get; private set; } = true;
		public TransactionContext Context { get; private set; }
		public Store Store { get { return store; } }

		public Transaction TopLevelTransaction
		{
			get { return Parent == null ? this : Parent.TopLevelTransaction; }
		}

		/// <summary>
		/// Fires the rules due at this commit (local-commit rules; at the top level, all), then keeps the changes.
		/// </summary>
		public void Commit()
		{
			if (!IsActive)
			{
				throw new InvalidOperationException("The transaction is no longer active.");
			}
			FireRules(Parent == null);
			IsActive = false;
			store.TransactionManager.End(this);
			if (Parent != null)
			{
				Parent.UndoLog.AddRange(UndoLog);
				Parent.Pending.AddRange(Pending);
			}
		}

		private void FireRules(bool all)
		{
			while (true)
			{
				PendingRule next = Pending.Where(p => all || p.Entry.FireTime == TimeToFire.LocalCommit)
					.OrderBy(p => p.Entry.Priority).FirstOrDefault();
				if (next == null)
				{
					return;
				}
				Pending.Remove(next);
				next.Fire();
			}
		}

		/// <summary>Undoes every change of this transaction, newest first.</summary>
		public void Rollback()
		{
			if (!IsActive)
			{
				return;
			}
			bool wasRollingBack = store.RollingBack;
			store.RollingBack = true;
			try
			{
				for (int i = UndoLog.Count - 1; i >= 0; i--)
				{
					UndoLog[i]();
				}
			}
			finally
			{
				store.RollingBack = wasRollingBack;
			}
			UndoLog.Clear();
			Pending.Clear();
			IsActive = false;
			store.TransactionManager.End(this);
		}

		public void Dispose()
		{
			if (IsActive)
			{
				Rollback();
			}
		}
	}

	/// <summary>Data shared by a transaction and the transactions nested in it.</summary>
	public class TransactionContext
	{
		public TransactionContext()
		{
			ContextInfo = new Dictionary<object, object>();
		}

		public Dictionary<object, object> ContextInfo { get; private set; }
	}

	#region Rules
	public enum TimeToFire
	{
		TopLevelCommit,
		LocalCommit,
		Inline
	}

	/// <summary>Names the domain class (and its descendants) that a rule watches, and when it fires.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RuleOnAttribute : Attribute
	{
		public RuleOnAttribute(Type typeRuleOn)
		{
			TypeRuleOn = typeRuleOn;
			FireTime = TimeToFire.TopLevelCommit;
		}

		public Type TypeRuleOn { get; private set; }
		public TimeToFire FireTime { get; set; }
		public int Priority { get; set; }
		public bool InitiallyDisabled { get; set; }
	}

	/// <summary>Base class of rules.</summary>
	public abstract class Rule
	{
	}

	public abstract class AddRule : Rule
	{
		public virtual void ElementAdded(ElementAddedEventArgs e) { }
	}

	public abstract class DeleteRule : Rule
	{
		public virtual void ElementDeleted(ElementDeletedEventArgs e) { }
	}

	public abstract class ChangeRule : Rule
	{
		public virtual void ElementPropertyChanged(ElementPropertyChangedEventArgs e) { }
	}

	public abstract class RolePlayerChangeRule : Rule
	{
		public virtual void RolePlayerChanged(RolePlayerChangedEventArgs e) { }
	}

	public abstract class RolePlayerPositionChangeRule : Rule
	{
		public virtual void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e) { }
	}

	/// <summary>
	/// The rules of the loaded domain models, each enabled unless declared InitiallyDisabled.
	/// </summary>
	public class RuleManager
	{
		internal sealed class Entry
		{
			internal Rule Rule;
			internal RuleOnAttribute On;
			internal bool Enabled;
			internal TimeToFire FireTime { get { return On.FireTime; } }
			internal int Priority { get { return On.Priority; } }
		}

		private readonly List<Entry> entries = new List<Entry>();

		internal RuleManager(Store store)
		{
		}

		internal void AddRules(IEnumerable<Type> types)
		{
			foreach (Type type in types.Where(t => typeof(Rule).IsAssignableFrom(t) && !t.IsAbstract && entries.All(e => e.Rule.GetType() != t)))
			{
				Rule rule = (Rule)Activator.CreateInstance(type, true);
				foreach (RuleOnAttribute on in type.GetCustomAttributes(typeof(RuleOnAttribute), false))
				{
					entries.Add(new Entry { Rule = rule, On = on, Enabled = !on.InitiallyDisabled });
				}
			}
		}

		internal IEnumerable<Entry> Match(Type ruleKind, Type elementType)
		{
			return entries.Where(e => e.Enabled && ruleKind.IsInstanceOfType(e.Rule) && e.On.TypeRuleOn.IsAssignableFrom(elementType)).ToList();
		}

		public void EnableRule(Type ruleType)
		{
			foreach (Entry entry in entries.Where(e => e.Rule.GetType() == ruleType))
			{
				entry.Enabled = true;
			}
		}
	}
	#endregion

	#region Event arguments
	public class ElementAddedEventArgs : EventArgs
	{
		public ElementAddedEventArgs(ModelElement element)
		{
			ModelElement = element;
		}

		public ModelElement ModelElement { get; private set; }
	}

	public class ElementDeletedEventArgs : EventArgs
	{
		public ElementDeletedEventArgs(ModelElement element)
		{
			ModelElement = element;
		}

		public ModelElement ModelElement { get; private set; }
	}

	public class ElementPropertyChangedEventArgs : EventArgs
	{
		public ElementPropertyChangedEventArgs(ModelElement element, DomainPropertyInfo domainProperty, object oldValue, object newValue)
		{
			ModelElement = element;
			DomainProperty = domainProperty;
			OldValue = oldValue;
			NewValue = newValue;
		}

		public ModelElement ModelElement { get; private set; }
		public DomainPropertyInfo DomainProperty { get; private set; }
		public object OldValue { get; private set; }
		public object NewValue { get; private set; }
	}

	public class RolePlayerChangedEventArgs : EventArgs
	{
		public RolePlayerChangedEventArgs(ElementLink link, DomainRoleInfo domainRole, ModelElement oldRolePlayer, ModelElement newRolePlayer)
		{
			ElementLink = link;
			DomainRole = domainRole;
			OldRolePlayer = oldRolePlayer;
			NewRolePlayer = newRolePlayer;
		}

		public ElementLink ElementLink { get; private set; }
		public DomainRoleInfo DomainRole { get; private set; }
		public DomainRelationshipInfo DomainRelationship { get { return DomainRole.DomainRelationship; } }
		public ModelElement OldRolePlayer { get; private set; }
		public ModelElement NewRolePlayer { get; private set; }
	}

	public class RolePlayerOrderChangedEventArgs : EventArgs
	{
		public RolePlayerOrderChangedEventArgs(ElementLink link, DomainRoleInfo sourceDomainRole, ModelElement sourceElement, int oldOrdinal, int newOrdinal)
		{
			ElementLink = link;
			SourceDomainRole = sourceDomainRole;
			SourceElement = sourceElement;
			OldOrdinal = oldOrdinal;
			NewOrdinal = newOrdinal;
		}

		public ElementLink ElementLink { get; private set; }
		public DomainRoleInfo SourceDomainRole { get; private set; }
		public DomainRoleInfo CounterpartDomainRole { get { return SourceDomainRole.OppositeDomainRole; } }
		public DomainRelationshipInfo DomainRelationship { get { return SourceDomainRole.DomainRelationship; } }
		public ModelElement SourceElement { get; private set; }
		public ModelElement CounterpartRolePlayer { get { return DomainRoleInfo.GetRolePlayer(ElementLink, CounterpartDomainRole.Id); } }
		public int OldOrdinal { get; private set; }
		public int NewOrdinal { get; private set; }
	}
	#endregion
}
