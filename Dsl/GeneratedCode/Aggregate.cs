/*
 * Defines a domain relationship that links one ViewModel element, the source, to another, the
 * target, inside a Visual Studio modeling store. Each link also carries its own settings: a
 * multiplicity, a name, a property name and three flags. Role accessors and the static queries
 * find the role players and link instances through the store's role API, using the role GUIDs
 * declared in the second part of the partial class. Each domain property keeps its value in a
 * private field. Every write goes through a shared handler that ignores unchanged values and wraps
 * the field write in before-and-after change hooks. The relationship allows duplicates, so the
 * same pair may be linked more than once.
 */
using System;
using System.ComponentModel.Design;
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram {
	[global::System.Diagnostics.DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("fec4d347-c3f0-483b-b785-4fb457cc1237")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::System.ComponentModel.Design.HelpKeyword("Aggregate")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(AllowsDuplicates=true)]
	public partial class Aggregate : global::Microsoft.VisualStudio.Modeling.ElementLink {
		#region Constructors
		/// <summary>
		/// Creates the link in the source's partition and names each player by its role GUID. No
		/// property assignments are passed, so every domain property starts at its field
		/// initializer. Of the constructors shown, only this one fills in PropertyName afterwards;
		/// the store-based and partition-based overloads leave it empty.
		/// </summary>
		public Aggregate(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel target) : 
				base((source != null ? source.Partition : null),
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] {
						new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.SourceViewModelDomainRoleId, source),
						new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.TargetViewModelDomainRoleId, target)}, null) {
			// By this point the field initializers have run and the base constructor has attached
			// both role players. A PropertyName that is null, empty or only whitespace is
			// replaced. The target must be non-null whenever this branch runs, because its Name is
			// read.
			if (string.IsNullOrWhiteSpace(PropertyName)) {
				// Example: linking an Order view model to a target whose Name is Customer gives
				// PropertyName Customer. The write goes through PropertyNamePropertyHandler, so
				// the change hooks fire only if Customer differs from the stored value.
				PropertyName = target.Name;
			}
		}
		
		/// <summary>
		/// Domain class Aggregate.
		/// </summary>
		public Aggregate(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, null) { }

		/// <summary>
		/// Domain class Aggregate.
		/// </summary>
		public Aggregate(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, propertyAssignments) { }

		/// <summary>
		/// Domain class Aggregate.
		/// </summary>
		public Aggregate(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null) { }

		/// <summary>
		/// Domain class Aggregate.
		/// </summary>
		public Aggregate(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments) { }
		#endregion
		#region Domain Roles
		/// <summary>
		/// DomainRole SourceViewModel
		/// Source domain role
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="TargetViewModel", PropertyDisplayNameKey="Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/SourceViewModel.PropertyDisplayName", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("2d777ac5-6ec7-4fcc-b568-0abf004f4fef")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/SourceViewModel.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/SourceViewModel.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel SourceViewModel {
			// The debugger steps over this accessor instead of into it; the same attribute on
			// every accessor in the class keeps step-into focused on calling code.
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				// Asks the store which element currently plays the source role on this link,
				// looked up by the role GUID, and casts it to ViewModel, the type this role is
				// declared with.
				return ((global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.SourceViewModelDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// Replacing the player moves this existing link to a different source view model
				// rather than creating a new link. The link keeps its other property values,
				// PropertyName included.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.SourceViewModelDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets the SourceViewModel elements for which the specified ViewModel is the TargetViewModel.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel> GetSourceViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel element) {
			// Passes the target role id because the given element plays the target role. The
			// collection therefore holds the view models found at the source end of each link
			// pointing at it.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>(element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.TargetViewModelDomainRoleId);
		}
	
		/// <summary>
		/// DomainRole TargetViewModel
		/// Target domain role
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="SourceViewModel", PropertyDisplayNameKey="Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/TargetViewModel.PropertyDisplayName", PropagatesCopy=global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/TargetViewModel.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/TargetViewModel.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("40188401-f50a-4f64-b3f1-b809142e85b8")]
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel TargetViewModel {
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				// Mirror of the SourceViewModel getter: reads whichever element plays the target
				// role on this link, using the target role GUID.
				return ((global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.TargetViewModelDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// Changing the target here does not touch PropertyName. A name copied from the old
				// target by the two-view-model constructor stays as it was.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.TargetViewModelDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets the TargetViewModel elements for which the specified ViewModel is the SourceViewModel.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel> GetTargetViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel element) {
			// Passes the source role id because the given element plays the source role, so the
			// result lists the view models at the target ends. Example: a view model with links to
			// A and B yields A and B.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel>(element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.SourceViewModelDomainRoleId);
		}
		#endregion
		#region Domain Properties
		#region Multiplicity
		/// <summary>
		///  A value indicating the multiplicty of the relationship.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/Multiplicity.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("726dfe2e-54f6-4c74-b3e2-526d3d4c3a40")]
		[global::System.ComponentModel.DefaultValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty.One)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/Multiplicity.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty Multiplicity {
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				// Reads the backing field directly. Only writes are routed through the handler, so
				// a read never triggers change hooks.
				return this.multiplicityPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// Every write goes through the singleton handler, so the equality check and the
				// change hooks around the field write apply the same way to each caller.
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.MultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Starts at One, matching the DefaultValue attribute on the property, so a link whose
		/// multiplicity is never set reports One.
		/// </summary>
		private global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty multiplicityPropertyStorage = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty.One;

		/// <summary>
		/// DomainProperty MultiplicityPropertyHandler
		/// Description for Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.Multiplicity.CustomStorage
		/// </summary>
		internal sealed partial class MultiplicityPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate,global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty> {
			/// <summary>
			/// The private constructor makes the static Instance below the only handler object,
			/// shared by every Aggregate link.
			/// </summary>
			private MultiplicityPropertyHandler() {}
		
			public sealed override global::System.Guid DomainPropertyId {
				[global::System.Diagnostics.DebuggerStepThrough]
				get {
					// Connects this handler to the Multiplicity property through the GUID declared
					// in the second part of the class; it is the same GUID as the property's
					// DomainObjectId.
					return global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.MultiplicityDomainPropertyId;
				}
			}
		
			public sealed override global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty GetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate element) {
				// A null element is rejected with ArgumentNullException naming the parameter,
				// instead of failing later on the field access.
				if (element == null) {
					throw new global::System.ArgumentNullException("element");
				}
				return element.multiplicityPropertyStorage;
			}
		
			/// <summary>
			/// Reads the current value through GetValue, so the same null check also guards writes
			/// before anything is compared.
			/// </summary>
			public sealed override void SetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate element, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty newValue) {
				if (element == null) {
					throw new global::System.ArgumentNullException("element");
				}
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty oldValue = this.GetValue(element);
				// Enum values compare by value. Writing the value already stored returns without
				// either hook; for example, setting One on a fresh link changes nothing.
				if(newValue != oldValue)
				{
					// Runs while the field still holds oldValue, so anything reacting to the
					// changing notification sees the state before the change.
					this.ValueChanging(element, oldValue, newValue);
					element.multiplicityPropertyStorage = newValue;
					// Runs only after the field holds newValue. Putting this call before the write
					// would announce a change that is not yet visible through the getter.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		
			// Singleton handler instance
			public static readonly global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.MultiplicityPropertyHandler Instance = new global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.MultiplicityPropertyHandler();
		}
		#endregion
	
		#region Name
		/// <summary>
		///  Element Name
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/Name.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.ElementName]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/Name.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("5bf49704-9657-4a02-91ff-6a6e01913bf5")]
		public string Name {
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				// Returns the stored name directly. The attributes above hide Name from the
				// property browser and mark it read-only there, and flag it as the element's name.
				return this.namePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// ReadOnly(true) only affects the property browser. Code can still change the name
				// through this setter and its handler.
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Empty rather than null, matching DefaultValue(""), so a new link's Name starts from a
		/// non-null value.
		/// </summary>
		private string namePropertyStorage = string.Empty;

		/// <summary>
		/// DomainProperty NamePropertyHandler
		/// Description for Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.Name.CustomStorage
		/// </summary>
		internal sealed partial class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate,string> {
			/// <summary>
			/// Same singleton handler pattern as for Multiplicity, specialized to a string value.
			/// </summary>
			private NamePropertyHandler() {}
		
			public sealed override global::System.Guid DomainPropertyId {
				[global::System.Diagnostics.DebuggerStepThrough]
				get {
					return global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NameDomainPropertyId;
				}
			}
		
			public sealed override string GetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate element) {
				if (element == null) {
					throw new global::System.ArgumentNullException("element");
				}
				// Returns the raw field. The getter and SetValue both end up reading the same
				// storage.
				return element.namePropertyStorage;
			}
		
			public sealed override void SetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate element, string newValue) {
				if (element == null) {
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = this.GetValue(element);
				// String inequality compares contents, not references, so assigning an equal
				// string built elsewhere skips the hooks. Null and empty count as different:
				// writing null over the empty default does fire them.
				if(newValue != oldValue)
				{
					// Both hooks receive the old and new values; for example, "" and "Items" when
					// a link is first named Items.
					this.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		
			// Singleton handler instance
			public static readonly global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NamePropertyHandler Instance = new global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NamePropertyHandler();
		}
		#endregion
	
		#region NeedsInitialize
		/// <summary>
		/// A value indicating whether the view model needs builder initialization.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/NeedsInitialize.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(true)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("44a11eac-3e71-4ef9-91ca-1e3732b337b7")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/NeedsInitialize.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public bool NeedsInitialize {
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				// Returns the field directly; it holds true until someone writes false.
				return this.needsInitializePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// Routed through NeedsInitializePropertyHandler, the same compare-then-notify path
				// used by every other domain property here.
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsInitializePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// True by default, matching DefaultValue(true), so a link that is never edited reads as
		/// needing initialization.
		/// </summary>
		private bool needsInitializePropertyStorage = true;

		/// <summary>
		/// DomainProperty NeedsInitializePropertyHandler
		/// Description for Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsInitialize.CustomStorage
		/// </summary>
		internal sealed partial class NeedsInitializePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate,bool> {
			/// <summary>
			/// The private constructor keeps Instance as the only NeedsInitialize handler.
			/// </summary>
			private NeedsInitializePropertyHandler() {}
		
			public sealed override global::System.Guid DomainPropertyId {
				[global::System.Diagnostics.DebuggerStepThrough]
				get {
					// Returns NeedsInitializeDomainPropertyId, the GUID that also appears in the
					// property's DomainObjectId attribute.
					return global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsInitializeDomainPropertyId;
				}
			}
		
			public sealed override bool GetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate element) {
				// Guards against a null element before the field is read.
				if (element == null) {
					throw new global::System.ArgumentNullException("element");
				}
				return element.needsInitializePropertyStorage;
			}
		
			public sealed override void SetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate element, bool newValue) {
				if (element == null) {
					throw new global::System.ArgumentNullException("element");
				}
				bool oldValue = this.GetValue(element);
				// For a bool only two transitions reach the hooks, true to false and false to
				// true. Writing true over the default true does nothing.
				if(newValue != oldValue)
				{
					// ValueChanging fires with the old flag still stored; ValueChanged fires after
					// the new flag has been written.
					this.ValueChanging(element, oldValue, newValue);
					element.needsInitializePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		
			// Singleton handler instance
			public static readonly global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsInitializePropertyHandler Instance = new global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsInitializePropertyHandler();
		}
		#endregion
	
		#region NeedsCleanup
		/// <summary>
		/// A value indicating whether the view model needs builder cleanup.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/NeedsCleanup.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(true)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/NeedsCleanup.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("8ac53f2c-acfc-4165-9951-c5ed6ca04e0c")]
		public bool NeedsCleanup {
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				// Reads the stored cleanup flag without going through the handler.
				return this.needsCleanupPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// Writes go through NeedsCleanupPropertyHandler, so a repeated assignment of the
				// same value is ignored.
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsCleanupPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Defaults to true, as the DefaultValue(true) attribute on the property declares.
		/// </summary>
		private bool needsCleanupPropertyStorage = true;

		/// <summary>
		/// DomainProperty NeedsCleanupPropertyHandler
		/// Description for Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsCleanup.CustomStorage
		/// </summary>
		internal sealed partial class NeedsCleanupPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate,bool> {
			/// <summary>
			/// Only the static Instance exists, because the constructor is private.
			/// </summary>
			private NeedsCleanupPropertyHandler() {}
		
			public sealed override global::System.Guid DomainPropertyId {
				[global::System.Diagnostics.DebuggerStepThrough]
				get {
					// Reports NeedsCleanupDomainPropertyId, linking this handler to the
					// NeedsCleanup property.
					return global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsCleanupDomainPropertyId;
				}
			}
		
			public sealed override bool GetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate element) {
				// Throws ArgumentNullException when no element is given.
				if (element == null) {
					throw new global::System.ArgumentNullException("element");
				}
				return element.needsCleanupPropertyStorage;
			}
		
			public sealed override void SetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate element, bool newValue) {
				if (element == null) {
					throw new global::System.ArgumentNullException("element");
				}
				bool oldValue = this.GetValue(element);
				// Example: on a new link (true), setting false runs both hooks; setting false
				// again finds equal values and returns.
				if(newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// The field is written between the two hooks, so each hook observes a
					// different stored value.
					element.needsCleanupPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		
			// Singleton handler instance
			public static readonly global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsCleanupPropertyHandler Instance = new global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsCleanupPropertyHandler();
		}
		#endregion
	
		#region NeedsLocator
		/// <summary>
		/// A value indicating whether the view model needs service locator initialization.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("fe75a873-0ed6-48bc-8d9b-fd5a020c1361")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/NeedsLocator.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(true)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/NeedsLocator.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public bool NeedsLocator {
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				// Returns the locator flag straight from storage.
				return this.needsLocatorPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// Handled by NeedsLocatorPropertyHandler, which shares the compare-then-notify
				// logic of the other boolean handlers.
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsLocatorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// True unless changed, matching DefaultValue(true) on NeedsLocator.
		/// </summary>
		private bool needsLocatorPropertyStorage = true;

		/// <summary>
		/// DomainProperty NeedsLocatorPropertyHandler
		/// Description for Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsLocator.CustomStorage
		/// </summary>
		internal sealed partial class NeedsLocatorPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate,bool> {
			/// <summary>
			/// The private constructor means every Aggregate shares the one Instance.
			/// </summary>
			private NeedsLocatorPropertyHandler() {}
		
			public sealed override global::System.Guid DomainPropertyId {
				[global::System.Diagnostics.DebuggerStepThrough]
				get {
					// Maps this handler to NeedsLocatorDomainPropertyId from the second part of
					// the partial class.
					return global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsLocatorDomainPropertyId;
				}
			}
		
			public sealed override bool GetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate element) {
				// A null element fails fast with ArgumentNullException.
				if (element == null) {
					throw new global::System.ArgumentNullException("element");
				}
				return element.needsLocatorPropertyStorage;
			}
		
			public sealed override void SetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate element, bool newValue) {
				if (element == null) {
					throw new global::System.ArgumentNullException("element");
				}
				bool oldValue = this.GetValue(element);
				// Skips the hooks when the flag already holds newValue, so setting the default
				// true on a fresh link raises nothing.
				if(newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// Stored between ValueChanging and ValueChanged, keeping the before and after
					// notifications on either side of the write.
					element.needsLocatorPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		
			// Singleton handler instance
			public static readonly global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsLocatorPropertyHandler Instance = new global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.NeedsLocatorPropertyHandler();
		}
		#endregion
	
		#region PropertyName
		/// <summary>
		///  Property Name to be generated.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("0f185dec-9ee5-41d3-ba86-856b096e8ed8")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/PropertyName.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate/PropertyName.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public string PropertyName {
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				// Holds either a name assigned by code or the target's Name copied in by the
				// two-view-model constructor.
				return this.propertyNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// Setting PropertyName later overrides the copied target name. Nothing shown
				// recomputes it when the target changes.
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.PropertyNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Starts empty, and the property declares no DefaultValue attribute. Because the storage
		/// starts blank, the two-view-model constructor's whitespace check sees a blank value and
		/// copies the target name.
		/// </summary>
		private string propertyNamePropertyStorage = string.Empty;

		/// <summary>
		/// DomainProperty PropertyNamePropertyHandler
		/// Description for Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.PropertyName.CustomStorage
		/// </summary>
		internal sealed partial class PropertyNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate,string> {
			/// <summary>
			/// The private constructor makes Instance the sole handler for PropertyName.
			/// </summary>
			private PropertyNamePropertyHandler() {}
		
			public sealed override global::System.Guid DomainPropertyId {
				[global::System.Diagnostics.DebuggerStepThrough]
				get {
					// Returns PropertyNameDomainPropertyId, matching the property's
					// DomainObjectId.
					return global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.PropertyNameDomainPropertyId;
				}
			}
		
			public sealed override string GetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate element) {
				// Rejects a null element before touching storage.
				if (element == null) {
					throw new global::System.ArgumentNullException("element");
				}
				return element.propertyNamePropertyStorage;
			}
		
			public sealed override void SetValue(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate element, string newValue) {
				if (element == null) {
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = this.GetValue(element);
				// Compared by string contents. An unchanged name, such as Customer written over
				// Customer, leaves the field and the hooks untouched.
				if(newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// The new name is stored only after ValueChanging has run with the previous
					// name still in place.
					element.propertyNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		
			// Singleton handler instance
			public static readonly global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.PropertyNamePropertyHandler Instance = new global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.PropertyNamePropertyHandler();
		}
		#endregion
	
		#endregion
	
		#region LinkCollections
		/// <summary>
		/// Returns a collection of Aggregate relationship instances where
		/// the specified <paramref name="sourceViewModelInstance"/> instance is in the <see cref="SourceViewModel"/> role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate> GetLinksToTargetViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel sourceViewModelInstance) {
			// The instance plays the source role, so the source role id is used. The result holds
			// link objects rather than view models, which gives access to each link's PropertyName
			// and flags.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate>(sourceViewModelInstance, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.SourceViewModelDomainRoleId);
		}

		/// <summary>
		/// Returns a collection of Aggregate relationship instances where
		/// the specified <paramref name="targetViewModelInstance"/> instance is in the <see cref="TargetViewModel"/> role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate> GetLinksToSourceViewModel(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel targetViewModelInstance) {
			// The instance plays the target role, so the target role id is used; each returned
			// link points at targetViewModelInstance.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate>(targetViewModelInstance, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.TargetViewModelDomainRoleId);
		}

		/// <summary>
		/// Returns a collection of Aggregate relationship instances where
		/// the specified instance <paramref name="source"/> is the <see cref="SourceViewModel"/> role, 
		/// and the specified argument instance <paramref name="target"/> is the <see cref="TargetViewModel"/> role player.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate> GetLinks(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel target) {
			// A fresh list is built on every call, so changes to the store made afterwards are not
			// reflected in a result already returned.
			global::System.Collections.Generic.List<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate> links = new global::System.Collections.Generic.List<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate>();
			// Starts from every link in which source plays the source role, then filters by
			// target.
			global::System.Collections.Generic.IList<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate> sourceLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate>(source, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.SourceViewModelDomainRoleId);
			foreach (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate link in sourceLinks) {
				// Matches each link's target with target.Equals. target must be non-null whenever
				// source has any outgoing links, because Equals is called on it.
				if (target.Equals(link.TargetViewModel)) {
					// Duplicates are allowed, so several links between the same pair are all kept;
					// for example, two links from A to B give a list of two.
					links.Add(link);
				}
			}
			// Returns a read-only wrapper over the new list. It is empty, not null, when no link
			// matches.
			return links.AsReadOnly();
		}
		#endregion
	}

}
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram {
	/// <summary>
	/// RelationshipDomainClass Aggregate.
	/// </summary>
	public partial class Aggregate {
		/// <summary>
		/// Domain Class Id for Aggregate.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xfec4d347, 0xc3f0, 0x483b, 0xb7, 0x85, 0x4f, 0xb4, 0x57, 0xcc, 0x12, 0x37);

		/// <summary>
		/// Domain Role Id for Aggregate.SourceViewModel.
		/// </summary>
		public static readonly global::System.Guid SourceViewModelDomainRoleId = new global::System.Guid(0x2d777ac5, 0x6ec7, 0x4fcc, 0xb5, 0x68, 0x0a, 0xbf, 0x00, 0x4f, 0x4f, 0xef);

		/// <summary>
		/// Domain Role Id for Aggregate.TargetViewModel.
		/// </summary>
		public static readonly global::System.Guid TargetViewModelDomainRoleId = new global::System.Guid(0x40188401, 0xf50a, 0x4f64, 0xb3, 0xf1, 0xb8, 0x09, 0x14, 0x2e, 0x85, 0xb8);

		#region DomainPropertyIds
		/// <summary>
		/// Domain Property Id for Aggregate.Multiplicity.
		/// </summary>
		public static readonly global::System.Guid MultiplicityDomainPropertyId = new global::System.Guid (0x726dfe2e, 0x54f6, 0x4c74, 0xb3, 0xe2, 0x52, 0x6d, 0x3d, 0x4c, 0x3a, 0x40);

		/// <summary>
		/// Domain Property Id for Aggregate.Name.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid (0x5bf49704, 0x9657, 0x4a02, 0x91, 0xff, 0x6a, 0x6e, 0x01, 0x91, 0x3b, 0xf5);

		/// <summary>
		/// Domain Property Id for Aggregate.NeedsInitialize.
		/// </summary>
		public static readonly global::System.Guid NeedsInitializeDomainPropertyId = new global::System.Guid (0x44a11eac, 0x3e71, 0x4ef9, 0x91, 0xca, 0x1e, 0x37, 0x32, 0xb3, 0x37, 0xb7);

		/// <summary>
		/// Domain Property Id for Aggregate.NeedsCleanup.
		/// </summary>
		public static readonly global::System.Guid NeedsCleanupDomainPropertyId = new global::System.Guid (0x8ac53f2c, 0xacfc, 0x4165, 0x99, 0x51, 0xc5, 0xed, 0x6c, 0xa0, 0x4e, 0x0c);

		/// <summary>
		/// Domain Property Id for Aggregate.NeedsLocator.
		/// </summary>
		public static readonly global::System.Guid NeedsLocatorDomainPropertyId = new global::System.Guid (0xfe75a873, 0x0ed6, 0x48bc, 0x8d, 0x9b, 0xfd, 0x5a, 0x02, 0x0c, 0x13, 0x61);

		/// <summary>
		/// Domain Property Id for Aggregate.PropertyName.
		/// </summary>
		public static readonly global::System.Guid PropertyNameDomainPropertyId = new global::System.Guid (0x0f185dec, 0x9ee5, 0x41d3, 0xba, 0x86, 0x85, 0x6b, 0x09, 0x6e, 0x8e, 0xd8);

		#endregion
	}

}
