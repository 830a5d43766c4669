namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using Microsoft.VisualStudio.Modeling.Shell;
    using Microsoft.VisualStudio.Shell.Interop;

    /// <summary>
    /// EditorFactory for DocData, DocView
    /// </summary>
    internal abstract class ViewModelDiagramEditorFactoryBase : ModelingEditorFactory
    {
        /// <summary>
        /// EditorFactory constructor
        /// </summary>
        /// <param name="serviceProvider">VSPackage-provided IServiceProvider.</param>
        protected ViewModelDiagramEditorFactoryBase(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        /// <summary>
        /// Creates a new DocData
        /// </summary>
        /// <param name="fileName">File to associate with this DocData</param>
        /// <param name="hierarchy">Hierarchy containing fileName.</param>
        /// <param name="itemId">Item id of fileName within hierarchy.</param>
        /// <returns>Returns a ModelingDocData</returns>
        public override ModelingDocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId)
        {
            // fileName, hierarchy and itemId are ignored. The GUID always comes from the Guid
            // attribute on ViewModelDiagramEditorFactory, whichever subclass is running, so every
            // doc data reports Constants.ViewModelDiagramEditorFactoryId.
            return new ViewModelDiagramDocData(ServiceProvider, typeof(ViewModelDiagramEditorFactory).GUID);
        }

        /// <summary>
        /// Creates a new DocView
        /// </summary>
        /// <param name="docData">DocData for this DocView to view</param>
        /// <param name="physicalView">Name of the view to provide</param>
        /// <param name="editorCaption">Caption for this view</param>
        /// <returns>DocView instance</returns>
        protected override ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption)
        {
            // The out parameter must be set on every path. An empty string adds no extra text to
            // the editor caption.
            editorCaption = string.Empty;
            // Each call builds a new view over the doc data passed in. The view does not create or
            // own that doc data.
            return new ViewModelDiagramDocView(docData, ServiceProvider);
        }
    }

    /// <summary>
    /// EditorFactory for DocData, DocView.
    /// </summary>
    [Guid(Constants.ViewModelDiagramEditorFactoryId)]
    internal class ViewModelDiagramEditorFactory : ViewModelDiagramEditorFactoryBase
    {
        /// <summary>
        /// EditorFactory constructor
        /// </summary>
        /// <param name="serviceProvider">VSPackage-provided IServiceProvider.</param>
        public ViewModelDiagramEditorFactory(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
    }
}
