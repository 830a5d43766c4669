using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ViewModelEvent domain class

	/// <summary>
	///  Had a few events
	/// </summary>
	[CLSCompliant(true)]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[DomainObjectId("6da7af61-cb18-41d0-a374-d9fd0b106007")]
	[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent.DisplayName", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent.Description", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(ViewModelDiagramDomainModel))]
	[HelpKeyword("Event")]
	public class ViewModelEvent : ModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ViewModelEvent domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x6da7af61, 0xcb18, 0x41d0, 0xa3, 0x74, 0xd9, 0xfd, 0xb, 0x10, 0x60, 0x7);

		/// <summary>
		/// ViewModelEvent constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		public ViewModelEvent(Store store, params PropertyAssignment[] propertyAssignments)
            : this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
        {
        }

		/// <summary>
		/// ViewModelEvent constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs.</param>
		public ViewModelEvent(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		/// <summary>
		/// Name domain property id.
		/// </summary>
		public static readonly Guid NameDomainPropertyId = new Guid(0x944922cb, 0xba5, 0x41f8, 0xa7, 0xd8, 0x1e, 0xbe, 0xd5, 0x1f, 0x74, 0xf5);

		/// <summary>
		/// Storage for Name.
		/// </summary>
		private string namePropertyStorage = "Event";

		#region Name domain property code
		/// <summary>
		/// Gets or sets the value of Name.
		/// This element will become the name of the event/property
		/// </summary>
		/// <value>string</value>
		[DomainObjectId("944922cb-0ba5-41f8-a7d8-1ebed51f74f5")]
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent/Name.DisplayName", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent/Name.Description", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DefaultValue("Event")]
		[ElementName]
		public string Name
		{
			// The debugger steps over this accessor.
			[DebuggerStepThrough]
			get
			{
				// Returns storage directly with no store notification. Storage starts as "Event",
				// the same as DefaultValue above; the property grid shows a value equal to
				// DefaultValue as unchanged, so keep the two in step.
				return this.namePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Goes through the handler rather than the field so the store sees the change
				// through ValueChanging and ValueChanged.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// NamePropertyHandler
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<ViewModelEvent, string>
		{
			/// <summary>
			/// Private constructor for NamePropertyHandler.
			/// </summary>
			private NamePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Binds this handler to Name's property id; it must stay NameDomainPropertyId, which
			/// holds the same id as the DomainObjectId on Name.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return ViewModelEvent.NameDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets value of NamePropertyStorage on instance of the ViewModelEvent domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelEvent class.</param>
			public sealed override string GetValue(ViewModelEvent element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Sets new value for NamePropertyStorage on instance of the ViewModelEvent domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelEvent class.</param>
			/// <param name="newValue">new NamePropertyStorage value.</param>
			public sealed override void SetValue(ViewModelEvent element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Equal values, null to null included, raise no change events; string != compares
				// by value, ordinally.
				if (newValue != oldValue)
				{
					// ValueChanging runs while the old value is still stored and ValueChanged
					// after the new one is; swapping the order would show listeners the wrong
					// value.
					base.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// One shared instance; the constructor is private so no other can be made.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
		}
		#endregion

		/// <summary>
		/// HandlerType domain property id.
		/// </summary>
		public static readonly Guid HandlerTypeDomainPropertyId = new Guid(0x3487d7de, 0xadf9, 0x42d7, 0xa4, 0xe4, 0x19, 0x7c, 0x0, 0x70, 0x54, 0x81);

		/// <summary>
		/// Storage for HandlerType.
		/// </summary>
		private string handlerTypePropertyStorage = "EventHandler";

		#region HandlerType domain property code
		/// <summary>
		/// Gets or sets the value of HandlerType.
		/// The Delegate to handle the Event
		/// </summary>
		/// <value>string</value>
		[DomainObjectId("3487d7de-adf9-42d7-a4e4-197c00705481")]
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent/HandlerType.DisplayName", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent/HandlerType.Description", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DefaultValue("EventHandler")]
		public string HandlerType
		{
			[DebuggerStepThrough]
			get
			{
				// Storage starts as "EventHandler", matching DefaultValue; a value equal to it
				// shows as unchanged in the property grid.
				return this.handlerTypePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Setting the current value again is a no-op; only a real change reaches the
				// store.
				HandlerTypePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// HandlerTypePropertyHandler
		/// </summary>
		internal sealed class HandlerTypePropertyHandler : DomainPropertyValueHandler<ViewModelEvent, string>
		{
			/// <summary>
			/// Private constructor for HandlerTypePropertyHandler.
			/// </summary>
			private HandlerTypePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Ties this handler to HandlerType's property id; pointing it at another id would
			/// route changes to the wrong property.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return ViewModelEvent.HandlerTypeDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets value of HandlerTypePropertyStorage on instance of the ViewModelEvent domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelEvent class.</param>
			public sealed override string GetValue(ViewModelEvent element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.handlerTypePropertyStorage;
			}

			/// <summary>
			/// Sets new value for HandlerTypePropertyStorage on instance of the ViewModelEvent domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelEvent class.</param>
			/// <param name="newValue">new HandlerTypePropertyStorage value.</param>
			public sealed override void SetValue(ViewModelEvent element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// No events when the text is unchanged; null and an empty string count as
				// different values.
				if (newValue != oldValue)
				{
					// Listeners see the old text still stored during ValueChanging.
					base.ValueChanging(element, oldValue, newValue);
					element.handlerTypePropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}

			public static readonly HandlerTypePropertyHandler Instance = new HandlerTypePropertyHandler();
		}
		#endregion

		/// <summary>
		/// ArgsType domain property id.
		/// </summary>
		public static readonly Guid ArgsTypeDomainPropertyId = new Guid(0x7f3b908d, 0x2722, 0x443c, 0xad, 0x98, 0x36, 0x81, 0xba, 0xa5, 0xb1, 0xd0);

		/// <summary>
		/// Storage for ArgsType.
		/// </summary>
		private string argsTypePropertyStorage = "EventArgs";

		#region ArgsType domain property code
		/// <summary>
		/// Gets or sets the value of ArgsType.
		/// The arguments to be used, either EventHandler&lt;TEventArgs&gt; or EventArgs&lt;TArg&gt;
		/// </summary>
		/// <value>string</value>
		[DomainObjectId("7f3b908d-2722-443c-ad98-3681baa5b1d0")]
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent/ArgsType.DisplayName", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent/ArgsType.Description", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DefaultValue("EventArgs")]
		public string ArgsType
		{
			[DebuggerStepThrough]
			get
			{
				// Storage starts as "EventArgs", matching DefaultValue. Any string is accepted;
				// nothing here checks that it names a type.
				return this.argsTypePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Same path as the other setters: handler first, then storage, with change events
				// around the write.
				ArgsTypePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// ArgsTypePropertyHandler
		/// </summary>
		internal sealed class ArgsTypePropertyHandler : DomainPropertyValueHandler<ViewModelEvent, string>
		{
			/// <summary>
			/// Private constructor for ArgsTypePropertyHandler.
			/// </summary>
			private ArgsTypePropertyHandler()
				: base()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					// Must stay ArgsTypeDomainPropertyId so ArgsType changes are reported under
					// the right property.
					return ViewModelEvent.ArgsTypeDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets value of ArgsTypePropertyStorage on instance of the ViewModelEvent domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelEvent class.</param>
			public sealed override string GetValue(ViewModelEvent element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.argsTypePropertyStorage;
			}

			/// <summary>
			/// Sets new value for ArgsTypePropertyStorage on instance of the ViewModelEvent domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelEvent class.</param>
			/// <param name="newValue">new ArgsTypePropertyStorage value.</param>
			public sealed override void SetValue(ViewModelEvent element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					base.ValueChanging(element, oldValue, newValue);
					element.argsTypePropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}

			public static readonly ArgsTypePropertyHandler Instance = new ArgsTypePropertyHandler();
		}
		#endregion

		/// <summary>
		/// Comment domain property id.
		/// </summary>
		public static readonly Guid CommentDomainPropertyId = new Guid(0x651fd90e, 0x753f, 0x4122, 0x98, 0x17, 0xa4, 0x6a, 0xd2, 0x13, 0x83, 0x9e);

		/// <summary>
		/// Storage for Comment.
		/// </summary>
		private string commentPropertyStorage = string.Empty;

		#region Comment domain property code
		/// <summary>
		/// Gets or sets the value of Comment.
		/// Any comments for the event
		/// </summary>
		/// <value>string</value>
		[DomainObjectId("651fd90e-753f-4122-9817-a46ad213839e")]
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent/Comment.DisplayName", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent/Comment.Description", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public string Comment
		{
			[DebuggerStepThrough]
			get
			{
				// Storage starts as an empty string, not null; SetValue places no rule on the
				// value, so null can still be stored.
				return this.commentPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				CommentPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// CommentPropertyHandler
		/// </summary>
		internal sealed class CommentPropertyHandler : DomainPropertyValueHandler<ViewModelEvent, string>
		{
			/// <summary>
			/// Private constructor for CommentPropertyHandler.
			/// </summary>
			private CommentPropertyHandler()
				: base()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return ViewModelEvent.CommentDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets value of CommentPropertyStorage on instance of the ViewModelEvent domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelEvent class.</param>
			public sealed override string GetValue(ViewModelEvent element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.commentPropertyStorage;
			}

			/// <summary>
			/// Sets new value for CommentPropertyStorage on instance of the ViewModelEvent domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelEvent class.</param>
			/// <param name="newValue">new CommentPropertyStorage value.</param>
			public sealed override void SetValue(ViewModelEvent element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Changing from empty to null is a change and raises events.
				if (newValue != oldValue)
				{
					base.ValueChanging(element, oldValue, newValue);
					element.commentPropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}

			public static readonly CommentPropertyHandler Instance = new CommentPropertyHandler();
		}
		#endregion

		/// <summary>
		/// NeedsInitialize domain property id.
		/// </summary>
		public static readonly Guid NeedsInitializeDomainPropertyId = new Guid(0xa0f17a3b, 0x9454, 0x49df, 0x8d, 0x44, 0x7, 0x46, 0x58, 0x6, 0x3e, 0x24);

		/// <summary>
		/// Storage for NeedsInitialize.
		/// </summary>
		private bool needsInitializePropertyStorage = true;

		#region NeedsInitialize domain property code
		/// <summary>
		/// Gets or sets the value of NeedsInitialize.
		/// Indicates if the event itself needs to be initialized to null
		/// </summary>
		/// <value>bool</value>
		[DomainObjectId("a0f17a3b-9454-49df-8d44-074658063e24")]
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent/NeedsInitialize.DisplayName", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent/NeedsInitialize.Description", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DefaultValue(true)]
		public bool NeedsInitialize
		{
			[DebuggerStepThrough]
			get
			{
				// Starts true, matching DefaultValue(true).
				return this.needsInitializePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				NeedsInitializePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// NeedsInitializePropertyHandler
		/// </summary>
		internal sealed class NeedsInitializePropertyHandler : DomainPropertyValueHandler<ViewModelEvent, bool>
		{
			/// <summary>
			/// Private constructor for NeedsInitializePropertyHandler.
			/// </summary>
			private NeedsInitializePropertyHandler()
				: base()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					// Ties this handler to NeedsInitialize's property id.
					return ViewModelEvent.NeedsInitializeDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets value of NeedsInitializePropertyStorage on instance of the ViewModelEvent domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelEvent class.</param>
			public sealed override bool GetValue(ViewModelEvent element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.needsInitializePropertyStorage;
			}

			/// <summary>
			/// Sets new value for NeedsInitializePropertyStorage on instance of the ViewModelEvent domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelEvent class.</param>
			/// <param name="newValue">new NeedsInitializePropertyStorage value.</param>
			public sealed override void SetValue(ViewModelEvent element, bool newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				bool oldValue = GetValue(element);
				// A plain bool compare; setting the stored value again raises no events.
				if (newValue != oldValue)
				{
					// The store is told before the field flips, so listeners can still read the
					// old flag.
					base.ValueChanging(element, oldValue, newValue);
					element.needsInitializePropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}

			public static readonly NeedsInitializePropertyHandler Instance = new NeedsInitializePropertyHandler();
		}
		#endregion

		/// <summary>
		/// NeedsCleanup domain property id.
		/// </summary>
		public static readonly Guid NeedsCleanupDomainPropertyId = new Guid(0xbb4316d0, 0x9136, 0x4721, 0xb8, 0x83, 0x56, 0xcc, 0xa8, 0x9b, 0xd5, 0xbf);

		/// <summary>
		/// Storage for NeedsCleanup.
		/// </summary>
		private bool needsCleanupPropertyStorage = true;

		#region NeedsCleanup domain property code
		/// <summary>
		/// Gets or sets the value of NeedsCleanup.
		/// Indicates if the event itself needs to be cleaned up So you are able to remove all handlers.
		/// </summary>
		/// <value>bool</value>
		[DomainObjectId("bb4316d0-9136-4721-b883-56cca89bd5bf")]
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent/NeedsCleanup.DisplayName", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent/NeedsCleanup.Description", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DefaultValue(true)]
		public bool NeedsCleanup
		{
			[DebuggerStepThrough]
			get
			{
				// Starts true, matching DefaultValue(true); a true value shows as unchanged in the
				// property grid.
				return this.needsCleanupPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				NeedsCleanupPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// NeedsCleanupPropertyHandler
		/// </summary>
		internal sealed class NeedsCleanupPropertyHandler : DomainPropertyValueHandler<ViewModelEvent, bool>
		{
			/// <summary>
			/// Private constructor for NeedsCleanupPropertyHandler.
			/// </summary>
			private NeedsCleanupPropertyHandler()
				: base()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return ViewModelEvent.NeedsCleanupDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets value of NeedsCleanupPropertyStorage on instance of the ViewModelEvent domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelEvent class.</param>
			public sealed override bool GetValue(ViewModelEvent element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.needsCleanupPropertyStorage;
			}

			/// <summary>
			/// Sets new value for NeedsCleanupPropertyStorage on instance of the ViewModelEvent domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelEvent class.</param>
			/// <param name="newValue">new NeedsCleanupPropertyStorage value.</param>
			public sealed override void SetValue(ViewModelEvent element, bool newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				bool oldValue = GetValue(element);
				// Writing the current flag again is skipped, so no change events fire.
				if (newValue != oldValue)
				{
					// Old flag is still in storage while ValueChanging runs; ValueChanged follows
					// the write.
					base.ValueChanging(element, oldValue, newValue);
					element.needsCleanupPropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}

			public static readonly NeedsCleanupPropertyHandler Instance = new NeedsCleanupPropertyHandler();
		}
		#endregion

		#region ViewModel opposite domain role accessor
		/// <summary>
		/// Gets or sets the ViewModel that owns this event.
		/// </summary>
		public virtual ViewModel ViewModel
		{
			[DebuggerStepThrough]
			get
			{
				// Read through the ViewModelEvent role of the ViewModelHasViewModelEvent link;
				// null when there is no link or the linked element isn't a ViewModel.
				return DomainRoleInfo.GetLinkedElement(this, ViewModelHasViewModelEvent.ViewModelEventDomainRoleId) as ViewModel;
			}
			[DebuggerStepThrough]
			set
			{
				// Changes the link on the ViewModelEvent role rather than a field, so the change
				// goes through the store.
				DomainRoleInfo.SetLinkedElement(this, ViewModelHasViewModelEvent.ViewModelEventDomainRoleId, value);
			}
		}
		#endregion
	}
	#endregion

	#region ViewModelNamespace domain class

	/// <summary>
	///  The namespace to put the ViewModel into
	/// </summary>
	[CLSCompliant(true)]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[DomainObjectId("989aa775-3b0d-4558-bcfb-59424a949a68")]
	[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace.DisplayName", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace.Description", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(ViewModelDiagramDomainModel))]
	[HelpKeyword("Namespace")]
	public class ViewModelNamespace : ModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ViewModelNamespace domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x989aa775, 0x3b0d, 0x4558, 0xbc, 0xfb, 0x59, 0x42, 0x4a, 0x94, 0x9a, 0x68);

		/// <summary>
		/// ViewModelNamespace constructor.
		/// </summary>
		/// <param name="store">Store where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		public ViewModelNamespace(Store store, params PropertyAssignment[] propertyAssignments)
            : this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
        {
        }

		/// <summary>
		/// ViewModelNamespace constructor.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs.</param>
		public ViewModelNamespace(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		/// <summary>
		/// Name domain property id.
		/// </summary>
		public static readonly Guid NameDomainPropertyId = new Guid(0x19f9418b, 0xcc48, 0x4e58, 0xad, 0x1c, 0xfd, 0x19, 0x72, 0xb9, 0x84, 0xc);

		/// <summary>
		/// Storage for Name.
		/// </summary>
		private string namePropertyStorage = "NameSpace";

		#region Name domain property code
		/// <summary>
		/// Gets or sets the value of Name.
		/// This element will become the namespace this ViewModel will be generated in
		/// </summary>
		/// <value>string</value>
		[DomainObjectId("19f9418b-cc48-4e58-ad1c-fd1972b9840c")]
		[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace/Name.DisplayName", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace/Name.Description", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[DefaultValue("NameSpace")]
		[ElementName]
		public string Name
		{
			[DebuggerStepThrough]
			get
			{
				// Storage starts as "NameSpace", matching DefaultValue, capital S included; keep
				// the two identical.
				return this.namePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Goes through the handler so a real change raises ValueChanging and ValueChanged.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// NamePropertyHandler
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<ViewModelNamespace, string>
		{
			/// <summary>
			/// Private constructor for NamePropertyHandler.
			/// </summary>
			private NamePropertyHandler()
				: base()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					// Must stay this class's NameDomainPropertyId, not the ViewModelEvent one with
					// the same name.
					return ViewModelNamespace.NameDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets value of NamePropertyStorage on instance of the ViewModelNamespace domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelNamespace class.</param>
			public sealed override string GetValue(ViewModelNamespace element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Sets new value for NamePropertyStorage on instance of the ViewModelNamespace domain class.
			/// </summary>
			/// <param name="element">Instance of ViewModelNamespace class.</param>
			/// <param name="newValue">new NamePropertyStorage value.</param>
			public sealed override void SetValue(ViewModelNamespace element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// No events when the namespace text is unchanged.
				if (newValue != oldValue)
				{
					// Listeners see the old namespace still stored during ValueChanging; the new
					// one is stored before ValueChanged.
					base.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					base.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// One shared handler for every ViewModelNamespace.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
		}
		#endregion

		#region ViewModel opposite domain role accessor
		/// <summary>
		/// Gets or sets the ViewModel that owns this namespace.
		/// </summary>
		public virtual ViewModel ViewModel
		{
			[DebuggerStepThrough]
			get
			{
				// Read through the ViewModelNamespace role of the ViewModelHasViewModelNamespace
				// link; null when unlinked or the linked element isn't a ViewModel.
				return DomainRoleInfo.GetLinkedElement(this, ViewModelHasViewModelNamespace.ViewModelNamespaceDomainRoleId) as ViewModel;
			}
			[DebuggerStepThrough]
			set
			{
				// Changes the link on the same role rather than a field, so the store records it.
				DomainRoleInfo.SetLinkedElement(this, ViewModelHasViewModelNamespace.ViewModelNamespaceDomainRoleId, value);
			}
		}
		#endregion
	}
	#endregion
}
