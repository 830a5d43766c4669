// Stand-in for the Modeling SDK's diagrams (Microsoft.VisualStudio.Modeling.Diagrams): shape fields
// and decorators, written from the calls of 001_Dsl. A text field shows the value of its shape's
// subject's domain property named like the field (its default text when there is none). A decorator
// places a field on a shape or connector; one that needs a host shape (outside its shape) keeps the
// text its host shows, taken when the host is configured or repositioned and when a rule calls
// UpdateDecoratorHostShapes. Positions, sizes, focus and images are accepted and not used.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	#region Shape fields
	/// <summary>A named part of a shape that shows something.</summary>
	public abstract class ShapeField
	{
		protected ShapeField(string fieldName)
		{
			Name = fieldName;
		}

		public string Name { get; private set; }
	}

	/// <summary>A field that shows text: the value of the subject's property of the field's name.</summary>
	public class TextField : ShapeField
	{
		public TextField(string fieldName)
			: base(fieldName)
		{
			AnchoringBehavior = new AnchoringBehavior();
		}

		public string DefaultText { get; set; }
		public bool DefaultFocusable { get; set; }
		public bool DefaultAutoSize { get; set; }
		public AccessibleStates DefaultAccessibleState { get; set; }
		public AnchoringBehavior AnchoringBehavior { get; private set; }

		/// <summary>
		/// The text the field shows on the shape: the value of the property of the field's name of the
		/// shape's subject, or the default text if the shape has no subject or the subject no such property.
		/// </summary>
		public virtual string GetDisplayText(ShapeElement parentShape)
		{
			ModelElement subject = parentShape != null ? parentShape.ModelElement : null;
			DomainPropertyInfo property = subject != null ? subject.GetDomainClass().FindDomainProperty(Name, true) : null;
			if (property == null)
			{
				return DefaultText;
			}
			return Convert.ToString(property.GetValue(subject), CultureInfo.CurrentCulture) ?? string.Empty;
		}
	}

	/// <summary>A field that shows an image.</summary>
	public class ImageField : ShapeField
	{
		public ImageField(string fieldName)
			: base(fieldName)
		{
		}

		public Image DefaultImage { get; set; }
	}

	/// <summary>How a field keeps its size; the values are kept, nothing is laid out.</summary>
	public class AnchoringBehavior
	{
		public double MinimumHeightInLines { get; set; }
		public double MinimumWidthInCharacters { get; set; }
	}

	/// <summary>Turns an image read from resources into an image.</summary>
	public static class ImageHelper
	{
		public static Image GetImage(object imageObject)
		{
			return imageObject as Image;
		}
	}
	#endregion

	#region Decorators
	/// <summary>A field placed on a shape.</summary>
	public abstract class Decorator
	{
		protected Decorator(ShapeField field, bool requiresHost)
		{
			Field = field;
			RequiresHost = requiresHost;
		}

		public ShapeField Field { get; private set; }

		/// <summary>Whether the decorator is shown by a host shape of its own, outside its shape.</summary>
		public bool RequiresHost { get; private set; }

		/// <summary>Gives the shape a host for this decorator, showing the decorator's current text.</summary>
		public void ConfigureHostShape(ShapeElement parentShape)
		{
			if (parentShape == null)
			{
				throw new ArgumentNullException("parentShape");
			}
			if (RequiresHost)
			{
				RepositionHostShape(parentShape.GetHostShape(this, true));
			}
		}

		/// <summary>The host of this decorator on the shape, or null.</summary>
		public DecoratorHostShape GetHostShape(ShapeElement parentShape)
		{
			return parentShape != null ? parentShape.GetHostShape(this, false) : null;
		}

		/// <summary>Lets the host show the decorator's current text (there is no place to move it to).</summary>
		public void RepositionHostShape(DecoratorHostShape hostShape)
		{
			if (hostShape != null)
			{
				TextField textField = Field as TextField;
				hostShape.SetText(textField != null ? textField.GetDisplayText(hostShape.ParentShape) : null);
			}
		}

		/// <summary>
		/// The shapes that show the element, if it is of the given domain class and they have this
		/// decorator, show its current text: their hosts of it take the text, the others are repainted.
		/// </summary>
		public void UpdateDecoratorHostShapes(ModelElement modelElement, Guid domainClassId)
		{
			if (modelElement == null || modelElement.IsDeleted || !modelElement.GetDomainClass().IsDerivedFrom(domainClassId))
			{
				return;
			}
			foreach (PresentationElement presentation in PresentationViewsSubject.GetPresentation(modelElement))
			{
				ShapeElement shape = presentation as ShapeElement;
				if (shape == null || !shape.Decorators.Contains(this))
				{
					continue;
				}
				if (RequiresHost)
				{
					ConfigureHostShape(shape);
				}
				else
				{
					shape.Invalidate();
				}
			}
		}
	}

	public enum ShapeDecoratorPosition
	{
		Center,
		OuterTopCenter
	}

	public enum ConnectorDecoratorPosition
	{
		CenterBottom,
		SourceBottom,
		SourceTop
	}

	/// <summary>A field placed on a node shape.</summary>
	public class ShapeDecorator : Decorator
	{
		public ShapeDecorator(ShapeField field, ShapeDecoratorPosition position, PointD offset)
			: this(field, position, offset, false)
		{
		}

		public ShapeDecorator(ShapeField field, ShapeDecoratorPosition position, PointD offset, bool requiresHost)
			: base(field, requiresHost)
		{
		}
	}

	/// <summary>A field placed on a connector.</summary>
	public class ConnectorDecorator : Decorator
	{
		public ConnectorDecorator(ShapeField field, ConnectorDecoratorPosition position, PointD offset)
			: base(field, false)
		{
		}
	}

	/// <summary>The host that shows a decorator outside its shape: it keeps the text it shows.</summary>
	public class DecoratorHostShape
	{
		internal DecoratorHostShape(Decorator decorator, ShapeElement parentShape)
		{
			Decorator = decorator;
			ParentShape = parentShape;
		}

		public Decorator Decorator { get; private set; }
		public ShapeElement ParentShape { get; private set; }

		/// <summary>The text the host shows.</summary>
		public string Text { get; private set; }

		internal void SetText(string text)
		{
			string old = Text;
			Text = text;
			ParentShape.Store.RecordUndo(() => Text = old);
		}
	}
	#endregion
}
