/*
 * Defines the command element of a view-model diagram as a domain class in the Visual Studio
 * modeling store. It has five stored properties (Name, ParameterType, Comment, NeedsInitialize,
 * NeedsCleanup) and a link to its owning ViewModel. Each property keeps its value in a private
 * field: the public getter reads that field directly, while the setter goes through a nested
 * singleton handler. The handler compares old and new values and, only when they differ, calls
 * ValueChanging, writes the field, then calls ValueChanged. The ViewModel property reads and
 * writes the element at the other end of the ViewModelHasViewModelCommand relationship rather than
 * a field.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Diagnostics = System.Diagnostics;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	/// <summary>
	/// The description text is looked up by the key in the first argument, inside the named
	/// DomainModelResx resource base, using the ViewModelDiagramDomainModel type to locate it; the
	/// display-name attribute below follows the same pattern.
	/// </summary>
	[DescriptionResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DomainObjectId("8fcffccb-5383-4a4a-a626-1f49fbc9a836")]
	[Diagnostics.DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[global::System.ComponentModel.Design.HelpKeyword("Command")]
	[DisplayNameResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	[CLSCompliant(true)]
	public class ViewModelCommand : ModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ViewModelCommand domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x8fcffccb, 0x5383, 0x4a4a, 0xa6, 0x26, 0x1f, 0x49, 0xfb, 0xc9, 0xa8, 0x36);

		/// <summary>
		/// Creates new ViewModelCommand instance
		/// </summary>
		/// <param name="store">Store where instance is created</param>
		/// <param name="propertyAssignments">Optionally, initial property values for the newly created instance</param>
		public ViewModelCommand(Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				this((store == null) ? null : store.DefaultPartitionForClass(ViewModelCommand.DomainClassId), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates new ViewModelCommand instance
		/// </summary>
		/// <param name="partition">Partition where instance is to be created</param>
		/// <param name="propertyAssignments">Optionally, initial property values for the newly created instance</param>
		public ViewModelCommand(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}

		#endregion Constructor, domain class Id
		#region Properties
		#region Name

		/// <summary>
		/// Backing field for Name; a new element starts as "Command", matching the DefaultValue
		/// attribute on the Name property. Writes belong in NamePropertyHandler, because writing
		/// here directly would skip ValueChanging and ValueChanged.
		/// </summary>
		private string namePropertyStorage = "Command";

		/// <summary>
		/// Name domain property Id.
		/// </summary>
		public static readonly Guid NameDomainPropertyId = new Guid(0xeee89193, 0x8910, 0x4c6a, 0xac, 0x86, 0xe8, 0x58, 0xa2, 0x6c, 0x6b, 0xf1);

		#region NamePropertyHandler

		/// <summary>
		/// Binds the Name property Id to namePropertyStorage so Name can be read and written
		/// through the domain property machinery; apart from the initializer, its SetValue is the
		/// only code that writes the field.
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<ViewModelCommand, string>
		{
			/// <summary>
			/// Private so that the static Instance below is the one handler object for Name.
			/// </summary>
			private NamePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Returns NameDomainPropertyId, the same Guid the Name property carries in its
			/// DomainObjectId attribute; the two must stay identical.
			/// </summary>
			public sealed override Guid DomainPropertyId 
			{ 
				// DebuggerStepThrough makes the debugger step over this accessor instead of into
				// it.
				[Diagnostics.DebuggerStepThrough]
				get { return NameDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of Name
			/// </summary>
			/// <param name="element">Element, which property value to get</param>
			/// <returns>Property value</returns>
			public sealed override string GetValue(ViewModelCommand element)
			{
				// A null element is rejected with ArgumentNullException before any field access,
				// so the caller gets a named argument error rather than a NullReferenceException.
				if (null == element)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Returns the stored field as is, so if null was ever assigned, null comes back
				// here.
				return element.namePropertyStorage;
			}
			
			/// <summary>
			/// Sets the new value of Name
			/// </summary>
			/// <param name="element">Element, which property value to set</param>
			/// <param name="newValue">New value to set</param>
			public sealed override void SetValue(ViewModelCommand element, string newValue)
			{
				// Same null guard as GetValue; it runs before either notification, so a failing
				// call raises nothing.
				if (null == element)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// The old value is read before the write because both notifications need it, and
				// the field is overwritten between them.
				string oldValue = GetValue(element);
				// String != compares contents, so assigning an equal string does nothing and
				// raises no notifications; null and "" count as different, so changing "" to null
				// fires both calls.
				if (newValue != oldValue)
				{
					// Runs while the old value is still stored, passing both the old and new
					// values.
					ValueChanging(element, oldValue, newValue);
					// After construction, this is the only place Name's field changes.
					element.namePropertyStorage = newValue;
					// Runs after the write, so anything reacting to it and reading Name through
					// the getter sees the new value.
					ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// Shared, stateless handler; the Name setter calls this single instance.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
		}

		#endregion NamePropertyHandler

		/// <summary>
		/// ElementName marks Name as the element's name property; its DefaultValue of "Command"
		/// must stay in step with the field initializer.
		/// </summary>
		[DisplayNameResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand/Name.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[ElementName]
		[DescriptionResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand/Name.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("Command")]
		[DomainObjectId("eee89193-8910-4c6a-ac86-e858a26c6bf1")]
		public string Name
		{
			// Reads the field directly, skipping the handler's null check, which is safe since
			// this cannot be null inside an instance accessor.
			[Diagnostics.DebuggerStepThrough]
			get { return namePropertyStorage; }
			// Setting goes through the handler so the compare-then-notify path runs for every
			// assignment made through the property.
			[Diagnostics.DebuggerStepThrough]
			set { NamePropertyHandler.Instance.SetValue(this, value); }
		}
		#endregion Name
		#region ParameterType

		/// <summary>
		/// ParameterType starts empty, matching DefaultValue("") on its property; this class stores
		/// it as plain text with no parsing or checking.
		/// </summary>
		private string parameterTypePropertyStorage = string.Empty;

		/// <summary>
		/// ParameterType domain property Id.
		/// </summary>
		public static readonly Guid ParameterTypeDomainPropertyId = new Guid(0xdfa81cef, 0x61d3, 0x45d0, 0x9d, 0xc6, 0x7d, 0xb3, 0x6f, 0x1d, 0xbc, 0xfc);

		#region ParameterTypePropertyHandler

		/// <summary>
		/// Same get, compare and notify pattern as NamePropertyHandler, bound to
		/// ParameterTypeDomainPropertyId and parameterTypePropertyStorage.
		/// </summary>
		internal sealed class ParameterTypePropertyHandler : DomainPropertyValueHandler<ViewModelCommand, string>
		{
			private ParameterTypePropertyHandler()
				: base()
			{
			}

			public sealed override Guid DomainPropertyId 
			{ 
				[Diagnostics.DebuggerStepThrough]
				get { return ParameterTypeDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of ParameterType
			/// </summary>
			/// <param name="element">Element, which property value to get</param>
			/// <returns>Property value</returns>
			public sealed override string GetValue(ViewModelCommand element)
			{
				// Null element guard, identical to the Name handler's.
				if (null == element)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.parameterTypePropertyStorage;
			}
			
			/// <summary>
			/// Sets the new value of ParameterType
			/// </summary>
			/// <param name="element">Element, which property value to set</param>
			/// <param name="newValue">New value to set</param>
			public sealed override void SetValue(ViewModelCommand element, string newValue)
			{
				if (null == element)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Setting "" to "" raises nothing; setting "" to "int" raises ValueChanging and
				// then ValueChanged, once each.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.parameterTypePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// Single instance used by the ParameterType setter.
			/// </summary>
			public static readonly ParameterTypePropertyHandler Instance = new ParameterTypePropertyHandler();
		}

		#endregion ParameterTypePropertyHandler

		/// <summary>
		/// This Guid string and ParameterTypeDomainPropertyId above denote the same Id and must be
		/// changed together.
		/// </summary>
		[DomainObjectId("dfa81cef-61d3-45d0-9dc6-7db36f1dbcfc")]
		[DisplayNameResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand/ParameterType.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand/ParameterType.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("")]
		public string ParameterType
		{
			[Diagnostics.DebuggerStepThrough]
			get { return parameterTypePropertyStorage; }
			// Delegates to the handler so an unchanged value raises no notification.
			[Diagnostics.DebuggerStepThrough]
			set { ParameterTypePropertyHandler.Instance.SetValue(this, value); }
		}
		#endregion ParameterType
		#region Comment

		/// <summary>
		/// Comment starts as an empty string, so reading it on a new element yields "" rather than
		/// null.
		/// </summary>
		private string commentPropertyStorage = string.Empty;

		/// <summary>
		/// Comment domain property Id.
		/// </summary>
		public static readonly Guid CommentDomainPropertyId = new Guid(0x26a7b4e5, 0x814e, 0x4f91, 0x92, 0x9a, 0xdf, 0x73, 0x84, 0xdd, 0x78, 0x43);

		#region CommentPropertyHandler

		/// <summary>
		/// Handler for Comment; only its Id and backing field differ from the other string
		/// handlers.
		/// </summary>
		internal sealed class CommentPropertyHandler : DomainPropertyValueHandler<ViewModelCommand, string>
		{
			private CommentPropertyHandler()
				: base()
			{
			}

			public sealed override Guid DomainPropertyId 
			{ 
				[Diagnostics.DebuggerStepThrough]
				get { return CommentDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of Comment
			/// </summary>
			/// <param name="element">Element, which property value to get</param>
			/// <returns>Property value</returns>
			public sealed override string GetValue(ViewModelCommand element)
			{
				if (null == element)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.commentPropertyStorage;
			}
			
			/// <summary>
			/// Sets the new value of Comment
			/// </summary>
			/// <param name="element">Element, which property value to set</param>
			/// <param name="newValue">New value to set</param>
			public sealed override void SetValue(ViewModelCommand element, string newValue)
			{
				if (null == element)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Content comparison again, so re-saving the same comment text raises nothing.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.commentPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// Single instance used by the Comment setter.
			/// </summary>
			public static readonly CommentPropertyHandler Instance = new CommentPropertyHandler();
		}

		#endregion CommentPropertyHandler

		[DisplayNameResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand/Comment.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DomainObjectId("26a7b4e5-814e-4f91-929a-df7384dd7843")]
		[DescriptionResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand/Comment.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public string Comment
		{
			[Diagnostics.DebuggerStepThrough]
			get { return commentPropertyStorage; }
			// All writes to Comment pass through CommentPropertyHandler.
			[Diagnostics.DebuggerStepThrough]
			set { CommentPropertyHandler.Instance.SetValue(this, value); }
		}
		#endregion Comment
		#region NeedsInitialize

		/// <summary>
		/// NeedsInitialize is true on a new element, matching DefaultValue(true) on its property.
		/// </summary>
		private bool needsInitializePropertyStorage = true;

		/// <summary>
		/// NeedsInitialize domain property Id.
		/// </summary>
		public static readonly Guid NeedsInitializeDomainPropertyId = new Guid(0x132738ec, 0xebd1, 0x43be, 0x9b, 0x5b, 0xf6, 0x5d, 0x55, 0xc2, 0xa8, 0x43);

		#region NeedsInitializePropertyHandler

		/// <summary>
		/// Boolean variant of the handler pattern; because the value type cannot be null, only the
		/// two values true and false arise.
		/// </summary>
		internal sealed class NeedsInitializePropertyHandler : DomainPropertyValueHandler<ViewModelCommand, global::System.Boolean>
		{
			private NeedsInitializePropertyHandler()
				: base()
			{
			}

			public sealed override Guid DomainPropertyId 
			{ 
				[Diagnostics.DebuggerStepThrough]
				get { return NeedsInitializeDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of NeedsInitialize
			/// </summary>
			/// <param name="element">Element, which property value to get</param>
			/// <returns>Property value</returns>
			public sealed override global::System.Boolean GetValue(ViewModelCommand element)
			{
				if (null == element)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.needsInitializePropertyStorage;
			}
			
			/// <summary>
			/// Sets the new value of NeedsInitialize
			/// </summary>
			/// <param name="element">Element, which property value to set</param>
			/// <param name="newValue">New value to set</param>
			public sealed override void SetValue(ViewModelCommand element, global::System.Boolean newValue)
			{
				// The element is still checked for null even though the value itself cannot be
				// null.
				if (null == element)
				{
					throw new global::System.ArgumentNullException("element");
				}
				global::System.Boolean oldValue = GetValue(element);
				// Assigning true to an element that already holds true raises no notifications;
				// only a flip from true to false, or back, does.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.needsInitializePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// Single instance used by the NeedsInitialize setter.
			/// </summary>
			public static readonly NeedsInitializePropertyHandler Instance = new NeedsInitializePropertyHandler();
		}

		#endregion NeedsInitializePropertyHandler

		[DescriptionResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand/NeedsInitialize.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DisplayNameResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand/NeedsInitialize.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(true)]
		[DomainObjectId("132738ec-ebd1-43be-9b5b-f65d55c2a843")]
		public bool NeedsInitialize
		{
			[Diagnostics.DebuggerStepThrough]
			get { return needsInitializePropertyStorage; }
			// Routed through the handler, like the string properties.
			[Diagnostics.DebuggerStepThrough]
			set { NeedsInitializePropertyHandler.Instance.SetValue(this, value); }
		}
		#endregion NeedsInitialize
		#region NeedsCleanup

		/// <summary>
		/// NeedsCleanup also starts as true, in step with DefaultValue(true) on its property.
		/// </summary>
		private bool needsCleanupPropertyStorage = true;

		/// <summary>
		/// NeedsCleanup domain property Id.
		/// </summary>
		public static readonly Guid NeedsCleanupDomainPropertyId = new Guid(0x93797d80, 0xc649, 0x4593, 0xaa, 0x47, 0x8c, 0xb2, 0x57, 0x47, 0x3a, 0x0b);

		#region NeedsCleanupPropertyHandler

		/// <summary>
		/// Boolean handler for NeedsCleanup; apart from its Id and field, it matches
		/// NeedsInitializePropertyHandler.
		/// </summary>
		internal sealed class NeedsCleanupPropertyHandler : DomainPropertyValueHandler<ViewModelCommand, global::System.Boolean>
		{
			private NeedsCleanupPropertyHandler()
				: base()
			{
			}

			public sealed override Guid DomainPropertyId 
			{ 
				[Diagnostics.DebuggerStepThrough]
				get { return NeedsCleanupDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of NeedsCleanup
			/// </summary>
			/// <param name="element">Element, which property value to get</param>
			/// <returns>Property value</returns>
			public sealed override global::System.Boolean GetValue(ViewModelCommand element)
			{
				if (null == element)
				{
					throw new global::System.ArgumentNullException("element");
				}
				return element.needsCleanupPropertyStorage;
			}
			
			/// <summary>
			/// Sets the new value of NeedsCleanup
			/// </summary>
			/// <param name="element">Element, which property value to set</param>
			/// <param name="newValue">New value to set</param>
			public sealed override void SetValue(ViewModelCommand element, global::System.Boolean newValue)
			{
				if (null == element)
				{
					throw new global::System.ArgumentNullException("element");
				}
				global::System.Boolean oldValue = GetValue(element);
				// Same no-op rule: repeating the current value skips both notifications.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					// After construction, this is the only write to needsCleanupPropertyStorage.
					element.needsCleanupPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// Single instance used by the NeedsCleanup setter.
			/// </summary>
			public static readonly NeedsCleanupPropertyHandler Instance = new NeedsCleanupPropertyHandler();
		}

		#endregion NeedsCleanupPropertyHandler

		[DescriptionResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand/NeedsCleanup.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(true)]
		[DomainObjectId("93797d80-c649-4593-aa47-8cb257473a0b")]
		[DisplayNameResource(@"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelCommand/NeedsCleanup.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), @"Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public bool NeedsCleanup
		{
			[Diagnostics.DebuggerStepThrough]
			get { return needsCleanupPropertyStorage; }
			// Goes through the handler, so changes to NeedsCleanup follow the same notification
			// order as every other property.
			[Diagnostics.DebuggerStepThrough]
			set { NeedsCleanupPropertyHandler.Instance.SetValue(this, value); }
		}
		#endregion NeedsCleanup
		#endregion Properties
		#region Relationships

		/// <summary>
		/// Gets element linked to current instance through ViewModelHasViewModelCommand relationship.
		/// </summary>
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel ViewModel
		{
			// No field backs this property; every read asks the relationship links for the current
			// owner.
			[Diagnostics.DebuggerStepThrough]
			get
			{
				// Finds the element linked to this command through the role that this command
				// plays in ViewModelHasViewModelCommand; the as cast yields null if the result is
				// not a ViewModel.
				return DomainRoleInfo.GetLinkedElement(this, ViewModelHasViewModelCommand.ViewModelCommandDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel;
			}
			[Diagnostics.DebuggerStepThrough]
			set
			{
				// Uses the same role Id as the getter, so a value set here is what the getter
				// later finds.
				DomainRoleInfo.SetLinkedElement(this, ViewModelHasViewModelCommand.ViewModelCommandDomainRoleId, value);
			}
		}

		#endregion Relationships
	}
}
