using System.Runtime.InteropServices;


using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.TextTemplating.VSHost;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
    /// <summary>
    /// The package class (PackageRegistration) for this language, where <see cref="Microsoft.VisualStudio.Modeling.ModelingPackage"/> logically 
    /// extends the <see cref="Microsoft.VisualStudio.Shell.Package"/>.
    /// This class is responsible for the declarative registration and configuration of the package.
    /// </summary>
    /// <remarks>
    /// Each ModelingPackage registration includes the RegisterEditorFactory attribute for each of the editors.
    /// </remarks>
    [Guid(Constants.ViewModelDiagramPackageId)] // REMARK: This Guid must be static and unique, replace it if you copy this class to a new project.
    [ProvideToolboxItems(1)] // 1 - the number of categories (tabs) this package provides
    [ProvideDirectiveProcessor(typeof(ViewModelDiagramDirectiveProcessor), "ViewModelDiagramDirectiveProcessor", "A directive processor that provides access to ViewModelDiagram files")]
    [ProvideMenuResource("1000.ctmenu", 1)]
    internal sealed class ViewModelDiagramPackage : ViewModelDiagramPackageBase
    {
    }
}
