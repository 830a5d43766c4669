namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Runtime.CompilerServices;
	using System.Text;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Validation;

    /// <summary>
    /// DomainClass Framework
    /// </summary>
    [CLSCompliant(true)]
	[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::System.ComponentModel.Design.HelpKeyword("Framework")]
	[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
    [DomainObjectId("d0fdebc1-847d-4d57-9651-636742c8aee3")]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	public class Framework : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region Constructor, domain class Id
		/// <summary>
		/// Framework domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd0fdebc1, 0x847d, 0x4d57, 0x96, 0x51, 0x63, 0x67, 0x42, 0xc8, 0xae, 0xe3);
		/// <summary>
		/// Framework FrameworkName domain property Id.
		/// </summary>
		public static readonly global::System.Guid FrameworkNameDomainPropertyId = new global::System.Guid(0x41f99e7c, 0x38f1, 0x484a, 0x95, 0x0d, 0x1d, 0xb7, 0x1c, 0x88, 0x0c, 0x74);

		/// <summary>
		/// Framework Name domain property Id.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0x33ec7fe9, 0x48e1, 0x4bec, 0x9c, 0x9c, 0x47, 0xc9, 0xcb, 0x97, 0x5a, 0xee);

		/// <summary>
		/// Initializes a new instance of <see cref="Framework"/>.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Framework(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Framework"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Framework(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region FrameworkName domain property code

		/// <summary>
		/// FrameworkName domain property 'FrameworkName'.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework/FrameworkName.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework/FrameworkName.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkType.MVVMToolkit)]
		[DomainObjectId("41f99e7c-38f1-484a-950d-1db71c880c74")]
		public global::Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkType FrameworkName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the field directly; only writes are routed through the handler.
				return this.frameworkNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the singleton handler rather than the field, so ValueChanging
				// and ValueChanged fire around the change. Assigning frameworkNamePropertyStorage
				// directly would store the value without either notification.
				FrameworkNamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Storage for FrameworkName.
		/// </summary>
		private global::Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkType frameworkNamePropertyStorage;

		/// <summary>
		/// FrameworkName domain property code.
		/// </summary>
		internal sealed class FrameworkNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Framework, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkType>
		{
			#region Constructor, domain property Id
			/// <summary>
			/// FrameworkName property handler constructor
			/// </summary>
			private FrameworkNamePropertyHandler()
				: base()
			{
			}
			/// <summary>
			/// FrameworkName property handler singleton
			/// </summary>
			public static readonly FrameworkNamePropertyHandler Instance = new FrameworkNamePropertyHandler();
			/// <summary>
			/// FrameworkName domain property Id
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This Id must equal the DomainObjectId on FrameworkName, since the handler is
					// matched to the property through it.
					return FrameworkNameDomainPropertyId;
				}
			}
			#endregion
			#region Getter, Setter
			/// <summary>
			/// FrameworkName property value handler.
			/// </summary>
			/// <param name="element">Element which is owning the property</param>
			/// <returns>Value returned from the property.</returns>
			public sealed override global::Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkType GetValue(Framework element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				return element.frameworkNamePropertyStorage;
			}
			/// <summary>
			/// FrameworkName property value handler.
			/// <param name="element">Element which is owning the property</param>
			/// <param name="newValue">New value to be set.</param>
			/// </summary>
			public sealed override void SetValue(Framework element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkType newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkType oldValue = this.GetValue(element);
				// Assigning the value the property already holds is a no-op, so no change
				// notifications are raised for it.
				if (newValue != oldValue)
				{
					// Order matters: ValueChanging runs while the field still holds the old value,
					// and ValueChanged runs only after the new value is stored.
					base.ValueChanging(element, oldValue, newValue);
					element.frameworkNamePropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}
		#endregion
		#region Name domain property code

		/// <summary>
		/// Name domain property 'Name'.
		/// </summary>
		[ElementName]
		[DomainObjectId("33ec7fe9-48e1-4bec-9c9c-47c9cb975aee")]
		[global::System.ComponentModel.DefaultValue("Framework")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework/Name.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework/Name.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Starts as "Framework", the same text as the DefaultValue attribute and the
				// default the serializer leaves out when saving.
				return this.namePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Same routing as FrameworkName: the handler compares the values, raises the
				// notifications and stores the result.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Storage for Name.
		/// </summary>
		private string namePropertyStorage = "Framework";

		/// <summary>
		/// Name domain property code.
		/// </summary>
		internal sealed class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Framework, global::System.String>
		{
			#region Constructor, domain property Id
			/// <summary>
			/// Name property handler constructor
			/// </summary>
			private NamePropertyHandler()
				: base()
			{
			}
			/// <summary>
			/// Name property handler singleton
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
			/// <summary>
			/// Name domain property Id
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This Id must equal the DomainObjectId on Name, since the handler is matched
					// to the property through it.
					return NameDomainPropertyId;
				}
			}
			#endregion
			#region Getter, Setter
			/// <summary>
			/// Name property value handler.
			/// </summary>
			/// <param name="element">Element which is owning the property</param>
			/// <returns>Value returned from the property.</returns>
			public sealed override global::System.String GetValue(Framework element)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				return element.namePropertyStorage;
			}
			/// <summary>
			/// Name property value handler.
			/// <param name="element">Element which is owning the property</param>
			/// <param name="newValue">New value to be set.</param>
			/// </summary>
			public sealed override void SetValue(Framework element, global::System.String newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}

				global::System.String oldValue = this.GetValue(element);
				// String inequality compares contents, not references, and treats null as a value.
				// A change from null to "" counts as a change, while null to null does not.
				if (newValue != oldValue)
				{
					base.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}
		#endregion
		#region Opposite role accessors
		/// <summary>
        /// Framework opposite role Model.
        /// </summary>
		public virtual Model Model
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Passes the role this Framework plays in ModelHasFrameworks and yields the Model
				// at the other end. It yields null when the Framework is not linked to a Model.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.FrameworksDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Uses the same role Id as the getter, so the link set here is the one the getter
				// reads back.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.FrameworksDomainRoleId, value);
			}
		}
		/// <summary>
		/// Framework opposite role ViewModel.
		/// </summary>
		public virtual ViewModel ViewModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// GetLinkedElement is given the role this Framework plays in Locate and returns
				// the element at the other end. It returns null when no Locate link exists.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.FrameworkDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Uses the same Locate role Id as the getter, so the ViewModel set here is the one
				// the getter and the multiplicity check see.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate.FrameworkDomainRoleId, value);
			}
		}
		#endregion
		#region Validation methods
		/// <summary>
		/// Validates Framework.ViewModel multiplicity constraint.
		/// </summary>
		[ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		private void ValidateFrameworkMultiplicity(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// A Framework with no ViewModel link fails validation as an error when the model is
			// saved, opened or validated from the menu. The message arguments are the class name,
			// this element's Name and the missing role.
			if (this.ViewModel == null)
			{
				// Log an error
				context.LogViolation(
					global::Microsoft.VisualStudio.Modeling.Validation.ViolationType.Error,
					string.Format(CultureInfo.CurrentCulture, ViewModelDiagramDomainModel.SingletonResourceManager.GetString("MinimumMultiplicityMissingLink"), "Framework", this.Name, "ViewModel"),
					// This error corresponds to error DSL0001
					"DSL0001",
					this
				);
			}
		}
		#endregion
	}
}
