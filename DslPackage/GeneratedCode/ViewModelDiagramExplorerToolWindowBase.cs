using System;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating.VSHost;


namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
    /// <summary>
    /// This class logically extends the <see cref="ModelExplorerToolWindow"/> and is responsible for creating the
    /// explorer control that will be displayed in the ViewModelDiagram explorer tool window.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Object is disposed eleswhere.")]
    internal abstract class ViewModelDiagramExplorerToolWindowBase : ModelExplorerToolWindow
    {
        #region Constructor

        /// <summary>
        /// Public constructor allowing services to be externally provided.
        /// </summary>
        protected ViewModelDiagramExplorerToolWindowBase(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
        #endregion

        #region Overriden Methods

        /// <summary>
        /// Get the window title.
        /// </summary>
        public override string WindowTitle
        {
            get
            {
                // Read from the domain model's resources on every get. ResourceManager.GetString
                // gives null if the ModelExplorerTitle key is missing.
                return ViewModelDiagramDomainModel.SingletonResourceManager.GetString("ModelExplorerTitle");
            }
        }

        /// <summary>
        /// Resource id of the bitmap strip for the images.
        /// </summary>
        protected override int BitmapResource
        {
            get 
            { 
                // This is the id of the bitmap strip among the package's resources, and
                // BitmapIndex picks image 0 from it. If the strip's resource id changes, this
                // value has to change with it.
                return 104;  
            }
        }

        /// <summary>
        /// Bitmap index for the images.
        /// </summary>
        protected override int BitmapIndex
        {
            get 
            { 
                return 0;  
            }
        }

        /// <summary> 
        /// Create a tree container and populate with the root element which is the model itself.
        /// </summary>
        protected override ModelExplorerTreeContainer CreateTreeContainer()
        {
            // The base calls this to build the tree shown in the window. The explorer is given
            // this window.
            return new ViewModelDiagramExplorer(this);
        }

        /// <summary>
        /// Override this method in your tool window custom HelpContextAttribute
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSelectionChanged(EventArgs e)
        {

            // OnSelectionChanged() is overridden to provide a help keyword for the explorer selection.
            base.OnSelectionChanged(e);

            // if there is no keyword helper then we will not be adding any contexts.
            if (ViewModelDiagramHelpKeywordHelper.Instance != null)
            {
                // if primary selection is not an element, then no help should be shown.
                ModelElement element = PrimarySelection as ModelElement;
                // If nothing is selected, or the selection is not a model element, no help context
                // is added. The base handler has still run by this point.
                if (element != null)
                {
                    // The helper may give null or an empty string for an element. Such an element
                    // gets no F1 context.
                    string keyword = ViewModelDiagramHelpKeywordHelper.Instance.GetHelpKeyword(element);

                    if (!string.IsNullOrEmpty(keyword) && (SelectionHelpService != null))
                    {
                        // The attribute name is left empty and the keyword is passed as the value,
                        // typed as an F1 keyword. F1 with the element selected then looks up that
                        // keyword.
                        SelectionHelpService.AddContextAttribute(string.Empty, keyword, HelpKeywordType.F1Keyword);
                    }
                }
            }
        }
        #endregion
    }
}
