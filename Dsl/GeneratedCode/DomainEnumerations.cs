/*
 * Declares two enumerations whose members each carry a description resource key, looked up through
 * the domain model's resource set so designers can show localized text. Their numeric values are
 * set explicitly and do not follow declaration order.
 */
using System;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region Enums

	[CLSCompliant(true)]
	public enum FrameworkType
	{
		/// <summary>
		/// Each key is built from the enum name, a slash, the member name and .Description, so a
		/// renamed member needs its key changed to match.
		/// </summary>
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkType/Prism.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		Prism = 1,
		/// <summary>
		/// MVVMToolkit has value 0, so an unassigned FrameworkType field defaults to MVVMToolkit,
		/// not to Prism, which is listed first.
		/// </summary>
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkType/MVVMToolkit.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		MVVMToolkit = 0,
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkType/None.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		None = 2,
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkType/PortableClassLibrary.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		PortableClassLibrary = 3,
	}

	[CLSCompliant(true)]
	public enum Multiplicty
	{
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty/One.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		One = 1,
		/// <summary>
		/// ZeroMany is 0, so default(Multiplicty) is ZeroMany even though One is listed first.
		/// </summary>
		[DescriptionResource("Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty/ZeroMany.Description", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel), "Elvelio.MvvmLight.Tools.ViewModelDiagram.GeneratedCode.DomainModelResx")]
		ZeroMany = 0,
	}
	#endregion
}
