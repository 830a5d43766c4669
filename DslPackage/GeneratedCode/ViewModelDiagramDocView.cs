namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
    using System;
    using System.ComponentModel.Design;
    using Microsoft.VisualStudio.Modeling.Diagrams;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Shell;

    internal abstract class ViewModelDiagramDocViewBase : SingleDiagramDocView
    {
        protected ViewModelDiagramDocViewBase(ModelingDocData docData, IServiceProvider serviceProvider)
            : base(docData, serviceProvider)
        {
        }

        /// <summary>
        /// Create and populate the Diagram property of the DocView.
        /// </summary>
        /// <returns>True if the Diagram is successfully initialized.</returns>
        protected override bool LoadView()
        {
            // load base view first
            base.LoadView();

            // if we don't have a root element return false
            if (DocData.RootElement == null)
            {
                // Without a root element, the load has failed and there is no diagram to show.
                return false;
            }

            // Most of the loading process is done by the DocData. Here we just load the diagram.
            ViewModelDiagramDocDataBase viewModelDiagramDocData = DocData as ViewModelDiagramDocDataBase;
            // DocData must derive from ViewModelDiagramDocDataBase, or the call below throws a
            // NullReferenceException. The partition is the one the DocData loaded the diagram
            // into.
            Partition diagramPartition = viewModelDiagramDocData.GetDiagramPartition();
            if (diagramPartition != null)
            {
                global::System.Collections.ObjectModel.ReadOnlyCollection<ViewModelDiagramDiagram> diagrams = viewModelDiagramDocData.GetDiagramPartition().ElementDirectory.FindElements<ViewModelDiagramDiagram>();
                if (diagrams.Count > 0)
                {
                    // Only the first diagram in the partition is shown, and any others are
                    // ignored.
                    Diagram = diagrams[0];
                }
                else
                {
                    // A partition with no diagram counts as a failed view load.
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the name of the default toolbox tab for Visual Studio toolbox
        /// </summary>
        protected override string DefaultToolboxTabName { get { return ViewModelDiagramToolboxHelperBase.DefaultToolboxTabName; } }

        /// <summary>
        /// Gets the number of items in the default ViewModelDiagram toolbox tab
        /// </summary>
        protected override int DefaultToolboxTabToolboxItemsCount { get { return ViewModelDiagramToolboxHelperBase.DefaultToolboxTabToolboxItemsCount; } }

        /// <summary>
        /// Defines the context menu associated with the DocView.
        /// </summary>
        protected override CommandID ContextMenuId
        {
            get { return Constants.ViewModelDiagramDiagramMenu; }
        }

        /// <summary>
        /// Sets F1 help keywords for the primary selection each time it changes.
        /// </summary>
        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);

            if (ViewModelDiagramHelpKeywordHelper.Instance != null)
            {
                ModelElement modelElement = this.PrimarySelection as ModelElement;
                if (modelElement != null)
                {
                    // A shape is also a ModelElement, so this gives the keyword of the selected
                    // element itself, whether shape or model element.
                    string helpKeyword = ViewModelDiagramHelpKeywordHelper.Instance.GetHelpKeyword(modelElement);

                    PresentationElement presentationElement = this.PrimarySelection as PresentationElement;
                    if( presentationElement != null )
                    {
                        modelElement = presentationElement.ModelElement;
                        if( modelElement != null )
                        {
                            string subjectHelpKeyword = ViewModelDiagramHelpKeywordHelper.Instance.GetHelpKeyword(modelElement);

                            // For a shape, the subject element's keyword becomes the F1 keyword
                            // when the shape has none. Otherwise the shape keeps F1 and the
                            // subject's keyword is added as a general keyword.
                            if (string.IsNullOrEmpty(helpKeyword))
                            {
                                helpKeyword = subjectHelpKeyword;
                            }
                            else if( string.IsNullOrEmpty(subjectHelpKeyword) == false && base.SelectionHelpService != null )
                            {
                                base.SelectionHelpService.AddContextAttribute(string.Empty, subjectHelpKeyword, HelpKeywordType.GeneralKeyword);
                            }
                        }
                    }
                    // Nothing is added when no keyword was found or the help service is
                    // unavailable.
                    if (string.IsNullOrEmpty(helpKeyword) == false && base.SelectionHelpService != null)
                    {
                        base.SelectionHelpService.AddContextAttribute(string.Empty, helpKeyword, HelpKeywordType.F1Keyword);
                    }
                }
            }
        }
    }

    /// <summary>
    /// View representing ViewModelDiagram document contents.
    /// </summary>
    internal class ViewModelDiagramDocView : ViewModelDiagramDocViewBase
    {
        public ViewModelDiagramDocView(ModelingDocData docData, IServiceProvider serviceProvider)
            : base(docData, serviceProvider)
        {
        }
    }
}
