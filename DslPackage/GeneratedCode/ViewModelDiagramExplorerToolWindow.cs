using System;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using System.Runtime.InteropServices;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
    /// <summary>
    /// This class logically extends the <see cref="ViewModelDiagramExplorerToolWindowBase"/> and is responsible for 
    /// construction of an actual instance of the ToolWindow.
    /// </summary>
    [Guid(Constants.ViewModelDiagramModelExplorerToolWindowId)] // REMARK: This Guid must be static and unique, change it if you copy this class to a new project.
    internal class ViewModelDiagramExplorerToolWindow : ViewModelDiagramExplorerToolWindowBase
    {
        /// <summary>
        /// Public constructor allowing services to be externally provided.
        /// </summary>
        /// <param name="serviceProvider"></param>
        public ViewModelDiagramExplorerToolWindow(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
    }
}
