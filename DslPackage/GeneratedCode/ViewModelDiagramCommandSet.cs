namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Design;
	using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Shell;
	using Microsoft.VisualStudio.Shell;
	using Microsoft.VisualStudio.Shell.Interop;
	using Microsoft.VisualStudio.Modeling.Design;

	/// <summary>
	/// Command Set for ViewModelDiagram designer
	/// </summary>
	internal abstract class ViewModelDiagramCommandSetBase : CommandSet
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider">Owning service provider</param>
		protected ViewModelDiagramCommandSetBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		/// <summary>
		/// Called when initializing command set, use to add additional commands
		/// </summary>
		protected override IList<MenuCommand> GetMenuCommands() 
		{
			// The base command list is kept and the explorer command is appended, so removing the
			// base call would drop the standard modeling commands.
			IList<MenuCommand> commands = base.GetMenuCommands();

            // The command is bound to the editor factory's GUID as its context, tying it to
            // documents opened by the ViewModelDiagram editor.
            commands.Add(new CommandContextBoundMenuCommand(this.ServiceProvider, new System.EventHandler(this.OnMenuViewModelExplorer), Constants.ViewViewModelDiagramExplorerCommand, typeof(ViewModelDiagramEditorFactory).GUID));

			return commands;
		}
	
		#region Command Handlers

        /// <summary>
        /// This does nothing when the package or tool window cannot be obtained.
        /// </summary>
        internal virtual void OnMenuViewModelExplorer(object sender, EventArgs e)
        {
            ViewModelDiagramExplorerToolWindow window = this.ViewModelDiagramExplorerToolWindow;
            if (window != null)
            {
                window.Show();
            }
        }
		#endregion		

		#region ViewModelDiagram Command Set Utility Methods
		/// <summary>
		/// Provides access to the currently open ViewModelDiagram Diagram
		/// </summary>
		protected ViewModelDiagramDocData CurrentViewModelDiagramDocData
		{
			get
			{
				// Null when the active document is not a ViewModelDiagram document.
				return this.MonitorSelection.CurrentDocument as ViewModelDiagramDocData;
			}
		}

		/// <summary>
		/// Provides access to the current ViewModelDiagram DocView of the open ViewModelDiagram Diagram
		/// </summary>
		protected ViewModelDiagramDocView CurrentViewModelDiagramDocView
		{
			get
			{
				return this.MonitorSelection.CurrentDocumentView as ViewModelDiagramDocView;
			}
		}

		/// <summary>
		/// Provides access to the ViewModelDiagram Explorer Tool Window
		/// </summary>
        protected ViewModelDiagramExplorerToolWindow ViewModelDiagramExplorerToolWindow 
		{
			get 
			{
				// find ModelingPackage by service call, not property (may not be loaded yet)
                ViewModelDiagramExplorerToolWindow window = null;
				// Null when the Package service is missing or is not a ModelingPackage.
				ModelingPackage package = this.ServiceProvider.GetService(typeof(Package)) as ModelingPackage;
				if (package != null)
				{
                    // The true argument asks the package to create the tool window if it does not
                    // exist yet.
                    window = package.GetToolWindow(typeof(ViewModelDiagramExplorerToolWindow), true) as ViewModelDiagramExplorerToolWindow;
				}
				return window;
			}
		}

		/// <summary>
		/// Provides access to the current selection in the ViewModelDiagram Explorer Tree, if it exists.
		/// </summary>
		protected object ExplorerSelection
		{
			get
			{
				// Null when the explorer is unavailable or nothing is selected. With several items
				// selected, only the first in collection order is returned.
				object explorerSelection = null;
                ViewModelDiagramExplorerToolWindow viewModelDiagramExplorer = this.ViewModelDiagramExplorerToolWindow;
				if (viewModelDiagramExplorer != null)
				{
					System.Collections.ICollection selectedComponents = viewModelDiagramExplorer.GetSelectedComponents();
					foreach (object selectedComponent in selectedComponents)
					{
						// simply return the first element
						explorerSelection = selectedComponent;
						break;
					}
				}
				return explorerSelection;
			}
		}
		#endregion
	}

	/// <summary>
	/// Command Set for ViewModelDiagram designer
	/// </summary>
	internal class ViewModelDiagramCommandSet : ViewModelDiagramCommandSetBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider">Owning service provider</param>
		public ViewModelDiagramCommandSet(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
