using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Text;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region FrameworkShape

	/// <summary>
	/// Shape used to present a <see cref="Framework"/> on a design surface.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("aa253e35-38b8-4c42-bc44-71c2f92e5b57")]
	[DisplayNameResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkShape.DisplayName", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkShape.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
	[DomainModelOwner(typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel))]
	public class FrameworkShape : NodeShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Domain class Id for <see cref="FrameworkShape"/>.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xaa253e35, 0x38b8, 0x4c42, 0xbc, 0x44, 0x71, 0xc2, 0xf9, 0x2e, 0x5b, 0x57);

		/// <summary>
		/// FrameworkShape Constructor, creates new shape object in the default partition of the specified store.
		/// </summary>
		/// <param name="store">Store where the new shape is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once shape is created.</param>
		public FrameworkShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// FrameworkShape Constructor, creates new shape object in the specified partition.
		/// </summary>
		/// <param name="partition">Partition to create shape in.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set once shape is created.</param>
		public FrameworkShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Static fields

		private static StyleSet classStyleSet; // Null, if no styleset is provided in DSL definition.
		/// <summary>
		/// Static, so adding or changing a field affects every instance, not only this one.
		/// </summary>
		private static IList<ShapeField> shapeFields; // List of shape fields, shared between all shape instances.
		private static IList<Decorator> decorators; // Decorators cache, shared between all shape instances.

		#endregion

		#region Style, FillColor, shape field and decorator access overrides

		/// <summary>
		/// Returns an instance of FrameworkShape specific styleset created by the DSL designer applied to the shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
					classStyleSet = this.CreateClassStyleSet();
				return classStyleSet;
			}
		}

		/// <summary>
		/// ShapeFields list. Returns a list of shape fields shared between all shape instances.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}


		#region FrameworkShape decorators support

		/// <summary>
		/// Notifies anyone listening for decorator initialization for this type.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		/// <summary>
		/// Decorator list. Returns a list of decorators which contains the user provided and auto created decorators.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// Built once per type and stored statically, so every FrameworkShape shares
					// this list and the event below fires only on the first read, with whichever
					// instance read it as sender; handlers added later never see it.
					decorators = CreateDecorators();

					// Notify everyone that we've just finished creating the decorators for this type.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Find decorator by name.
		/// </summary>
		/// <param name="decoratorName">Name of decorator to find.</param>
		/// <returns>The <see cref="Decorator"/> object if found, null otherwise.</returns>
		public static Decorator FindFrameworkShapeDecorator(string decoratorName)
		{
			// This never builds the list: until some shape has read Decorators, the lookup returns
			// null even for a known name.
			if (decorators == null)
				return null;
			return ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion

		#endregion

		#region Decorators lifecycle

		/// <summary>
		/// Lifecycle method: called on the shape after it was initialized; configures decorators that require a host shape.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here builds the shared list on the first shape initialized, which
			// is when DecoratorsInitialized is raised.
			foreach (Decorator decorator in Decorators)
			{
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}

		#region Geometry overrides

		/// <summary>
		/// Specifies the default size of the <see cref="FrameworkShape"/>.
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// Width 1.5 and height 1.0, so a new shape is an ellipse wider than it is tall.
				return new SizeD(1.5, 1.0);
			}
		}

		/// <summary>
		/// Returns an instance of FrameworkShape specific geometry created by the DSL designer applied to the shape.
		/// </summary>
		public override ShapeGeometry ShapeGeometry
		{
			get
			{
				return ShapeGeometries.Ellipse;
			}
		}
		#endregion

		#region ShapeField and Decorator creation overrides

		/// <summary>
		/// Creates shape fields.
		/// </summary>
		/// <param name="shapeFields">Shape fields to initialize.</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// The base fields are added first, so this text field comes after them in the shared
			// list.
			base.InitializeShapeFields(shapeFields);
			TextField frameworkNameField = new TextField("FrameworkName");
			frameworkNameField.DefaultText = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager.GetString("FrameworkShapeFrameworkNameDefaultText");
			frameworkNameField.DefaultFocusable = true;
			frameworkNameField.DefaultAutoSize = true;
			// With auto-size on, these minimums keep the field at least one line high and one
			// character wide, even when the name is empty.
			frameworkNameField.AnchoringBehavior.MinimumHeightInLines = 1;
			frameworkNameField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// The name field is marked invisible to accessibility tools.
			frameworkNameField.DefaultAccessibleState = AccessibleStates.Invisible;
			shapeFields.Add(frameworkNameField);
		}

		/// <summary>
		/// Creates decorators for the shape. This method is intended for internal generated code only.
		/// </summary>
		/// <param name="shapeFields">Shape fields list to create shapes for.</param>
		/// <param name="decorators">Decorators list, user provided decorators will be added to the list.</param>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			// The base decorators are added before the name decorator.
			base.InitializeDecorators(shapeFields, decorators);
			// The name must stay equal to the one given to the TextField in InitializeShapeFields,
			// or the decorator is not bound to that field.
			ShapeField frameworkNameField = FindShapeField(shapeFields, "FrameworkName");
			// Centered with a zero offset, the name sits in the middle of the ellipse.
			Decorator frameworkNameDecorator = new ShapeDecorator(frameworkNameField, ShapeDecoratorPosition.Center, PointD.Empty);
			decorators.Add(frameworkNameDecorator);
		}
		#endregion

		#region Fixup overrides

		/// <summary>
		/// Initializes and arranges decorators. Default compound shape behavior: Fits decorators to fixup bounds.
		/// </summary>
		/// <param name="fixupState">Carries information about the global state of the fixup.</param>
		/// <param name="iteration">The number of times a fixup has been invoked for the current shape.</param>
		/// <param name="createdDuringViewFixup">Describes whether the shape was constructed during Diagram Fixup.</param>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Fixup may run several passes on one shape; host shapes are repositioned only on the
			// first pass so later passes keep the layout from the base fixup.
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

		#endregion
	}
	#endregion
}
