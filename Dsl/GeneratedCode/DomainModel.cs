#pragma warning disable 1591

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ViewModelDiagramDomainModel domain model

	/// <summary>
	/// DomainModel ViewModelDiagramDomainModel
	/// </summary>
	[global::System.CLSCompliant(true)]
	public class ViewModelDiagramDomainModel : global::Microsoft.VisualStudio.Modeling.DomainModel
	{
		#region Constructor, domain model Id

		/// <summary>
		/// ViewModelDiagramDomainModel domain model Id.
		/// </summary>
		public static readonly global::System.Guid DomainModelId = new global::System.Guid(0x3f2c9a3e, 0x5b7d, 0x4c1e, 0x9a, 0x6f, 0x2d, 0x8e, 0x4b, 0x1c, 0x7a, 0x05);

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store containing the domain model.</param>
		public ViewModelDiagramDomainModel(global::Microsoft.VisualStudio.Modeling.Store store)
			: base(store, DomainModelId)
		{
		}

		#endregion
		#region Domain model reflection

		/// <summary>
		/// Gets the list of generated domain model types (classes, rules, relationships).
		/// </summary>
		/// <returns>List of types.</returns>
		protected sealed override global::System.Type[] GetGeneratedDomainModelTypes()
		{
			// Every rule that EnableDiagramRules or SubscribeCompartmentItemsEvents enables
			// appears in this list alongside the domain classes, relationships and shapes.
			return new global::System.Type[]
			{
				typeof(Model),
				typeof(ViewModel),
				typeof(ViewModelProperty),
				typeof(ViewModelCommand),
				typeof(ViewModelEvent),
				typeof(ViewModelNamespace),
				typeof(Framework),
				typeof(ModelHasViewModels),
				typeof(ViewModelHasViewModelProperty),
				typeof(ViewModelHasViewModelCommand),
				typeof(ViewModelHasViewModelNamespace),
				typeof(ViewModelHasViewModelEvent),
				typeof(Aggregate),
				typeof(ModelHasFrameworks),
				typeof(Locate),
				typeof(Inherit),
				typeof(ViewModelDiagramDiagram),
				typeof(ViewModelConnector),
				typeof(LocateConnector),
				typeof(InheritConnector),
				typeof(ViewModelShape),
				typeof(FrameworkShape),
				typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.FixUpDiagram),
				typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.DecoratorPropertyChanged),
				typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ConnectorRolePlayerChanged),
				typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemAddRule),
				typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemDeleteRule),
				typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemChangeRule),
				typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemRolePlayerChangeRule),
				typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemRolePlayerPositionChangeRule),
			};
		}

		#endregion
		#region Resource manager

		private static global::System.Resources.ResourceManager resourceManager;

		/// <summary>
		/// The base name of this model's resources.
		/// </summary>
		public const string ResourceBaseName = "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx";

		/// <summary>
		/// Gets the DomainModel's ResourceManager. If the ResourceManager does not already exist, then it is created.
		/// </summary>
		public static global::System.Resources.ResourceManager SingletonResourceManager
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The manager is created on first use and then reused for every later lookup in
				// the process.
				if (ViewModelDiagramDomainModel.resourceManager == null)
				{
					ViewModelDiagramDomainModel.resourceManager = new global::System.Resources.ResourceManager(ResourceBaseName, typeof(ViewModelDiagramDomainModel).Assembly);
				}
				return ViewModelDiagramDomainModel.resourceManager;
			}
		}

		#endregion
		#region Diagram rule helpers

		/// <summary>
		/// Enables rules in this domain model related to diagram fixup for the given store.
		/// If diagram data will be loaded into the store, this method should be called first to ensure
		/// that the diagram behaves correctly.
		/// </summary>
		public static void EnableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			if (store == null) throw new global::System.ArgumentNullException("store");

			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// All these rules are declared with InitiallyDisabled = true. Until this method runs
			// in a store, added elements and links get no shapes and compartments stay empty.
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ConnectorRolePlayerChanged));
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemAddRule));
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemDeleteRule));
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemChangeRule));
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemRolePlayerChangeRule));
			ruleManager.EnableRule(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.CompartmentItemRolePlayerPositionChangeRule));
		}

		#endregion
	}

	#region Helper class: ViewModelDiagramHelpKeywordHelperBase

	/// <summary>
	/// Encapsulates the Help keywords for ViewModelDiagramDomainModel.
	/// </summary>
	public abstract class ViewModelDiagramHelpKeywordHelperBase
	{
		/// <summary>
		/// The Dictionary of Help keywords for ViewModelDiagramDomainModel.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, string> helpKeywords;

		/// <summary>
		/// Creates a new instance of the <c>ViewModelDiagramHelpKeywordHelperBase</c> class.
		/// </summary>
		protected ViewModelDiagramHelpKeywordHelperBase()
		{
		}

		/// <summary>
		/// Initializes this object.
		/// </summary>
		protected virtual void Initialize()
		{
			// Calling Initialize again replaces the whole dictionary. The capacity matches the
			// eight entries added below.
			this.helpKeywords = new global::System.Collections.Generic.Dictionary<string, string>(8);
			// The keys are runtime type full names. None of them contains a slash, so role and
			// property lookups find nothing unless a subclass adds such keys.
			this.helpKeywords.Add("Elvelio.MvvmLight.Tools.ViewModelDiagram.Model", "Model");
			this.helpKeywords.Add("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel", "ViewModel");
			this.helpKeywords.Add("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty", "Property");
			this.helpKeywords.Add("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand", "Command");
			this.helpKeywords.Add("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent", "Event");
			this.helpKeywords.Add("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace", "Namespace");
			this.helpKeywords.Add("Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework", "Framework");
			this.helpKeywords.Add("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate", "Aggregate");
		}

		/// <summary>
		/// Gets the dictionary of Help keywords for ViewModelDiagramDomainModel.
		/// </summary>
		protected global::System.Collections.Generic.IDictionary<string, string> HelpKeywords
		{
			get
			{
				if (this.helpKeywords == null)
				{
					this.helpKeywords = new global::System.Collections.Generic.Dictionary<string, string>(10);
				}
				return this.helpKeywords;
			}
		}

		/// <summary>
		/// Gets the Help keyword for the specified model element.
		/// </summary>
		/// <param name="modelElement">The model element requesting Help Keyword support.</param>
		public virtual string GetHelpKeyword(global::Microsoft.VisualStudio.Modeling.ModelElement modelElement)
		{
			if (modelElement == null)
			{
				throw new global::System.ArgumentNullException("modelElement");
			}
			// The dictionary is filled lazily on the first lookup through any of the three Get
			// methods.
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			string helpKeyword;
			// The match is on the exact runtime type. A class derived from ViewModel has a
			// different full name and gets an empty keyword.
			if (this.helpKeywords.TryGetValue(modelElement.GetType().FullName, out helpKeyword))
			{
				return helpKeyword;
			}
			// An unknown element gives an empty string, never null.
			return string.Empty;
		}

		/// <summary>
		/// Gets the Help keyword for the specified model relationship role.
		/// </summary>
		/// <param name="domainRole">The model relationship role requesting Help Keyword support.</param>
		public virtual string GetDomainRoleHelpKeyword(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo domainRole)
		{
			if (domainRole == null)
			{
				throw new global::System.ArgumentNullException("domainRole");
			}
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			string helpKeyword;
			// The key is "<relationship implementation class full name>/<role name>", joined by a
			// single slash.
			if (this.helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "/" + domainRole.Name, out helpKeyword))
			{
				return helpKeyword;
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the Help keyword for the specified domain property.
		/// </summary>
		/// <param name="domainProperty">The domain property requesting Help Keyword support.</param>
		public virtual string GetDomainPropertyHelpKeyword(global::Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainProperty)
		{
			if (domainProperty == null)
			{
				throw new global::System.ArgumentNullException("domainProperty");
			}
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			string helpKeyword;
			// The key is "<owning class full name>/<property name>". A property is looked up by
			// the class that declares it, not by the element's runtime type.
			if (this.helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "/" + domainProperty.Name, out helpKeyword))
			{
				return helpKeyword;
			}
			return string.Empty;
		}
	}

	#endregion

	#region Helper class: ViewModelDiagramHelpKeywordHelper

	/// <summary>
	/// Encapsulates the Help keywords for ViewModelDiagramDomainModel.
	/// </summary>
	public class ViewModelDiagramHelpKeywordHelper : ViewModelDiagramHelpKeywordHelperBase
	{
		/// <summary>
		/// Protected constructor to prevent direct instantiation.
		/// </summary>
		protected ViewModelDiagramHelpKeywordHelper()
		{
		}

		/// <summary>
		/// Gets the Singleton instance of the <c>ViewModelDiagramHelpKeywordHelper</c> class.
		/// </summary>
		public static ViewModelDiagramHelpKeywordHelper Instance
		{
			get
			{
				// The singleton is created on first access. The protected constructor leaves this
				// property and subclasses as the only ways to get an instance.
				if (ViewModelDiagramHelpKeywordHelper.helpKeywordHelper == null)
				{
					ViewModelDiagramHelpKeywordHelper.helpKeywordHelper = new ViewModelDiagramHelpKeywordHelper();
				}
				return ViewModelDiagramHelpKeywordHelper.helpKeywordHelper;
			}
		}

		/// <summary>
		/// Singleton ViewModelDiagramHelpKeywordHelper field.
		/// </summary>
		private static ViewModelDiagramHelpKeywordHelper helpKeywordHelper;
	}

	#endregion
	#endregion
}
