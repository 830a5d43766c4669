namespace Elvelio.MvvmLight.Tools.ViewModelDiagram {
	#region Using directives

	using System;
	using System.ComponentModel;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Validation;
	using System.Globalization;

	#endregion

	#region Model element

	/// <summary>
	/// Model definition for the ViewModelDiagram DSL.
	/// </summary>
	[ValidationState(ValidationState.Enabled)]
	[DomainModelOwner(typeof(ViewModelDiagramDomainModel))]
	[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Model.Description", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Model.DisplayName", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[System.ComponentModel.Design.HelpKeyword("Model")]
	[CLSCompliant(true)]
	[DomainObjectId("a96ed592-90ee-44ce-802b-dc0bbae353a5")]
	public class Model : ModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Model domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xa96ed592U, 0x90ee, 0x44ce, 0x80, 0x2b, 0xdc, 0x0b, 0xba, 0xe3, 0x53, 0xa5);

	#region Constructor

	/// <summary>
	/// ViewModelDiagram DSL Model domain class constructor.
	/// </summary>
	/// <param name='store'>Store in which new instance is to live</param>
	/// <param name='propertyAssignments'>Property assignments for new instance</param>
	public Model(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(Model.DomainClassId) : null), propertyAssignments)
	{
	}

		#endregion

		#region Constructor, domain class Id

		/// <summary>
		/// ViewModelDiagram DSL Model domain class constructor.
		/// </summary>
		/// <param name='partition'>Partition where instance is to live</param>
		/// <param name='propertyAssignments'>Property assignments for new instance</param>
		public Model(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
        {
		}

	#endregion

	#endregion

		#region Domain Properties
		#endregion

		#region Relationships
		#region ModelHasViewModels

		/// <summary>
		/// ViewModels collection. This property returns an empty semantic collection if no related instances exist. This property never returns null.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel> ViewModels
		{
			// The debugger steps over these accessors instead of into them.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The getter never returns null. With no linked ViewModels it returns an empty
				// collection.
				return this.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels.ModelDomainRoleId);
			}
		}
		#endregion

		#region ModelHasFrameworks

		/// <summary>
		/// Frameworks property.
		/// </summary>
		/// <remarks>
		/// The property getter returns null if no related instance exists. 
		/// The setter creates the relationship if the assigned value is not null. When linking to an element created in the same transaction, 
		/// make sure the element is created before the property setter is called.
		/// </remarks>
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework Frameworks
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This gives null when no Framework is linked, or when the linked element is not a
				// Framework.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.ModelDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.ModelDomainRoleId, value);
			}
		}

		#endregion

		#endregion

		#region Store event handlers
		#region Merging
		/// <summary>
		/// A ViewModel can always be merged in, but a Framework only while none is linked, so a
		/// model never ends up with two Framework links. A null root element and any other class
		/// are left to the base rule.
		/// </summary>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			// A null prototype is rejected before any role checks.
			if (elementGroupPrototype == null)
			{
				throw new global::System.ArgumentNullException("elementGroupPrototype");
			}
			if (rootElement != null)
			{
				DomainClassInfo metaClass = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (metaClass.IsDerivedFrom(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel.DomainClassId))
					return true;
				if (metaClass.IsDerivedFrom(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework.DomainClassId))
				{
					// Frameworks holds a single element, so a second drop is refused here instead
					// of silently replacing the existing link.
					if (Frameworks != null)
						return false;
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}
			// The ViewModel test comes before the Framework test. Each branch returns, so an
			// element is related by at most one relationship.
			ViewModel sourceTypedElement0 = sourceElement as ViewModel;
			if (sourceTypedElement0 != null)
			{
				this.ViewModels.Add(sourceTypedElement0);
				return;
			}
			Framework sourceTypedElement1 = sourceElement as Framework;
			if (sourceTypedElement1 != null)
			{
				// The setter creates the ModelHasFrameworks link. CanMerge has already refused a
				// second Framework.
				this.Frameworks = sourceTypedElement1;
				return;
			}
			// Extension elements are not related to the model when the top-level transaction
			// context carries this key. Without it they go to the base merge. This reads the
			// current transaction, so it expects to run inside one.
			if (sourceElement is Microsoft.VisualStudio.Modeling.ExtensionElement && sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey("{9DAFD42A-DC0E-4d78-8C3F-8266B2CF8B33}"))
				return;
			base.MergeRelate(sourceElement, elementGroup);
		}

		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}
			ViewModel sourceTypedElement0 = sourceElement as ViewModel;
			if (sourceTypedElement0 != null)
			{
				// Only links between this model and this element are deleted, using both role ids,
				// and the elements themselves stay. An element with no link leaves the loop empty.
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels.GetLinks(this, sourceTypedElement0))
				{
					link.Delete(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels.ModelDomainRoleId, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasViewModels.ViewModelsDomainRoleId);
				}
				return;
			}
			Framework sourceTypedElement1 = sourceElement as Framework;
			if (sourceTypedElement1 != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.GetLinks(this, sourceTypedElement1))
				{
					link.Delete(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.ModelDomainRoleId, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.FrameworksDomainRoleId);
				}
				return;
			}
			base.MergeDisconnect(sourceElement);
		}
		#endregion
		#endregion

		#region Validation Methods
		/// <summary>
		/// Validates instances of Model. This method is called by the validation system when performing full or partial model validation to log violations.
		/// </summary>
		/// <param name="context">Validation context.</param>
		[ValidationMethod(ValidationCategories.Menu | ValidationCategories.Save | ValidationCategories.Open) ]
		private void ValidateModelMultiplicity(ValidationContext context)
		{
			if (Frameworks == null) 
			{
				// A missing Framework is logged as error DSL0001 on menu, save and open
				// validation. "Model" and "Frameworks" fill the resource's format placeholders.
				context.LogViolation(Microsoft.VisualStudio.Modeling.Validation.ViolationType.Error, string.Format(CultureInfo.CurrentCulture,  global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager.GetString("MinimumMultiplicityMissingLink"), "Model", "", "Frameworks"), "DSL0001", this);
			}
		}

		/// <summary>
		/// Monikers require uniqueness among all Named Elements within the same top level element.  Custom validation method to identify elements with duplicate names.
		/// </summary>
		/// <param name="context">Validation context.</param>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Menu | ValidationCategories.Load) ]
		private void ValidateMonikerAmbiguity(ValidationContext context)
		{ 
			// Moniker resolution is not necessary when we are in serialization mode.
			if(this.Store.InSerializationTransaction)
				return;
            // Each top-level element's domain model id selects a resolver. Models without an
            // entry, or with a null entry, are not checked.
            System.Collections.Generic.IDictionary<System.Guid, IMonikerResolver> resolvers =
                ViewModelDiagramSerializationHelper.Instance.GetMonikerResolvers(this.Store);
			foreach(global::Microsoft.VisualStudio.Modeling.ModelElement element in this.Store.ElementDirectory.AllElements)
			{
				Guid domainModelId = element.GetDomainClass().DomainModel.Id;
				IMonikerResolver resolver = null;
				if(resolvers.TryGetValue(domainModelId, out resolver) && resolver != null)
				{
                    SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
					if(simpleResolver != null)
					{
						try
						{
							// A duplicate moniker throws AmbiguousMonikerException. It is logged
							// against both elements and the scan goes on, so every duplicate is
							// reported in one pass.
							simpleResolver.ProcessAddedElement(element);
						}
						catch (AmbiguousMonikerException exception)
						{
							context.LogError(String.Format(CultureInfo.CurrentCulture,  global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"), exception.Moniker, global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(element), global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(exception.Element)), "AmbiguousMoniker", this, exception.Element);
						}
					}
				}
			}
			// Resolvers are reset after the scan so the names registered during this check do not
			// linger in later resolution. This runs before Clear, which drops the references
			// needed to reach them.
			foreach(IMonikerResolver resolver in resolvers.Values)
			{
				SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
				if(simpleResolver != null)
					simpleResolver.Reset();
			}
			
			resolvers.Clear();
		}
		#endregion
	}
	#endregion
}
