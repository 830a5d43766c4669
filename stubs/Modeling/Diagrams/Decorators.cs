// Stand-in for the Modeling SDK's diagrams (Microsoft.VisualStudio.Modeling.Diagrams): shape fields
// and decorators, written from the calls of Dsl. A text field shows the value of its shape's
// subject's domain property named like the field (its default text when there is none). A decorator
// places a field on a shape or connector; one that needs a host shape (outside its shape) keeps the
// text its host shows, taken when the host is configured or repositioned and when a rule calls
// UpdateDecoratorHostShapes. Positions, sizes, focus and images are accepted and not used.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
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
			ModelElement subject = parentShape.ModelElement;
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
			RepositionHostShape(parentShape.GetHostShape(this, true));
		}

		/// <summary>The host of this decorator on the shape, or null.</summary>
		public DecoratorHostShape GetHostShape(ShapeElement parentShape)
		{
			return parentShape.GetHostShape(this, false);
		}

		/// <summary>Lets the host show the decorator's current text (there is no place to move it to).</summary>
		public void RepositionHostShape(DecoratorHostShape hostShape)
		{
			hostShape.SetText(((TextField)Field).GetDisplayText(hostShape.ParentShape));
		}

		/// <summary>
		/// The shapes that show the element and have this decorator show its current text: their hosts
		/// of it take the text. A decorator without a host reads the text when asked, so it has nothing
		/// to do; the domain class (always the element's in Dsl) is not checked.
		/// </summary>
		public void UpdateDecoratorHostShapes(ModelElement modelElement, Guid domainClassId)
		{
			if (!RequiresHost)
			{
				return;
			}
			foreach (ShapeElement shape in PresentationViewsSubject.GetPresentation(modelElement).OfType<ShapeElement>().Where(s => s.Decorators.Contains(this)))
			{
				ConfigureHostShape(shape);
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
		internal DecoratorHostShape(ShapeElement parentShape)
		{
			ParentShape = parentShape;
		}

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
