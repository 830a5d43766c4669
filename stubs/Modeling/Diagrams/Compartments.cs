// Stand-in for the Modeling SDK's diagrams (Microsoft.VisualStudio.Modeling.Diagrams): compartment
// descriptions and mappings, written from the calls of 001_Dsl. A description names a compartment
// of a compartment shape; a mapping fills it: the items are what its getter returns for the shape's
// subject, and each item's text is the value of the mapped domain property.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>Returns the elements that a compartment lists for the shape's subject.</summary>
	public delegate IList ElementListGetter(ModelElement rootElement);

	/// <summary>Names a compartment of a compartment shape.</summary>
	public class CompartmentDescription
	{
		public CompartmentDescription(string name, string title)
		{
			Name = name;
			Title = title;
		}

		public string Name { get; private set; }
		public string Title { get; private set; }
	}

	/// <summary>A compartment that lists elements. Colors, fonts and collapsing are accepted and not kept.</summary>
	public class ElementListCompartmentDescription : CompartmentDescription
	{
		public ElementListCompartmentDescription(string name, string title, Color titleFillColor, bool allowCustomTitleFillColor,
			Color compartmentFillColor, bool allowCustomCompartmentFillColor, object titleFontSettings, object itemFontSettings, bool isDefaultCollapsed)
			: base(name, title)
		{
		}
	}

	/// <summary>Says how a compartment of a compartment shape is filled.</summary>
	public abstract class CompartmentMapping
	{
		protected CompartmentMapping(string compartmentId)
		{
			CompartmentId = compartmentId;
		}

		/// <summary>The name of the compartment that this mapping fills.</summary>
		public string CompartmentId { get; private set; }

		/// <summary>Fills the shape's compartment from the shape's subject.</summary>
		public abstract void InitializeCompartmentShape(CompartmentShape parentShape);
	}

	/// <summary>
	/// Fills a compartment with the elements that the getter returns for the shape's subject, each
	/// shown by the value of a domain property. The last three arguments (null in 001) are not used.
	/// </summary>
	public class ElementListCompartmentMapping : CompartmentMapping
	{
		private readonly Guid displayPropertyId;
		private readonly ElementListGetter elementListGetter;

		public ElementListCompartmentMapping(string compartmentId, Guid displayPropertyId, Guid domainClassId, ElementListGetter elementListGetter,
			object elementListFilter, object displayTextGetter, object imageGetter)
			: base(compartmentId)
		{
			this.displayPropertyId = displayPropertyId;
			this.elementListGetter = elementListGetter;
		}

		public override void InitializeCompartmentShape(CompartmentShape parentShape)
		{
			if (parentShape == null)
			{
				throw new ArgumentNullException("parentShape");
			}
			Compartment compartment = parentShape.FindCompartment(CompartmentId);
			if (compartment == null)
			{
				return;
			}
			ModelElement subject = parentShape.ModelElement;
			IList elements = subject != null && elementListGetter != null ? elementListGetter(subject) : null;
			DomainPropertyInfo displayProperty = parentShape.Store.DomainDataDirectory.FindDomainProperty(displayPropertyId);
			compartment.SetItems((elements ?? new object[0]).OfType<ModelElement>().Select(e => DisplayText(e, displayProperty)));
		}

		private static string DisplayText(ModelElement element, DomainPropertyInfo displayProperty)
		{
			if (displayProperty == null || !element.GetDomainClass().IsDerivedFrom(displayProperty.DomainClass))
			{
				return element.ToString();
			}
			return Convert.ToString(displayProperty.GetValue(element), CultureInfo.CurrentCulture) ?? string.Empty;
		}
	}
}
