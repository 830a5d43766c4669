#pragma warning disable 1591

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ViewModelDiagramDomainModel domain model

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
			this.helpKeywords = new global::System.Collections.Generic.Dictionary<string, string>(8);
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
			if ((object)modelElement == null)
			{
				throw new global::System.ArgumentNullException("modelElement");
			}
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			string helpKeyword;
			if (this.helpKeywords.TryGetValue(modelElement.GetType().FullName, out helpKeyword))
			{
				return helpKeyword;
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the Help keyword for the specified model relationship role.
		/// </summary>
		/// <param name="domainRole">The model relationship role requesting Help Keyword support.</param>
		public virtual string GetDomainRoleHelpKeyword(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo domainRole)
		{
			if ((object)domainRole == null)
			{
				throw new global::System.ArgumentNullException("domainRole");
			}
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			string helpKeyword;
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
			if ((object)domainProperty == null)
			{
				throw new global::System.ArgumentNullException("domainProperty");
			}
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			string helpKeyword;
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
