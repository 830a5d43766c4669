// Stand-in for the Modeling SDK's diagrams (Microsoft.VisualStudio.Modeling.Diagrams): compartment
// descriptions and mappings, written from the calls of Dsl. A description names a compartment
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
		public CompartmentDescription(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}

	/// <summary>A compartment that lists elements. Title, colors, fonts and collapsing are accepted and not kept.</summary>
	public class ElementListCompartmentDescription : CompartmentDescription
	{
		public ElementListCompartmentDescription(string name, string title, Color titleFillColor, bool allowCustomTitleFillColor,
			Color compartmentFillColor, bool allowCustomCompartmentFillColor, object titleFontSettings, object itemFontSettings, bool isDefaultCollapsed)
			: base(name)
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
	/// shown by the value of a domain property. The domain class and the last three arguments (null
	/// in Dsl) are not used.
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
			DomainPropertyInfo displayProperty = parentShape.Store.DomainDataDirectory.FindDomainProperty(displayPropertyId);
			parentShape.FindCompartment(CompartmentId).SetItems(elementListGetter(parentShape.ModelElement).OfType<ModelElement>()
				.Select(e => Convert.ToString(displayProperty.GetValue(e), CultureInfo.CurrentCulture)));
		}
	}
}
