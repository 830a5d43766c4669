/*
 * Defines a model element for one property of a view model, holding eight settings: Attribute,
 * Name, Type, Comment, Multiplicity, NeedsInitialize, NeedsCleanup and InitialValue. It also holds
 * a link to the ViewModel that owns it. Each setting's getter reads a private storage field
 * directly, and its setter forwards to a nested singleton handler. The handler compares the old
 * and new values and, only when they differ, wraps the field write between ValueChanging and
 * ValueChanged so the modeling framework is told about the change. The ViewModel property has no
 * field of its own; it reads and writes a ViewModelHasViewModelProperty link through
 * DomainRoleInfo.
 */
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	/// <summary>
	/// ViewModelProperty domain class.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("aff2e2f7-bc04-47a0-8d51-aa9051d5b5cc")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::System.Diagnostics.DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[global::System.ComponentModel.Design.HelpKeyword(@"Property")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	public class ViewModelProperty : Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// ViewModelProperty domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xaff2e2f7U, 0xbc04, 0x47a0, 0x8d, 0x51, 0xaa, 0x90, 0x51, 0xd5, 0xb5, 0xcc);

		/// <summary>
		/// ViewModelProperty constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the element after creation.</param>
		public ViewModelProperty(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartitionForClass(ViewModelProperty.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// ViewModelProperty constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values to be assigned to the element after creation.</param>
		public ViewModelProperty(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		
		#endregion
		#region Attribute domain property
		
		/// <summary>
		/// AttributeDomainPropertyId, described by the AttributePropertyHandler.Instance.
		/// </summary>
		public static readonly global::System.Guid AttributeDomainPropertyId = new global::System.Guid(0xcd889cb9U, 0xa4f6, 0x4159, 0xb1, 0xf1, 0x4f, 0xef, 0x5a, 0x65, 0xd5, 0x9a);

		/// <summary>
		/// Description for ViewModelDiagram.ViewModelProperty.Attribute
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("cd889cb9-a4f6-4159-b1f1-4fef5a65d59a")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/Attribute.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/Attribute.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public string Attribute
		{
			// The getter skips the handler and returns the field as stored. A freshly built
			// element yields an empty Attribute until something sets it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reading is not wrapped in change notifications, so it has no side effects and
				// fires no events.
				return this.attributePropertyStorage;
			}
			// Every assignment, including from ordinary C# code, goes through the handler, so the
			// framework's change path cannot be bypassed via this property.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Delegating to the shared handler keeps one code path for writes. Assigning the
				// current value is therefore a no-op rather than a change.
				AttributePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// One handler type exists per domain property, and each is bound to exactly one storage
		/// field of ViewModelProperty. The nested class can reach the private field that outside
		/// code cannot.
		/// </summary>
		internal sealed class AttributePropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ViewModelProperty, string>
		{
			/// <summary>
			/// AttributePropertyHandler singleton.
			/// </summary>
			public static readonly AttributePropertyHandler Instance = new AttributePropertyHandler();
			
			/// <summary>
			/// The private constructor means Instance is the only object of this type. Every
			/// ViewModelProperty shares it, and it keeps no per-element state.
			/// </summary>
			private AttributePropertyHandler()
			{
			}

			/// <summary>
			/// AttributeDomainPropertyId, described by the AttributePropertyHandler.Instance.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// The handler reports which domain property it serves by returning the class's
				// static Guid. That field and the DomainObjectId attribute on Attribute carry the
				// same value.
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This returns the static field rather than building a new Guid, so every call
					// gives the same identifier.
					return ViewModelProperty.AttributeDomainPropertyId;
				}
			}

			/// <summary>
			/// AttributePropertyHandler.GetValue() method.
			/// </summary>
			public sealed override string GetValue(ViewModelProperty element)
			{
				// A null element is rejected before any field access, so callers get an
				// ArgumentNullException naming "element" instead of a NullReferenceException.
				if (element == null)
				{
					// The exception's parameter name matches this method's parameter.
					throw new global::System.ArgumentNullException("element");
				}
				// This reads the same field the public getter returns, so GetValue(e) and
				// e.Attribute always agree.
				return element.attributePropertyStorage;
			}

			/// <summary>
			/// AttributePropertyHandler.SetValue() method.
			/// This method uses Begin/End ValueChanging methods
			/// </summary>
			public sealed override void SetValue(ViewModelProperty element, string newValue)
			{
				// SetValue checks for null before reading the old value, so a null element never
				// reaches GetValue or the change notifications.
				if (element == null)
				{
					// The exception is thrown before any state is touched, so the element is left
					// exactly as it was.
					throw new global::System.ArgumentNullException("element");
				}
				// The old value is read through GetValue so it is captured before the field is
				// overwritten. Both notifications need it.
				string oldValue = this.GetValue(element);
				// C# string != compares contents ordinally. Setting "Key" over "Key" skips
				// everything, while "key" over "Key" counts as a change. A null value differs from
				// any non-null string, so null can be stored.
				if (newValue != oldValue)
				{
					// The framework is notified before the write, while the field still holds
					// oldValue.
					this.ValueChanging(element, oldValue, newValue);
					// The write sits between the two notifications. Moving it outside them would
					// leave the framework's record of old and new values out of step with the
					// field.
					element.attributePropertyStorage = newValue;
					// ValueChanged runs after the field holds newValue. Anything it triggers that
					// reads Attribute sees the new text.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Internal storage for AttributeDomainPropertyStorage.
		/// </summary>
		private string attributePropertyStorage = @"";

		#endregion // Attribute domain property
		#region Name domain property
		
		/// <summary>
		/// NameDomainPropertyId, described by the NamePropertyHandler.Instance.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0x4df70840U, 0xdcdc, 0x44ed, 0x83, 0x8b, 0xa1, 0xbd, 0xbc, 0x7e, 0xa8, 0x6e);

		/// <summary>
		/// Description for ViewModelDiagram.ViewModelProperty.Name
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("4df70840-dcdc-44ed-838b-a1bdbc7ea86e")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/Name.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/Name.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.ElementName]
		[global::System.ComponentModel.DefaultValue(@"Property")]
		public string Name
		{
			// Name starts as "Property", matching the DefaultValue attribute above. It is also the
			// value the class's DebuggerDisplay shows.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This returns the field directly. It is the same field DebuggerDisplay reads, so
				// the debugger view and this getter never disagree.
				return this.namePropertyStorage;
			}
			// Name carries the ElementName attribute, but this setter applies no naming rule of
			// its own. It only passes the value to the handler.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning "Property" to a new element changes nothing and raises no
				// notifications, because it equals the stored default.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// This follows the same pattern as the Attribute handler but is bound to
		/// namePropertyStorage and NameDomainPropertyId.
		/// </summary>
		internal sealed class NamePropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ViewModelProperty, string>
		{
			/// <summary>
			/// NamePropertyHandler singleton.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
			
			/// <summary>
			/// Instance is the only NamePropertyHandler; the private constructor blocks any other.
			/// </summary>
			private NamePropertyHandler()
			{
			}

			/// <summary>
			/// NameDomainPropertyId, described by the NamePropertyHandler.Instance.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// The Name property is identified to the framework by NameDomainPropertyId, the
				// same Guid written in its DomainObjectId attribute.
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This returns the static identifier; it does not look it up.
					return ViewModelProperty.NameDomainPropertyId;
				}
			}

			/// <summary>
			/// NamePropertyHandler.GetValue() method.
			/// </summary>
			public sealed override string GetValue(ViewModelProperty element)
			{
				// The null check comes first so the exception names the argument rather than
				// failing on field access.
				if (element == null)
				{
					// This is thrown before namePropertyStorage is read.
					throw new global::System.ArgumentNullException("element");
				}
				// GetValue is what SetValue uses to capture the old name.
				return element.namePropertyStorage;
			}

			/// <summary>
			/// NamePropertyHandler.SetValue() method.
			/// This method uses Begin/End ValueChanging methods
			/// </summary>
			public sealed override void SetValue(ViewModelProperty element, string newValue)
			{
				// The null element check comes before any read or notification.
				if (element == null)
				{
					// Nothing has been changed when this is thrown.
					throw new global::System.ArgumentNullException("element");
				}
				// Example: on a new element oldValue is "Property".
				string oldValue = this.GetValue(element);
				// Renaming "Property" to "Count" passes this test. Assigning "Property" again, or
				// "Count" twice, does not, so a repeated rename raises no events.
				if (newValue != oldValue)
				{
					// For the "Count" example this receives ("Property", "Count") while the field
					// still holds "Property".
					this.ValueChanging(element, oldValue, newValue);
					// Only this line changes the stored name.
					element.namePropertyStorage = newValue;
					// Handlers of this call read "Count" through the getter.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Internal storage for NameDomainPropertyStorage.
		/// </summary>
		private string namePropertyStorage = @"Property";

		#endregion // Name domain property
		#region Type domain property
		
		/// <summary>
		/// TypeDomainPropertyId, described by the TypePropertyHandler.Instance.
		/// </summary>
		public static readonly global::System.Guid TypeDomainPropertyId = new global::System.Guid(0x46aa441d, 0x8e1b, 0x4428, 0xbc, 0x57, 0x7d, 0x8a, 0x7d, 0xcc, 0xd1, 0xd9);

		/// <summary>
		/// Description for ViewModelDiagram.ViewModelProperty.Type
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("46aa441d-8e1b-4428-bc57-7d8a7dccd1d9")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/Type.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/Type.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(@"int")]
		public string Type
		{
			// Type starts as "int", matching the DefaultValue attribute. It is plain text and is
			// not checked against any real type.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This returns whatever string was last stored, without validation, so any text or
				// null may come back.
				return this.typePropertyStorage;
			}
			// The setter sends every assignment through TypePropertyHandler.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning "int" to a new element is a no-op because it equals the stored
				// default.
				TypePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// This is the Type counterpart of the other handlers, tied to typePropertyStorage.
		/// </summary>
		internal sealed class TypePropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ViewModelProperty, string>
		{
			/// <summary>
			/// TypePropertyHandler singleton.
			/// </summary>
			public static readonly TypePropertyHandler Instance = new TypePropertyHandler();
			
			/// <summary>
			/// The private constructor keeps Instance as the single handler object.
			/// </summary>
			private TypePropertyHandler()
			{
			}

			/// <summary>
			/// TypeDomainPropertyId, described by the TypePropertyHandler.Instance.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// This identifies the Type domain property to the framework.
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This returns TypeDomainPropertyId, the same value as the DomainObjectId on
					// Type.
					return ViewModelProperty.TypeDomainPropertyId;
				}
			}

			/// <summary>
			/// TypePropertyHandler.GetValue() method.
			/// </summary>
			public sealed override string GetValue(ViewModelProperty element)
			{
				// The guard fires before the field is read.
				if (element == null)
				{
					// The exception names the "element" argument.
					throw new global::System.ArgumentNullException("element");
				}
				// This returns the stored type text unchanged.
				return element.typePropertyStorage;
			}

			/// <summary>
			/// TypePropertyHandler.SetValue() method.
			/// This method uses Begin/End ValueChanging methods
			/// </summary>
			public sealed override void SetValue(ViewModelProperty element, string newValue)
			{
				// A null element stops the call before any change.
				if (element == null)
				{
					// No notification has been raised when this is thrown.
					throw new global::System.ArgumentNullException("element");
				}
				// On a new element oldValue is "int".
				string oldValue = this.GetValue(element);
				// Changing "int" to "string" passes. "int" to "Int32" also passes, because the
				// comparison is on text, not on meaning.
				if (newValue != oldValue)
				{
					// In the example this reports ("int", "string") before the write.
					this.ValueChanging(element, oldValue, newValue);
					// The field now holds the new text.
					element.typePropertyStorage = newValue;
					// This reports the completed change after the store.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Internal storage for TypeDomainPropertyStorage.
		/// </summary>
		private string typePropertyStorage = @"int";

		#endregion // Type domain property
		#region Comment domain property
		
		/// <summary>
		/// CommentDomainPropertyId, described by the CommentPropertyHandler.Instance.
		/// </summary>
		public static readonly global::System.Guid CommentDomainPropertyId = new global::System.Guid(0x15b56460, 0x9883, 0x4e42, 0x83, 0x2d, 0x2a, 0x5a, 0xa1, 0xf2, 0x3f, 0x5e);

		/// <summary>
		/// Description for ViewModelDiagram.ViewModelProperty.Comment
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("15b56460-9883-4e42-832d-2a5aa1f23f5e")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/Comment.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/Comment.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public string Comment
		{
			// Comment starts empty and has no DefaultValue attribute, unlike Name and Type.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This returns the stored comment text as is.
				return this.commentPropertyStorage;
			}
			// Writes go through CommentPropertyHandler, like every other setting here.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Repeating the same comment text raises no notifications.
				CommentPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// This handler is bound to commentPropertyStorage and CommentDomainPropertyId.
		/// </summary>
		internal sealed class CommentPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ViewModelProperty, string>
		{
			/// <summary>
			/// CommentPropertyHandler singleton.
			/// </summary>
			public static readonly CommentPropertyHandler Instance = new CommentPropertyHandler();
			
			/// <summary>
			/// The private constructor means Instance is the only handler object.
			/// </summary>
			private CommentPropertyHandler()
			{
			}

			/// <summary>
			/// CommentDomainPropertyId, described by the CommentPropertyHandler.Instance.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// This tells the framework which domain property the handler manages.
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This returns the static CommentDomainPropertyId.
					return ViewModelProperty.CommentDomainPropertyId;
				}
			}

			/// <summary>
			/// CommentPropertyHandler.GetValue() method.
			/// </summary>
			public sealed override string GetValue(ViewModelProperty element)
			{
				// The null guard fires before the field is touched.
				if (element == null)
				{
					// The exception names "element".
					throw new global::System.ArgumentNullException("element");
				}
				// This is the value SetValue compares against.
				return element.commentPropertyStorage;
			}

			/// <summary>
			/// CommentPropertyHandler.SetValue() method.
			/// This method uses Begin/End ValueChanging methods
			/// </summary>
			public sealed override void SetValue(ViewModelProperty element, string newValue)
			{
				// A null element is rejected up front.
				if (element == null)
				{
					// Nothing is modified before this throw.
					throw new global::System.ArgumentNullException("element");
				}
				// This captures the current comment before it is replaced.
				string oldValue = this.GetValue(element);
				// Setting the same comment twice only writes and notifies once, on the first call.
				if (newValue != oldValue)
				{
					// This is called with both texts while the old one is still stored.
					this.ValueChanging(element, oldValue, newValue);
					// This is the single write to commentPropertyStorage.
					element.commentPropertyStorage = newValue;
					// This follows the write, so listeners see the new comment.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Internal storage for CommentDomainPropertyStorage.
		/// </summary>
		private string commentPropertyStorage = @"";

		#endregion // Comment domain property
		#region Multiplicity domain property
		
		/// <summary>
		/// MultiplicityDomainPropertyId, described by the MultiplicityPropertyHandler.Instance.
		/// </summary>
		public static readonly global::System.Guid MultiplicityDomainPropertyId = new global::System.Guid(0xfd09d4bc, 0x233a, 0x476e, 0xb4, 0x44, 0x9f, 0x2b, 0x0e, 0x59, 0x32, 0x98);

		/// <summary>
		/// Description for ViewModelDiagram.ViewModelProperty.Multiplicity
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("fd09d4bc-233a-476e-b444-9f2b0e593298")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/Multiplicity.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/Multiplicity.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(Multiplicty.One)]
		public Multiplicty Multiplicity
		{
			// Multiplicity starts at Multiplicty.One, matching the DefaultValue attribute.
			// Multiplicty is used here under that exact name.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This returns the stored enum value directly.
				return this.multiplicityPropertyStorage;
			}
			// Enum writes take the same handler path as the string properties.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning Multiplicty.One to a new element does nothing, since it is already the
				// stored value.
				MultiplicityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// This handler is typed on Multiplicty rather than string, so its comparisons are enum
		/// comparisons.
		/// </summary>
		internal sealed class MultiplicityPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ViewModelProperty, Multiplicty>
		{
			/// <summary>
			/// MultiplicityPropertyHandler singleton.
			/// </summary>
			public static readonly MultiplicityPropertyHandler Instance = new MultiplicityPropertyHandler();
			
			/// <summary>
			/// The private constructor means Instance is the only handler object.
			/// </summary>
			private MultiplicityPropertyHandler()
			{
			}

			/// <summary>
			/// MultiplicityDomainPropertyId, described by the MultiplicityPropertyHandler.Instance.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// This identifies the Multiplicity domain property.
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This returns MultiplicityDomainPropertyId, the value in the property's
					// DomainObjectId attribute.
					return ViewModelProperty.MultiplicityDomainPropertyId;
				}
			}

			/// <summary>
			/// MultiplicityPropertyHandler.GetValue() method.
			/// </summary>
			public sealed override Multiplicty GetValue(ViewModelProperty element)
			{
				// The null guard comes before the enum field is read.
				if (element == null)
				{
					// The exception names "element".
					throw new global::System.ArgumentNullException("element");
				}
				// This returns the enum without any range check.
				return element.multiplicityPropertyStorage;
			}

			/// <summary>
			/// MultiplicityPropertyHandler.SetValue() method.
			/// This method uses Begin/End ValueChanging methods
			/// </summary>
			public sealed override void SetValue(ViewModelProperty element, Multiplicty newValue)
			{
				// A null element stops the call before any comparison.
				if (element == null)
				{
					// No state has changed when this is thrown.
					throw new global::System.ArgumentNullException("element");
				}
				// On a new element this is Multiplicty.One.
				Multiplicty oldValue = this.GetValue(element);
				// Enum != compares the underlying numbers, so only a different member, or a
				// different numeric value, passes.
				if (newValue != oldValue)
				{
					// This reports both enum values before the field changes.
					this.ValueChanging(element, oldValue, newValue);
					// Only here does the stored multiplicity change.
					element.multiplicityPropertyStorage = newValue;
					// This announces the change after the new value is stored.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Internal storage for MultiplicityDomainPropertyStorage.
		/// </summary>
		private Multiplicty multiplicityPropertyStorage = Multiplicty.One;

		#endregion // Multiplicity domain property
		#region NeedsInitialize domain property
		
		/// <summary>
		/// NeedsInitializeDomainPropertyId, described by the NeedsInitializePropertyHandler.Instance.
		/// </summary>
		public static readonly global::System.Guid NeedsInitializeDomainPropertyId = new global::System.Guid(0xf1b18681, 0xdcb0, 0x411b, 0xbe, 0x8f, 0xb3, 0x20, 0x83, 0xd8, 0xcf, 0x6a);

		/// <summary>
		/// Description for ViewModelDiagram.ViewModelProperty.NeedsInitialize
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("f1b18681-dcb0-411b-be8f-b32083d8cf6a")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/NeedsInitialize.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/NeedsInitialize.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(true)]
		public bool NeedsInitialize
		{
			// NeedsInitialize starts true, matching DefaultValue(true).
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This returns the stored flag directly.
				return this.needsInitializePropertyStorage;
			}
			// The setter passes the flag to NeedsInitializePropertyHandler.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting true on a new element changes nothing; only false is an actual change
				// there.
				NeedsInitializePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// This is a bool-typed handler for needsInitializePropertyStorage.
		/// </summary>
		internal sealed class NeedsInitializePropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ViewModelProperty, bool>
		{
			/// <summary>
			/// NeedsInitializePropertyHandler singleton.
			/// </summary>
			public static readonly NeedsInitializePropertyHandler Instance = new NeedsInitializePropertyHandler();
			
			/// <summary>
			/// The private constructor means Instance is the only handler object.
			/// </summary>
			private NeedsInitializePropertyHandler()
			{
			}

			/// <summary>
			/// NeedsInitializeDomainPropertyId, described by the NeedsInitializePropertyHandler.Instance.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// This identifies the NeedsInitialize domain property.
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This returns NeedsInitializeDomainPropertyId.
					return ViewModelProperty.NeedsInitializeDomainPropertyId;
				}
			}

			/// <summary>
			/// NeedsInitializePropertyHandler.GetValue() method.
			/// </summary>
			public sealed override bool GetValue(ViewModelProperty element)
			{
				// The null guard comes before the flag is read.
				if (element == null)
				{
					// The exception names "element".
					throw new global::System.ArgumentNullException("element");
				}
				// This returns the current flag.
				return element.needsInitializePropertyStorage;
			}

			/// <summary>
			/// NeedsInitializePropertyHandler.SetValue() method.
			/// This method uses Begin/End ValueChanging methods
			/// </summary>
			public sealed override void SetValue(ViewModelProperty element, bool newValue)
			{
				// A null element is rejected first.
				if (element == null)
				{
					// Nothing is modified before this throw.
					throw new global::System.ArgumentNullException("element");
				}
				// On a new element this is true.
				bool oldValue = this.GetValue(element);
				// With two possible values, a change is always a flip. Setting false then false
				// again notifies only once.
				if (newValue != oldValue)
				{
					// When cleared, this reports (true, false) before the write.
					this.ValueChanging(element, oldValue, newValue);
					// This is the only write to the NeedsInitialize flag.
					element.needsInitializePropertyStorage = newValue;
					// This is called after the flag holds its new value.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Internal storage for NeedsInitializeDomainPropertyStorage.
		/// </summary>
		private bool needsInitializePropertyStorage = true;

		#endregion // NeedsInitialize domain property
		#region NeedsCleanup domain property
		
		/// <summary>
		/// NeedsCleanupDomainPropertyId, described by the NeedsCleanupPropertyHandler.Instance.
		/// </summary>
		public static readonly global::System.Guid NeedsCleanupDomainPropertyId = new global::System.Guid(0xebd21e24, 0xdb6a, 0x45ca, 0xb9, 0xb8, 0x69, 0x6b, 0x12, 0x0e, 0xb4, 0xc4);

		/// <summary>
		/// Description for ViewModelDiagram.ViewModelProperty.NeedsCleanup
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("ebd21e24-db6a-45ca-b9b8-696b120eb4c4")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/NeedsCleanup.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/NeedsCleanup.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(true)]
		public bool NeedsCleanup
		{
			// NeedsCleanup also starts true, matching DefaultValue(true). It is stored separately
			// from NeedsInitialize.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This returns the stored flag; the NeedsInitialize flag plays no part in it.
				return this.needsCleanupPropertyStorage;
			}
			// The setter sends writes through NeedsCleanupPropertyHandler.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting true on a new element does nothing.
				NeedsCleanupPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// This bool handler is bound to needsCleanupPropertyStorage.
		/// </summary>
		internal sealed class NeedsCleanupPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ViewModelProperty, bool>
		{
			/// <summary>
			/// NeedsCleanupPropertyHandler singleton.
			/// </summary>
			public static readonly NeedsCleanupPropertyHandler Instance = new NeedsCleanupPropertyHandler();
			
			/// <summary>
			/// The private constructor means Instance is the only handler object.
			/// </summary>
			private NeedsCleanupPropertyHandler()
			{
			}

			/// <summary>
			/// NeedsCleanupDomainPropertyId, described by the NeedsCleanupPropertyHandler.Instance.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// This identifies the NeedsCleanup domain property.
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This returns NeedsCleanupDomainPropertyId.
					return ViewModelProperty.NeedsCleanupDomainPropertyId;
				}
			}

			/// <summary>
			/// NeedsCleanupPropertyHandler.GetValue() method.
			/// </summary>
			public sealed override bool GetValue(ViewModelProperty element)
			{
				// The null guard comes before the flag is read.
				if (element == null)
				{
					// The exception names "element".
					throw new global::System.ArgumentNullException("element");
				}
				// This returns the current cleanup flag.
				return element.needsCleanupPropertyStorage;
			}

			/// <summary>
			/// NeedsCleanupPropertyHandler.SetValue() method.
			/// This method uses Begin/End ValueChanging methods
			/// </summary>
			public sealed override void SetValue(ViewModelProperty element, bool newValue)
			{
				// A null element stops the call.
				if (element == null)
				{
					// No change has been made when this is thrown.
					throw new global::System.ArgumentNullException("element");
				}
				// This captures the flag before any write.
				bool oldValue = this.GetValue(element);
				// Only a real flip passes this test, so repeated identical writes are silent.
				if (newValue != oldValue)
				{
					// This is raised with the old flag still stored.
					this.ValueChanging(element, oldValue, newValue);
					// This is the only write to the NeedsCleanup flag.
					element.needsCleanupPropertyStorage = newValue;
					// This is raised once the new flag is in place.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Internal storage for NeedsCleanupDomainPropertyStorage.
		/// </summary>
		private bool needsCleanupPropertyStorage = true;

		#endregion // NeedsCleanup domain property
		#region InitialValue domain property
		
		/// <summary>
		/// InitialValueDomainPropertyId, described by the InitialValuePropertyHandler.Instance.
		/// </summary>
		public static readonly global::System.Guid InitialValueDomainPropertyId = new global::System.Guid(0xc0c543cc, 0x3bb2, 0x45e6, 0xb9, 0xb3, 0xcc, 0x44, 0x2e, 0x55, 0x1a, 0x1e);

		/// <summary>
		/// Description for ViewModelDiagram.ViewModelProperty.InitialValue
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("c0c543cc-3bb2-45e6-b9b3-cc442e551a1e")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/InitialValue.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelProperty/InitialValue.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		public string InitialValue
		{
			// InitialValue starts empty and has no DefaultValue attribute.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This returns the stored text as is; the text is not parsed against Type.
				return this.initialValuePropertyStorage;
			}
			// Writes go through InitialValuePropertyHandler.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning the current text again raises no notifications.
				InitialValuePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// This handler is bound to initialValuePropertyStorage.
		/// </summary>
		internal sealed class InitialValuePropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ViewModelProperty, string>
		{
			/// <summary>
			/// InitialValuePropertyHandler singleton.
			/// </summary>
			public static readonly InitialValuePropertyHandler Instance = new InitialValuePropertyHandler();
			
			/// <summary>
			/// The private constructor means Instance is the only handler object.
			/// </summary>
			private InitialValuePropertyHandler()
			{
			}

			/// <summary>
			/// InitialValueDomainPropertyId, described by the InitialValuePropertyHandler.Instance.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// This identifies the InitialValue domain property.
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This returns InitialValueDomainPropertyId.
					return ViewModelProperty.InitialValueDomainPropertyId;
				}
			}

			/// <summary>
			/// InitialValuePropertyHandler.GetValue() method.
			/// </summary>
			public sealed override string GetValue(ViewModelProperty element)
			{
				// The null guard comes before the field is read.
				if (element == null)
				{
					// The exception names "element".
					throw new global::System.ArgumentNullException("element");
				}
				// This is the value SetValue compares against.
				return element.initialValuePropertyStorage;
			}

			/// <summary>
			/// InitialValuePropertyHandler.SetValue() method.
			/// This method uses Begin/End ValueChanging methods
			/// </summary>
			public sealed override void SetValue(ViewModelProperty element, string newValue)
			{
				// A null element is rejected first.
				if (element == null)
				{
					// Nothing has been modified when this is thrown.
					throw new global::System.ArgumentNullException("element");
				}
				// This captures the old text, for example "0", before it is replaced.
				string oldValue = this.GetValue(element);
				// Changing "0" to "1" passes; setting "0" again does not. A null value differs
				// from any stored text.
				if (newValue != oldValue)
				{
					// This reports ("0", "1") in the example, before the write.
					this.ValueChanging(element, oldValue, newValue);
					// This is the only write to the initial-value text.
					element.initialValuePropertyStorage = newValue;
					// This announces the new text after it is stored.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Internal storage for InitialValueDomainPropertyStorage.
		/// </summary>
		private string initialValuePropertyStorage = @"";

		#endregion // InitialValue domain property
		#region Domain roles
		
		/// <summary>
		/// ViewModelHasViewModelProperty domain role 'ViewModel'.
		/// </summary>
		/// <value>The ViewModel instance in the ViewModelHasViewModelProperty domain relationship.</value>
		public virtual global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel ViewModel
		{
			// No field backs this property. The owner is found each time from the
			// ViewModelHasViewModelProperty link in which this element plays the ViewModelProperty
			// role.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This asks for the element at the other end of the link from this element's role.
				// The "as" cast gives null when there is no linked element or it is not a
				// ViewModel.
				return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty.ViewModelPropertyDomainRoleId) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel;
			}
			// Assigning the owner changes the relationship link, not a stored reference.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The role passed is this element's own role, ViewModelPropertyDomainRoleId, so
				// the framework places value at the opposite end as the owning ViewModel.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty.ViewModelPropertyDomainRoleId, value);
			}
		}
		#endregion // Domain roles
	}
}
