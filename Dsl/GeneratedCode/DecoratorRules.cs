/*
 * Refreshes text decorators when a property they display changes. A ViewModel's BaseClass updates
 * the "BaseClass" decorator on ViewModelShape, and an Aggregate's Multiplicity or PropertyName
 * updates the decorator of that name on ViewModelConnector. The rule is marked InitiallyDisabled,
 * so it acts only once enabled.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region DecoratorPropertyChanged class

	/// <summary>
	/// Rule helper class: DecoratorPropertyChanged
	/// </summary>
	[RuleOn(typeof(ViewModel), InitiallyDisabled=true)]
	[RuleOn(typeof(Aggregate), InitiallyDisabled=true)]
	internal sealed partial class DecoratorPropertyChanged : ChangeRule
	{
		#region Methods
		/// <summary>
		/// Decorator Rules
		/// </summary>
		/// <param name="e">Element changed event data</param>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// The else-if chain handles at most one property per event. A change to any other
			// property does nothing.
			if (e.DomainProperty.Id == ViewModel.BaseClassDomainPropertyId)
			{
				Decorator d = ViewModelShape.FindViewModelShapeDecorator("BaseClass");
				if (d != null)
				{
					// A failed decorator lookup skips the update. Otherwise the shapes hosting
					// this element for the given domain class have that decorator refreshed.
					d.UpdateDecoratorHostShapes(e.ModelElement, ViewModel.DomainClassId);
				}
			}
			else
			if (e.DomainProperty.Id == Aggregate.MultiplicityDomainPropertyId)
			{
				Decorator d = ViewModelConnector.FindViewModelConnectorDecorator("Multiplicity");
				if (d != null)
				{
					d.UpdateDecoratorHostShapes(e.ModelElement, Aggregate.DomainClassId);
				}
			}
			else
			if (e.DomainProperty.Id == Aggregate.PropertyNameDomainPropertyId)
			{
				Decorator d = ViewModelConnector.FindViewModelConnectorDecorator("PropertyName");
				if (d != null)
				{
					d.UpdateDecoratorHostShapes(e.ModelElement, Aggregate.DomainClassId);
				}
			}
		}
		#endregion // Methods
	}
	#endregion // DecoratorPropertyChanged class
}
