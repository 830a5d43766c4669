// Stand-in for the Modeling SDK's diagrams (Microsoft.VisualStudio.Modeling.Diagrams): style sets,
// pens, link ends, geometries, sizes and points, written from the calls of Dsl. Nothing is
// painted or laid out, so style overrides, link ends, geometries, sizes and points are accepted and
// not kept.
using System.Drawing.Drawing2D;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>The pens, brushes and fonts of a class of shapes.</summary>
	public class StyleSet
	{
		/// <summary>
		/// The override is dropped in this stub; the Modeling SDK keeps it for painting.
		/// </summary>
		public void OverridePen(StyleSetResourceId penId, PenSettings settings)
		{
		}
	}

	/// <summary>Names a resource of a style set.</summary>
	public class StyleSetResourceId
	{
		internal StyleSetResourceId()
		{
		}
	}

	/// <summary>The pens of diagrams.</summary>
	public static class DiagramPens
	{
		public static readonly StyleSetResourceId ConnectionLine = new StyleSetResourceId();
	}

	/// <summary>Settings of a pen.</summary>
	public class PenSettings
	{
		public DashStyle DashStyle { get; set; }
	}

	/// <summary>What is drawn at an end of a connector.</summary>
	public class LinkDecorator
	{
		public static readonly LinkDecorator DecoratorFilledDiamond = new LinkDecorator();
		public static readonly LinkDecorator DecoratorHollowArrow = new LinkDecorator();
	}

	/// <summary>The outline of a shape.</summary>
	public class ShapeGeometry
	{
	}

	/// <summary>The outlines shapes can have.</summary>
	public static class ShapeGeometries
	{
		public static readonly ShapeGeometry Ellipse = new ShapeGeometry();
	}

	/// <summary>A size in inches.</summary>
	public struct SizeD
	{
		public SizeD(double width, double height)
		{
		}
	}

	/// <summary>A point in inches.</summary>
	public struct PointD
	{
		public static readonly PointD Empty = new PointD();
	}
}
