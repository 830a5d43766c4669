namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{	
	using System;
	using System.Collections;
	using System.ComponentModel.Design;
    using System.Runtime.InteropServices;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Shell;
	using Microsoft.VisualStudio.PlatformUI;
	
	/// <summary>
	/// Base of the model explorer tree. Roots are the store's elements of the Model domain class.
	/// </summary>
	internal abstract class ViewModelDiagramExplorerBase : ModelExplorerTreeContainer
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		protected ViewModelDiagramExplorerBase(IServiceProvider serviceProvider) : base(serviceProvider)
		{
		}

		/// <summary>
		/// Method to be overridden by derived classes to hand back an element visitor.
		/// </summary>
		protected override IElementVisitor CreateElementVisitor()
		{
			// Each call returns a new visitor bound to this container.
			return new ExplorerElementVisitor(this);
		}


		/// <summary>
		/// The default context menu command id for the application. Show when a document is not open.
		/// </summary>
		protected override CommandID ContextMenuCommandId
		{
			get
			{
				// Must be the same CommandID the menu definitions use: the command set GUID with
				// id 0x00010001.
				return Constants.ViewModelDiagramExplorerMenu;
			}
		}

        /// <summary>
        /// Returns the guid for the root element
        /// </summary>
        protected override Guid RootElementDomainClassId
        {
            get
            {
                // FindRootElements uses this id. Changing the root class changes which elements
                // the tree starts from.
                return Model.DomainClassId;
            }
        }

        /// <summary>
		/// Return the list of elements in the store whose domain class is the root element's domain class.
		/// </summary>
		/// <param name="store">Store</param>
		/// <returns>List of the root elements.</returns>
		protected override IList FindRootElements(Store store)
		{
			// Every element of the root domain class in the store counts as a root, not only the
			// first.
			return store.ElementDirectory.FindElements(this.RootElementDomainClassId);
		}
	}

	/// <summary>
	/// Class to represent ModelExplorer for Model.vmcd.
	/// </summary>
	internal class ViewModelDiagramExplorer : ViewModelDiagramExplorerBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		public ViewModelDiagramExplorer(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
