using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	/// <summary>
	/// DomainClass ViewModel
	/// Guid: e57da9f5-e46d-46e5-aa08-3e0b2e53a33e
	/// </summary>
	[ValidationState(ValidationState.Enabled)]
	[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::System.Diagnostics.DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[global::System.ComponentModel.Design.HelpKeyword("ViewModel")]
	[global::System.CLSCompliant(true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	[DomainObjectId("e57da9f5-e46d-46e5-aa08-3e0b2e53a33e")]
	public class ViewModel : ModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ViewModel domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xe57da9f5, 0xe46d, 0x46e5, 0xaa, 0x08, 0x3e, 0x0b, 0x2e, 0x53, 0xa3, 0x3e);
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public ViewModel(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public ViewModel(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain Properties
		
		#region NameDomainProperty

		/// <summary>
		/// Name id is: fb72b73f-ec4e-4ebf-a776-88853a9228fa
		/// </summary>
		public static readonly Guid NameDomainPropertyId = new Guid(0xfb72b73f, 0xec4e, 0x4ebf, 0xa7, 0x76, 0x88, 0x85, 0x3a, 0x92, 0x28, 0xfa);

		/// <summary>
		/// Storage for Name
		/// </summary>
		private string namePropertyStorage = string.Empty;

		/// <summary>
		/// Gets or sets the value of Name domain property.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel/Name.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel/Name.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[ElementName]
		[DefaultValue("")]
		[DomainObjectId("fb72b73f-ec4e-4ebf-a776-88853a9228fa")]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads bypass the handler and raise no events.
				return this.namePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The write goes through the handler so change notifications are raised; assigning
				// namePropertyStorage directly would skip them.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// NamePropertyHandler: This class handles events for the Name domain property
		/// </summary>
		internal sealed class NamePropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ViewModel, string>
		{
			#region Singleton
			/// <summary>
			/// NamePropertyHandler singleton
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
			/// <summary>
			/// The private constructor keeps Instance the only handler. It holds no state, so one
			/// instance serves every ViewModel.
			/// </summary>
			private NamePropertyHandler() {}
			#endregion
			
			#region Methods
			/// <summary>
			/// Gets the value of this property.
			/// </summary>
			/// <param name="element">ModelElement whose value is read.</param>
			 public sealed override string GetValue(ViewModel element)
			 {
			 	if (element == null)
			 		throw new System.ArgumentNullException("element");
			 	return element.namePropertyStorage;
			 }
			/// <summary>
			/// Sets the value of this property.
			/// </summary>
			/// <param name="element">ModelElement to which the value is being applied.</param>
			/// <param name="newValue">The new property value.</param>
			 public sealed override void SetValue(ViewModel element, string newValue) 
			 {
			 	if (element == null)
			 		throw new System.ArgumentNullException("element");
			 	// Reading through GetValue means the comparison uses the same value the getter
			 	// returns.
			 	string oldValue = GetValue(element);
			 	// The string != operator compares text, so assigning an equal value raises no
			 	// ValueChanging or ValueChanged and leaves the storage untouched. Null and the
			 	// empty starting value count as different, so setting null fires both events and
			 	// stores null, which the getter then returns.
			 	if (newValue != oldValue)
			 	{
			 		// ValueChanging runs while the old value is still stored, and ValueChanged
			 		// runs after the write. Moving the assignment outside this pair would let
			 		// handlers see the wrong value.
			 		ValueChanging(element, oldValue, newValue);
			 		element.namePropertyStorage = newValue;
			 		ValueChanged(element, oldValue, newValue);
			 	}
			 }

			#endregion
			#region Properties
			
			/// <summary>
			/// Gets the DomainProperty Id.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				// This id ties the handler to the Name property. It must match
				// NameDomainPropertyId, or the change events would be reported against another
				// property.
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return NameDomainPropertyId; }
			}

			#endregion
		}
		
		#endregion//NameDomainProperty
		
		#region BaseClassDomainProperty

		/// <summary>
		/// BaseClass id is: 5d4d26de-e66a-4616-8b78-d4bd443d61f4
		/// </summary>
		public static readonly Guid BaseClassDomainPropertyId = new Guid(0x5d4d26de, 0xe66a, 0x4616, 0x8b, 0x78, 0xd4, 0xbd, 0x44, 0x3d, 0x61, 0xf4);

		/// <summary>
		/// Storage for BaseClass
		/// </summary>
		private string baseClassPropertyStorage = string.Empty;

		/// <summary>
		/// Gets or sets the value of BaseClass domain property.
		/// </summary>
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel/BaseClass.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel/BaseClass.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DefaultValue("")]
		[DomainObjectId("5d4d26de-e66a-4616-8b78-d4bd443d61f4")]
		public string BaseClass
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.baseClassPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the handler for the same reason as Name, so change notifications
				// are raised.
				BaseClassPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// BaseClassPropertyHandler: This class handles events for the BaseClass domain property
		/// </summary>
		internal sealed class BaseClassPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ViewModel, string>
		{
			#region Singleton
			/// <summary>
			/// BaseClassPropertyHandler singleton
			/// </summary>
			public static readonly BaseClassPropertyHandler Instance = new BaseClassPropertyHandler();
			private BaseClassPropertyHandler() {}
			#endregion
			
			#region Methods
			/// <summary>
			/// Gets the value of this property.
			/// </summary>
			/// <param name="element">ModelElement whose value is read.</param>
			 public sealed override string GetValue(ViewModel element)
			 {
			 	if (element == null)
			 		throw new System.ArgumentNullException("element");
			 	return element.baseClassPropertyStorage;
			 }
			/// <summary>
			/// Sets the value of this property.
			/// </summary>
			/// <param name="element">ModelElement to which the value is being applied.</param>
			/// <param name="newValue">The new property value.</param>
			 public sealed override void SetValue(ViewModel element, string newValue) 
			 {
			 	if (element == null)
			 		throw new System.ArgumentNullException("element");
			 	string oldValue = GetValue(element);
			 	// Same rule as for Name: equal text raises no events, and null differs from the
			 	// empty default.
			 	if (newValue != oldValue)
			 	{
			 		// Same ordering as for Name: ValueChanging sees the old value still stored.
			 		ValueChanging(element, oldValue, newValue);
			 		element.baseClassPropertyStorage = newValue;
			 		ValueChanged(element, oldValue, newValue);
			 	}
			 }

			#endregion
			#region Properties
			
			/// <summary>
			/// Gets the DomainProperty Id.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				// This must stay BaseClassDomainPropertyId so events from this handler are
				// attributed to BaseClass.
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return BaseClassDomainPropertyId; }
			}

			#endregion
		}
		
		#endregion//BaseClassDomainProperty
		
		#region CommentDomainProperty

		/// <summary>
		/// Comment id is: 64086952-cf1f-4d53-a7e0-de26d1fe4d79
		/// </summary>
		public static readonly Guid CommentDomainPropertyId = new Guid(0x64086952, 0xcf1f, 0x4d53, 0xa7, 0xe0, 0xde, 0x26, 0xd1, 0xfe, 0x4d, 0x79);

		/// <summary>
		/// Storage for Comment
		/// </summary>
		private string commentPropertyStorage = string.Empty;

		/// <summary>
		/// Gets or sets the value of Comment domain property.
		/// </summary>
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel/Comment.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel/Comment.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DomainObjectId("64086952-cf1f-4d53-a7e0-de26d1fe4d79")]
		public string Comment
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Unlike Name and BaseClass, Comment carries no DefaultValue attribute, though its
				// storage also starts as an empty string.
				return this.commentPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				CommentPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// CommentPropertyHandler: This class handles events for the Comment domain property
		/// </summary>
		internal sealed class CommentPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ViewModel, string>
		{
			#region Singleton
			/// <summary>
			/// CommentPropertyHandler singleton
			/// </summary>
			public static readonly CommentPropertyHandler Instance = new CommentPropertyHandler();
			private CommentPropertyHandler() {}
			#endregion
			
			#region Methods
			/// <summary>
			/// Gets the value of this property.
			/// </summary>
			/// <param name="element">ModelElement whose value is read.</param>
			 public sealed override string GetValue(ViewModel element)
			 {
			 	if (element == null)
			 		throw new System.ArgumentNullException("element");
			 	return element.commentPropertyStorage;
			 }
			/// <summary>
			/// Sets the value of this property.
			/// </summary>
			/// <param name="element">ModelElement to which the value is being applied.</param>
			/// <param name="newValue">The new property value.</param>
			 public sealed override void SetValue(ViewModel element, string newValue) 
			 {
			 	if (element == null)
			 		throw new System.ArgumentNullException("element");
			 	string oldValue = GetValue(element);
			 	// Same rule as for Name: equal text raises no events, and null differs from the
			 	// empty default.
			 	if (newValue != oldValue)
			 	{
			 		// Same ordering as for Name: ValueChanging sees the old value still stored.
			 		ValueChanging(element, oldValue, newValue);
			 		element.commentPropertyStorage = newValue;
			 		ValueChanged(element, oldValue, newValue);
			 	}
			 }

			#endregion
			#region Properties
			
			/// <summary>
			/// Gets the DomainProperty Id.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				// This must stay CommentDomainPropertyId so events from this handler are
				// attributed to Comment.
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return CommentDomainPropertyId; }
			}

			#endregion
		}
		
		#endregion//CommentDomainProperty
		
		#endregion//Domain Properties
	
		#region Domain Role Properties
		
		#region Model

		/// <summary>
		/// Gets or sets the linked element(s) acting as the role ModelHasViewModels.ViewModels.
		/// </summary>
		/// <value>Elvelio.MvvmLight.Tools.ViewModelDiagram.Model instance or null.</value>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "This is a generated method name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model Model
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The as cast yields null both when no link exists and when the linked element is
				// not a Model.
				return DomainRoleInfo.GetLinkedElement(this, ModelHasViewModels.ViewModelsDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Model;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, ModelHasViewModels.ViewModelsDomainRoleId, value);
			}
		}

		#endregion//Model
		#region ViewModelProperty

		/// <summary>
		/// Gets the linked element(s) acting as the role ViewModelHasViewModelProperty.ViewModel.
		/// </summary>
		/// <value>Collection of Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty instances.</value>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "This is a generated method name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty> ViewModelProperty
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get 
			{
				// This element plays the ViewModel role of the relationship, so the collection
				// holds the linked properties.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty>, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty>(ViewModelHasViewModelProperty.ViewModelDomainRoleId);
			}
		}
		#endregion//ViewModelProperty
		#region ViewModelCommand

		/// <summary>
		/// Gets the linked element(s) acting as the role ViewModelHasViewModelCommand.ViewModel.
		/// </summary>
		/// <value>Collection of Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand instances.</value>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "This is a generated method name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand> ViewModelCommand
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get 
			{
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand>, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand>(ViewModelHasViewModelCommand.ViewModelDomainRoleId);
			}
		}
		#endregion//ViewModelCommand
		#region ViewModelNamespace

		/// <summary>
		/// Gets the linked element(s) acting as the role ViewModelHasViewModelNamespace.ViewModel.
		/// </summary>
		/// <value>Collection of Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace instances.</value>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "This is a generated method name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace> ViewModelNamespace
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get 
			{
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace>, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace>(ViewModelHasViewModelNamespace.ViewModelDomainRoleId);
			}
		}
		#endregion//ViewModelNamespace
		#region ViewModelEvent

		/// <summary>
		/// Gets the linked element(s) acting as the role ViewModelHasViewModelEvent.ViewModel.
		/// </summary>
		/// <value>Collection of Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent instances.</value>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "This is a generated method name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent> ViewModelEvent
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get 
			{
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent>, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent>(ViewModelHasViewModelEvent.ViewModelDomainRoleId);
			}
		}
		#endregion//ViewModelEvent
		#region TargetViewModel

		/// <summary>
		/// Gets the linked element(s) acting as the role Aggregate.SourceViewModel.
		/// </summary>
		/// <value>Collection of Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel instances.</value>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "This is a generated method name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel> TargetViewModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get 
			{
				// This property and SourceViewModel read the same Aggregate relationship from
				// opposite role ids. Swapping the ids would swap what the two collections contain.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>(Aggregate.SourceViewModelDomainRoleId);
			}
		}
		#endregion//TargetViewModel
		#region SourceViewModel

		/// <summary>
		/// Gets the linked element(s) acting as the role Aggregate.TargetViewModel.
		/// </summary>
		/// <value>Collection of Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel instances.</value>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "This is a generated method name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel> SourceViewModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get 
			{
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>(Aggregate.TargetViewModelDomainRoleId);
			}
		}
		#endregion//SourceViewModel
		#region Framework

		/// <summary>
		/// Gets or sets the linked element(s) acting as the role Locate.ViewModel.
		/// </summary>
		/// <value>Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework instance or null.</value>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "This is a generated method name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework Framework
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Null here means there is no Locate link, and ValidateViewModelMultiplicity
				// reports that as an error.
				return DomainRoleInfo.GetLinkedElement(this, Locate.ViewModelDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, Locate.ViewModelDomainRoleId, value);
			}
		}
		#endregion//Framework
		#region InheritTargetViewModel

		/// <summary>
		/// Gets the linked element(s) acting as the role Inherit.InheritSourceViewModel.
		/// </summary>
		/// <value>Collection of Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel instances.</value>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "This is a generated method name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel> InheritTargetViewModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get 
			{
				// This is the collection side of Inherit, read through the source role id. A view
				// model can list many elements here but has only one InheritSourceViewModel.
				return GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>(Inherit.InheritSourceViewModelDomainRoleId);
			}
		}
		#endregion//InheritTargetViewModel
		#region InheritSourceViewModel

		/// <summary>
		/// Gets or sets the linked element(s) acting as the role Inherit.InheritTargetViewModel.
		/// </summary>
		/// <value>Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel instance or null.</value>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "This is a generated method name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel InheritSourceViewModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is the single-valued side of Inherit, so at most one element is returned.
				// It is null when no link exists or when the linked element is not a ViewModel.
				return DomainRoleInfo.GetLinkedElement(this, Inherit.InheritTargetViewModelDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, Inherit.InheritTargetViewModelDomainRoleId, value);
			}
		}
		#endregion//InheritSourceViewModel
		
		#endregion//DomainRoleProperties
		#region Merge directives
		
		/// <summary>
		/// Decide whether source element can be merged to target element.
		/// </summary>
		/// <param name="rootElement">Merge root element. Is set to null if source element is not part of merging tree.</param>
		/// <param name="elementGroupPrototype">Specifies which elements can be created as children of this element, and contains rules to govern creating new elements.</param>
		/// <returns>True if source element can be merged to target element. False otherwise.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			// Only the prototype is required; rootElement may be null.
			if (elementGroupPrototype == null)
			{
				throw new ArgumentNullException("elementGroupPrototype");
			}
			// A null root element skips the child checks and leaves the decision to the base
			// class.
			if (rootElement != null)
			{
				DomainClassInfo ci = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// Any class derived from one of these four child types is accepted, so a new
				// subclass of them merges without changes here. These checks must stay in step
				// with the branches in MergeRelate and MergeDisconnect. A type accepted here but
				// missing there falls through to the base implementations.
				if (ci.IsDerivedFrom(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty.DomainClassId))
				{
					return true;
				}
				if (ci.IsDerivedFrom(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand.DomainClassId))
				{
					return true;
				}
				if (ci.IsDerivedFrom(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace.DomainClassId))
				{
					return true;
				}
				if (ci.IsDerivedFrom(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		
		/// <summary>
		/// Called when a new element is merged into the models child
		/// </summary> 
		/// <param name="sourceElement">The ModelElement which is being related to the model.</param>
		/// <param name="elementGroup">An instance of the ElementGroup class containing a list of elements which can be created as children of this element, and which are shared between external and inline child shapes. Used to group repeating calls to the MergeRelate method.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			// Null is rejected before any type test.
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			// The as tests run in this order and the first match returns, so an element is added
			// to exactly one child collection.
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty modelElement = sourceElement as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty;
			if (modelElement != null)
			{
				this.ViewModelProperty.Add(modelElement);
				return;
			}
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand modelElement1 = sourceElement as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand;
			if (modelElement1 != null)
			{
				this.ViewModelCommand.Add(modelElement1);
				return;
			}
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace modelElement2 = sourceElement as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace;
			if (modelElement2 != null)
			{
				this.ViewModelNamespace.Add(modelElement2);
				return;
			}
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent modelElement3 = sourceElement as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent;
			if (modelElement3 != null)
			{
				this.ViewModelEvent.Add(modelElement3);
				return;
			}
			// An extension element is left unrelated, without calling the base, only while the
			// top-level transaction's context carries this key. The check reads the current
			// transaction, so MergeRelate is expected to run inside an open transaction. Because
			// of the &&, that lookup happens only for extension elements.
			if ((sourceElement is global::Microsoft.VisualStudio.Modeling.ExtensionElement) && sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey("{9DAFD42A-DC0E-4d78-8C3F-8266B2CF8B33}"))
			{
				return;
			}
			// Any other element type is left to the base implementation.
			base.MergeRelate(sourceElement, elementGroup);
		}
		
		/// <summary>
		/// Called when an element is about to be merged into this model, generally used to disconnect links that should not be merged.
		/// </summary>
		/// <param name="sourceElement">The ModelElement which is about to be merged.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "This is a generated method name.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			// Null is rejected before any type test.
			if (sourceElement == null)
			{
				throw new System.ArgumentNullException("sourceElement");
			}
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty modelElement = sourceElement as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty;
			if (modelElement != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty.GetLinks(this, modelElement))
				{
					// Both role ids of the relationship are passed so the delete does not
					// propagate to either end. Only the link is removed, and both this view model
					// and the merged property remain.
					link.Delete(new Guid[] {
						ViewModelHasViewModelProperty.ViewModelDomainRoleId,
						ViewModelHasViewModelProperty.ViewModelPropertyDomainRoleId});
				}
				return;
			}
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand modelElement1 = sourceElement as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand;
			if (modelElement1 != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link1 in global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand.GetLinks(this, modelElement1))
				{
					// As for properties, only the link is deleted and neither end element goes
					// with it.
					link1.Delete(new Guid[] {
						ViewModelHasViewModelCommand.ViewModelDomainRoleId,
						ViewModelHasViewModelCommand.ViewModelCommandDomainRoleId});
				}
				return;
			}
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace modelElement2 = sourceElement as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace;
			if (modelElement2 != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link2 in global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace.GetLinks(this, modelElement2))
				{
					// As for properties, only the link is deleted and neither end element goes
					// with it.
					link2.Delete(new Guid[] {
						ViewModelHasViewModelNamespace.ViewModelDomainRoleId,
						ViewModelHasViewModelNamespace.ViewModelNamespaceDomainRoleId});
				}
				return;
			}
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent modelElement3 = sourceElement as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent;
			if (modelElement3 != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link3 in global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent.GetLinks(this, modelElement3))
				{
					// As for properties, only the link is deleted and neither end element goes
					// with it.
					link3.Delete(new Guid[] {
						ViewModelHasViewModelEvent.ViewModelDomainRoleId,
						ViewModelHasViewModelEvent.ViewModelEventDomainRoleId});
				}
				return;
			}
			// Types not handled above are left to the base implementation.
			base.MergeDisconnect(sourceElement);
		}
		
		#endregion
	
		#region Validation Methods

		#region ViewModelMultiplicity

		/// <summary>
		/// Validates the Minimum 1 linking constraints between ViewModel (source) and Framework, and between ViewModel and its inherited ViewModel. (ViewModelMultiplicity)
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "The method is used to register a call back.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated validation code can be complex.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
		private void ValidateViewModelMultiplicity(ValidationContext context)
		{
			// Runs on open, on save and from the menu. It is not called directly here and is
			// picked up through the ValidationMethod attribute. Both links are checked
			// independently, so one element can log two DSL0001 errors.
			if (this.Framework == null)
			{
				// The resource string is formatted with three arguments: the class name, this
				// element's Name (which may be empty) and the missing role name. CurrentCulture
				// makes the message follow the user's locale.
				context.LogViolation(ViolationType.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager.GetString("MinimumMultiplicityMissingLink"), "ViewModel", this.Name, "Framework"), "DSL0001", new global::Microsoft.VisualStudio.Modeling.ModelElement[] {this});
			}
			if (this.InheritSourceViewModel == null)
			{
				// A view model with no inherited view model fails validation, just as one without
				// a framework does.
				context.LogViolation(ViolationType.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager.GetString("MinimumMultiplicityMissingLink"), "ViewModel", this.Name, "InheritSourceViewModel"), "DSL0001", new global::Microsoft.VisualStudio.Modeling.ModelElement[] {this});
			}
		}
		#endregion

		#endregion
	}
}
