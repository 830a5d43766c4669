using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ViewModelShape

	/// <summary>
	/// ViewModelShape
	/// </summary>
	[DomainObjectId("578f2b20-caf9-49a8-ab65-8236e9a47ef6"), DomainModelOwner(typeof(ViewModelDiagramDomainModel))]
	[DescriptionResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelShape.Description", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DisplayNameResourceAttribute("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelShape.DisplayName", typeof(ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public class ViewModelShape : CompartmentShape
	{
		#region Constructors

		/// <summary>
		/// ViewModelShape Constructors
		/// </summary>
		/// <param name="store">Store where the domain model reside.</param>
		/// <param name="propertyAssignments">List of domain properties and values used to initialize the ViewModelShape.</param>
		public ViewModelShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		///  ViewModelShape Constructors
		/// </summary>
		/// <param name="partition">Partition where the domain model reside.</param>
		/// <param name="propertyAssignments">List of domain properties and values used to initialize the ViewModelShape.</param>
		public ViewModelShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// This member has special meaning to the infrastructure that uses reflection. You cannot delete
		/// or rename this field.  (The field is intentionally defined as public static readonly.)  The value here
		/// must correspond to the Id attribute on the element that defines this domain
		/// class in the .dsl file.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x578f2b20, 0xcaf9, 0x49a8, 0xab, 0x65, 0x82, 0x36, 0xe9, 0xa4, 0x7e, 0xf6);
		#endregion

		#region Styles

		/// <summary>
		/// Return the shape style set specific to ViewModelShape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// The first shape builds the style set and all later shapes reuse it, so changes
				// to it affect every ViewModelShape.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		#endregion

		#region ShapeFields, Decorators



		/// <summary>
		/// Return the ShapeField descriptors specific to ViewModelShape.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				// Shared across all instances; InitializeShapeFields runs only for the first
				// build.
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}

		/// <summary>
		/// Event fired when the decorators for ViewModelShape have been created.
		/// </summary>
		/// <remarks>The advantages of event-based initialization of decorators instead of overriding this property are that we only create 
		/// ShapeField objects that are actually used and you can easily remove and add decorators.  We can't do that for ShapeFields because 
		/// the collection is immutable.</remarks>
		public static event EventHandler DecoratorsInitialized;
		
		/// <summary>
		/// Return the decorators specific to ViewModelShape
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = CreateDecorators();
					// The decorator list is static, so this event fires only once per AppDomain,
					// when the first shape reads Decorators. Handlers attached after that never
					// run, so subscribe before any ViewModelShape is initialized.
					EventHandler handler = DecoratorsInitialized;
					if (handler != null)
					{
						handler(this, EventArgs.Empty);
					}
				}
				return decorators;
			}			
		}

		/// <summary>
		/// Find the specified decorator from the decorators list on ViewModelShape.
		/// </summary>
		/// <param name="decoratorName">Name of the Decorator object to retrieve.</param>
		/// <returns>Decorator object</returns>
		public static Decorator FindViewModelShapeDecorator(string decoratorName)
		{
			// This returns null until some shape has read Decorators, for example during
			// OnInitialize.
			if (decorators == null)
			{
				return null;
			}
			return ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion

		#region Initialization

		/// <summary>
		/// Initialization code called when the ViewModelShape is initialized.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize ();
			// Reading Decorators here builds the shared list on the first shape and raises
			// DecoratorsInitialized before the hosts are configured.
			foreach (Decorator decorator in Decorators)
			{
				// Configure each host shape for resize-related decorators
				// This allows decorators to respond to host shape resize events.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}

		#endregion

		#region Size

		/// <summary>
		/// Retrieve the size for the ViewModelShape on the diagram.
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				return new SizeD(1.5, 1.0);
			}
		}
		#endregion

		#region BackgroundGradient

		/// <summary>
		/// Retrieves whether the shape should have a background gradient.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Retrieves the LinearGradientMode of the background gradient.
		/// </summary>
		public override LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return LinearGradientMode.Horizontal;
			}
		}
		#endregion

		#region ShapeFields



		/// <summary>
		/// Initializes the shape fields for the shape.
		/// </summary>
		/// <param name="shapeFields">The collection of class-specific shape fields. The OnInitialize method of the shape initializes the shape fields for any decorators you add to the collection.</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields (shapeFields);
			TextField nameShapeField = new TextField("Name");
			nameShapeField.DefaultText = ViewModelDiagramDomainModel.SingletonResourceManager.GetString("ViewModelShapeNameDefaultText");
			nameShapeField.DefaultFocusable = true;
			nameShapeField.DefaultAutoSize = true;
			// The minimum of one line by one character keeps the auto-sized name field from
			// collapsing when the text is empty.
			nameShapeField.AnchoringBehavior.MinimumHeightInLines = 1.0;
			nameShapeField.AnchoringBehavior.MinimumWidthInCharacters = 1.0;
			nameShapeField.DefaultAccessibleState = AccessibleStates.Invisible;
			
			shapeFields.Add (nameShapeField);
		}
		#endregion

		#region Decorators

		/// <summary>
		/// Initializes the decorators for the shape.
		/// </summary>
		/// <param name="shapeFields">The collection of class-specific shape fields. The OnInitialize method of the shape initializes the shape fields for any decorators you add to the collection.</param>
		/// <param name="decorators">The collection of class-specific decorators. The OnInitialize method of the shape initializes the shape fields for the decorators you add to the collection.</param>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators (shapeFields, decorators);
            // This relies on InitializeShapeFields having already added a field named "Name". If
            // that name changes, this lookup yields no field for the decorator.
            ShapeField nameShapeField = ShapeElement.FindShapeField(shapeFields, "Name");
			Decorator nameDecorator = new ShapeDecorator(nameShapeField, ShapeDecoratorPosition.Center, PointD.Empty);
			decorators.Add (nameDecorator);

			// The BaseClass field is created here rather than in InitializeShapeFields, so it is
			// not part of the shared ShapeFields list. Only this decorator reaches it.
			TextField baseShapeField = new TextField("BaseClass");
			baseShapeField.DefaultText = ViewModelDiagramDomainModel.SingletonResourceManager.GetString("ViewModelShapeBaseClassDefaultText");
			baseShapeField.DefaultFocusable = true;
			baseShapeField.DefaultAutoSize = true;
			baseShapeField.AnchoringBehavior.MinimumHeightInLines = 1.0;
			baseShapeField.AnchoringBehavior.MinimumWidthInCharacters = 1.0;
			baseShapeField.DefaultAccessibleState = AccessibleStates.Invisible;

			// Create the decorator.
			Decorator baseDecorator = new ShapeDecorator(baseShapeField, ShapeDecoratorPosition.OuterTopCenter,  PointD.Empty, true);
			decorators.Add(baseDecorator);
		}

		#endregion

		#region Layout

		/// <summary>
		/// Called after bounds recalculation.
		/// </summary>
		/// <param name="fixupState">Indicate whether this is invoked in <c>WholeDiagram</c> fixup, 
		/// or after each executed transaction or undo/redo</param>
		/// <param name="iteration">Looping index of this fixup routine</param>
		/// <param name="createdDuringViewFixup">Indicate whether this fixup was on a just created shape</param>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Host shapes are repositioned only on the first fixup pass. Later iterations of the
			// same fixup leave them where that pass put them.
			if (iteration == 0)
			{																								   
				foreach (Decorator decorator in Decorators)
				{
					if (decorator.RequiresHost)
					{
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion

		#region Compartment properties
		/// <summary>
		/// Return whether the header of the only compartment on a ViewModelShape is visible.
		/// </summary>
		public override bool IsSingleCompartmentHeaderVisible
		{
			// This keeps the header visible even when only one compartment would be shown.
			get { return true; }
		}
		#endregion

        #region CompartmentDescriptions
        /// <summary>
        /// Provides configuration information for compartments in this shape
        /// </summary>
        /// <returns>An array of CompartmentDescription objects that describe the compartments on this shape</returns>
        public override CompartmentDescription[] GetCompartmentDescriptions()
        {
            // The first caller's base descriptions are frozen into the shared array for all
            // shapes.
            if (compartmentDescriptions == null)
            {
                CompartmentDescription[] baseDescriptions = base.GetCompartmentDescriptions();
                int baseDescriptionLength = 0;
                if (baseDescriptions != null) { baseDescriptionLength = baseDescriptions.Length; }
                // The base descriptions come first and the four new ones follow at fixed offsets.
                // If the base returns 2, the array holds 6: NameSpace at 2, Property at 3, Command
                // at 4 and Event at 5. With no base descriptions, the indices run 0 to 3.
                compartmentDescriptions = new ElementListCompartmentDescription[4 + baseDescriptionLength];
                if (baseDescriptions != null)
                {
                    // The array's element type is ElementListCompartmentDescription, so every
                    // description the base returns must also be of that type. Array covariance
                    // makes CopyTo throw on anything else.
                    baseDescriptions.CopyTo(compartmentDescriptions, 0);
                }
            
                string nameSpaceCompartmentTitle = ViewModelDiagramDomainModel.SingletonResourceManager.GetString("ViewModelShapeNameSpaceCompartmentTitle");
                ElementListCompartmentDescription newNameSpaceCompartment = new ElementListCompartmentDescription("NameSpaceCompartment", nameSpaceCompartmentTitle, Color.FromArgb(255, 128, 255, 128), false, Color.FromArgb(255, 192, 255, 192), false, null, null, false);
                compartmentDescriptions[baseDescriptionLength] = newNameSpaceCompartment;
            
            	string propertyCompartmentTitle = ViewModelDiagramDomainModel.SingletonResourceManager.GetString("ViewModelShapePropertyCompartmentTitle");
            	ElementListCompartmentDescription newPropertyCompartment = new ElementListCompartmentDescription("PropertyCompartment", propertyCompartmentTitle, Color.FromArgb(255, 128, 255, 255), false, Color.FromArgb(255, 192, 255, 255), false, null, null, false);
            	compartmentDescriptions[baseDescriptionLength + 1] = newPropertyCompartment;
            
            	string viewModelCommandCompartmentTitle = ViewModelDiagramDomainModel.SingletonResourceManager.GetString("ViewModelShapeCommandCompartmentTitle");
            	ElementListCompartmentDescription newViewModelCommandCompartment = new ElementListCompartmentDescription("CommandCompartment", viewModelCommandCompartmentTitle, Color.FromArgb(255, 255, 128, 128), false, Color.FromArgb(255, 255, 192, 192), false, null, null, false);
            	compartmentDescriptions[baseDescriptionLength + 2] = newViewModelCommandCompartment;
            
            	string eventCompartmentTitle = ViewModelDiagramDomainModel.SingletonResourceManager.GetString("ViewModelShapeEventCompartmentTitle");
            	ElementListCompartmentDescription newEventCompartment = new ElementListCompartmentDescription("EventCompartment", eventCompartmentTitle, Color.FromArgb(255, 255, 255, 128), false, Color.FromArgb(255, 255, 255, 192), false, null, null, false);
            	compartmentDescriptions[baseDescriptionLength + 3] = newEventCompartment;
            }
            return compartmentDescriptions;
        }
        #endregion
        
		#region CompartmentMappings


		/// <summary>
		/// Provides a delegate for the CommandCompartment on the ViewModelShape
		/// </summary>
		/// <param name="rootElement">The ModelElement representing this ViewModelShape</param>
		/// <returns>An IList that contains the domain properties to display in the CommandCompartment compartment</returns>
		internal static IList GetElementsFromViewModelForCommandCompartment(ModelElement rootElement)
		{
			// The cast throws InvalidCastException if the compartment is asked to list elements
			// for anything other than a ViewModel. The same applies to the other three getters.
			ViewModel viewModel = (ViewModel) rootElement;
			return viewModel.ViewModelCommand;
		}
				
		/// <summary>
		/// Provides a delegate for the NameSpaceCompartment on the ViewModelShape
		/// </summary>
		/// <param name="rootElement">The ModelElement representing this ViewModelShape</param>
		/// <returns>An IList that contains the domain properties to display in the NameSpaceCompartment compartment</returns>
		internal static IList GetElementsFromViewModelForNameSpaceCompartment(ModelElement rootElement)
		{
			ViewModel viewModel = (ViewModel) rootElement;
			return viewModel.ViewModelNamespace;
		}
				
		/// <summary>
		/// Provides a delegate for the PropertyCompartment on the ViewModelShape
		/// </summary>
		/// <param name="rootElement">The ModelElement representing this ViewModelShape</param>
		/// <returns>An IList that contains the domain properties to display in the PropertyCompartment compartment</returns>
		internal static IList GetElementsFromViewModelForPropertyCompartment(ModelElement rootElement)
		{
			ViewModel viewModel = (ViewModel) rootElement;
			return viewModel.ViewModelProperty;
		}
				
		/// <summary>
		/// Provides a delegate for the EventCompartment on the ViewModelShape
		/// </summary>
		/// <param name="rootElement">The ModelElement representing this ViewModelShape</param>
		/// <returns>An IList that contains the domain properties to display in the EventCompartment compartment</returns>
		internal static IList GetElementsFromViewModelForEventCompartment(ModelElement rootElement)
		{
			ViewModel viewModel = (ViewModel) rootElement;
			return viewModel.ViewModelEvent;
		}
        
        /// <summary>
        /// Provides compartment property mappings for this shape type
        /// </summary>
        /// <param name="melType">The type of root element for this shape</param>
        /// <returns>An array of compartment mappings</returns>
        protected override CompartmentMapping[] GetCompartmentMappings(Type melType)
        {
            // A null type is rejected before the cache is touched, so a bad call cannot leave
            // compartmentMappings half-built.
            if (melType == null){  throw new ArgumentNullException("melType"); }
            if (compartmentMappings == null)
            {
                // The dictionary is assigned before it is filled. If anything below throws, later
                // calls find an empty dictionary and return an empty array instead of retrying.
                compartmentMappings = new Dictionary<Type, CompartmentMapping[]>();
                // The base mappings are always requested for ViewModel, whatever melType is,
                // because the cache is filled once and only ever holds the ViewModel entry.
                CompartmentMapping[] baseMappings = base.GetCompartmentMappings(typeof(ViewModel));
                int baseMappingLength = 0;
                if (baseMappings != null) { baseMappingLength = baseMappings.Length; }
                CompartmentMapping[] allMappings = new CompartmentMapping[4 + baseMappingLength];
                if (baseMappings != null) { baseMappings.CopyTo(allMappings, 0); }
                // Each mapping refers to a compartment by the name given in
                // GetCompartmentDescriptions. The two arrays list the compartments in different
                // orders, so keep the name strings identical when renaming either side.
                allMappings[baseMappingLength] = new ElementListCompartmentMapping("CommandCompartment", ViewModelCommand.NameDomainPropertyId, ViewModelCommand.DomainClassId, new ElementListGetter(GetElementsFromViewModelForCommandCompartment), null, null, null);
                allMappings[baseMappingLength + 1] = new ElementListCompartmentMapping("NameSpaceCompartment", ViewModelNamespace.NameDomainPropertyId, ViewModelNamespace.DomainClassId, new ElementListGetter(GetElementsFromViewModelForNameSpaceCompartment), null, null, null);
                allMappings[baseMappingLength + 2] = new ElementListCompartmentMapping("PropertyCompartment", ViewModelProperty.NameDomainPropertyId, ViewModelProperty.DomainClassId, new ElementListGetter(GetElementsFromViewModelForPropertyCompartment), null, null, null);
                allMappings[baseMappingLength + 3] = new ElementListCompartmentMapping("EventCompartment", ViewModelEvent.NameDomainPropertyId, ViewModelEvent.DomainClassId, new ElementListGetter(GetElementsFromViewModelForEventCompartment), null, null, null);
                compartmentMappings.Add(typeof(ViewModel), allMappings);
            }
            CompartmentMapping[] mappings;
            if (compartmentMappings.TryGetValue(melType, out mappings)) { return mappings; }
                
            // Otherwise the most derived registered key that melType inherits from wins. The inner
            // test replaces a candidate only with a more specific one. A subclass of ViewModel
            // therefore gets the ViewModel mappings.
            Type baseType = null;
            foreach (Type key in compartmentMappings.Keys) {
                if (key.IsAssignableFrom(melType)) {
                    if (baseType == null || baseType.IsAssignableFrom(key)) {
                        baseType = key; } } }
                    
            if (baseType != null) { return compartmentMappings[baseType]; }
                
            // An unrelated type gets an empty array, never null.
            return new CompartmentMapping[0];
        }
        #endregion

        #region Private Data Members

        /// <summary>
        /// These caches are static, so every ViewModelShape shares one style set, one field list,
        /// one decorator list and one set of compartment data. Each is built on the first read and
        /// reused from then on, with no locking around that first build.
        /// </summary>
        private static StyleSet classStyleSet;	
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
		private static CompartmentDescription[] compartmentDescriptions;
		private static Dictionary<Type, CompartmentMapping[]> compartmentMappings;

		#endregion
	}

	#endregion
}
