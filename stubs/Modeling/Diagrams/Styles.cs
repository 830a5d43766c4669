// Stand-in for the Modeling SDK's diagrams (Microsoft.VisualStudio.Modeling.Diagrams): style sets,
// pens, link ends, geometries, sizes and points, written from the calls of 001_Dsl. Nothing is
// painted, so style overrides, link ends and geometries are accepted and not kept; sizes and points
// keep their values.
using System.Drawing.Drawing2D;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>The pens, brushes and fonts of a class of shapes.</summary>
	public class StyleSet
	{
		public void OverridePen(StyleSetResourceId penId, PenSettings settings)
		{
		}
	}

	/// <summary>Names a resource of a style set.</summary>
	public class StyleSetResourceId
	{
		internal StyleSetResourceId(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}

	/// <summary>The pens of diagrams.</summary>
	public static class DiagramPens
	{
		public static readonly StyleSetResourceId ConnectionLine = new StyleSetResourceId("ConnectionLine");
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
		public static readonly ShapeGeometry Rectangle = new ShapeGeometry();
		public static readonly ShapeGeometry Ellipse = new ShapeGeometry();
	}

	/// <summary>A size in inches.</summary>
	public struct SizeD
	{
		public SizeD(double width, double height)
			: this()
		{
			Width = width;
			Height = height;
		}

		public double Width { get; private set; }
		public double Height { get; private set; }
	}

	/// <summary>A point in inches.</summary>
	public struct PointD
	{
		public static readonly PointD Empty = new PointD();

		public PointD(double x, double y)
			: this()
		{
			X = x;
			Y = y;
		}

		public double X { get; private set; }
		public double Y { get; private set; }
	}
}
