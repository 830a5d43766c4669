using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Design;
using System.Runtime.InteropServices;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
    /// <summary>
    /// The base package class (PackageRegistration) for this language, where <see cref="Microsoft.VisualStudio.Modeling.ModelingPackage"/> logically 
    /// extends the <see cref="Microsoft.VisualStudio.Shell.Package"/>.
    /// This class is responsible for the declarative registration and configuration of the package.
    /// </summary>
    /// <remarks>
    /// Each ModelingPackage registration includes the RegisterEditorFactory attribute for each of the editors.
    /// </remarks>
    [ComVisible(true)]
    [Microsoft.VisualStudio.Modeling.Shell.ProvideBindingPath] // Definition dll needed for automation load
    [PackageRegistration(UseManagedResourcesOnly = true, RegisterUsing = RegistrationMethod.CodeBase)]
    [RegisterAsDslToolsEditor]
    [ProvideXmlEditorChooserBlockSxSWithXmlEditor("ViewModelDiagram", typeof(ViewModelDiagramEditorFactory))]
    [ProvideToolWindow(typeof(ViewModelDiagramExplorerToolWindow), Style = VsDockStyle.Tabbed, MultiInstances = false, Orientation = ToolWindowOrientation.Right, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
    [ProvideToolWindowVisibility(typeof(ViewModelDiagramExplorerToolWindow), Constants.ViewModelDiagramEditorFactoryId)]
    [ProvideStaticToolboxGroup("@ViewModelDiagramToolboxTab;Elvelio.MvvmLight.Tools.ViewModelDiagram.Dsl.dll", "Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxTab")]
    [ProvideStaticToolboxItem("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxTab",
                    "@ViewModelToolboxItem;Elvelio.MvvmLight.Tools.ViewModelDiagram.Dsl.dll",
                    "Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelToolboxItem",
                    "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS",
                    "CreateViewModelClassF1Keyword",
                    "@ViewModelToolboxBitmap;Elvelio.MvvmLight.Tools.ViewModelDiagram.Dsl.dll",
                    0xFF00FF,
                    Index = 0)]
    [ProvideStaticToolboxItem("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxTab",
                    "@AggregateToolboxItem;Elvelio.MvvmLight.Tools.ViewModelDiagram.Dsl.dll",
                    "Elvelio.MvvmLight.Tools.ViewModelDiagram.AggregateToolboxItem",
                    "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS",
                    "AggregateF1Keyword",
                    "@AggregateToolboxBitmap;Elvelio.MvvmLight.Tools.ViewModelDiagram.Dsl.dll",
                    0xFF00FF,
                    Index = 1)]
    [ProvideStaticToolboxItem("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxTab",
                    "@FrameworkToolboxItem;Elvelio.MvvmLight.Tools.ViewModelDiagram.Dsl.dll",
                    "Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkToolboxItem",
                    "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS",
                    "Framework",
                    "@FrameworkToolboxBitmap;Elvelio.MvvmLight.Tools.ViewModelDiagram.Dsl.dll",
                    0xFF00FF,
                    Index = 2)]
    [ProvideStaticToolboxItem("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxTab",
                    "@LocateToolboxItem;Elvelio.MvvmLight.Tools.ViewModelDiagram.Dsl.dll",
                    "Elvelio.MvvmLight.Tools.ViewModelDiagram.LocateToolboxItem",
                    "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS",
                    "Locate",
                    "@LocateToolboxBitmap;Elvelio.MvvmLight.Tools.ViewModelDiagram.Dsl.dll",
                    0xFF00FF,
                    Index = 3)]
    [ProvideStaticToolboxItem("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxTab",
                    "@InheritToolboxItem;Elvelio.MvvmLight.Tools.ViewModelDiagram.Dsl.dll",
                    "Elvelio.MvvmLight.Tools.ViewModelDiagram.InheritToolboxItem",
                    "CF_TOOLBOXITEMCONTAINER,CF_TOOLBOXITEMCONTAINER_HASH,CF_TOOLBOXITEMCONTAINER_CONTENTS",
                    "Inherit",
                    "@InheritToolboxBitmap;Elvelio.MvvmLight.Tools.ViewModelDiagram.Dsl.dll",
                    0xFF00FF,
                    Index = 4)]
    [ProvideEditorFactory(typeof(ViewModelDiagramEditorFactory), 103, TrustLevel = __VSEDITORTRUSTLEVEL.ETL_AlwaysTrusted)]
    [ProvideEditorExtension(typeof(ViewModelDiagramEditorFactory), ".vmcd", 50)]
    [ProvideEditorLogicalView(typeof(ViewModelDiagramEditorFactory), "{7651A702-06E5-11D1-8EBD-00A0C90F26EA}")]
    [ProvideRelatedFile(".vmcd", Constants.DefaultDiagramExtension, ProjectSystem = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}", FileOptions = RelatedFileType.FileName)]
    [ProvideRelatedFile(".vmcd", Constants.DefaultDiagramExtension, ProjectSystem = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}", FileOptions = RelatedFileType.FileName)]
    [DefaultRegistryRoot("Software\\Microsoft\\VisualStudio\\12.0")]
    internal abstract class ViewModelDiagramPackageBase : ModelingPackage
    {
        /// <summary>
        /// Helper class to interact with the toolbox.
        /// </summary>
        protected ViewModelDiagramToolboxHelper toolboxHelper;

        /// <override>
        /// This method can be overridden in order to take additional actions when the package is initialized.
        /// </override>
        protected override void Initialize()
        {
            // Runs first, so the base modeling package is set up before this package adds its
            // editor factory, toolbox helper, command sets and tool window to it.
            base.Initialize();

            // Register the editor factory for the ViewModelDiagram editor.
            base.RegisterEditorFactory(new ViewModelDiagramEditorFactory(this));

            // Setup the toolbox, which includes obtaining and caching icons for tools.
            this.toolboxHelper = new ViewModelDiagramToolboxHelper(this);

            // Initialize the commands
            ViewModelDiagramCommandSet commandSet = new ViewModelDiagramCommandSet(this);
            // Each command set is built with this package and then initialized before the next
            // step. The clipboard commands are a separate set, built and initialized the same way.
            commandSet.Initialize();
            // Initialize the clipboard commands
            ViewModelDiagramClipboardCommandSet clipboardCommandSet = new ViewModelDiagramClipboardCommandSet(this);
            // The explorer tool window and the dynamic toolbox come after the command sets. The
            // toolbox is set up last, after toolboxHelper has been assigned, because the toolbox
            // overrides below read that field.
            clipboardCommandSet.Initialize();

            // Add the ViewModelDiagram Explorer tool window
            this.AddToolWindow(typeof(ViewModelDiagramExplorerToolWindow));

            // Setup the dynamic toolbox
            SetupDynamicToolbox();
        }

        /// <override>
        /// This method can be overridden to provide the list of toolbox items.
        /// </override>
        protected override IList<ModelingToolboxItem> CreateToolboxItems()
        {
            // toolboxHelper is assigned only in Initialize, so a call that comes before Initialize
            // throws NullReferenceException. The class attributes declare five static items,
            // indexed 0 to 4, in the group
            // Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxTab.
            return toolboxHelper.CreateToolboxItems();
        }

        /// <override>
        /// This method can be overridden to provide the data messages, such as icons.
        /// </override>
        protected override object GetToolboxItemData(string itemId, DataFormats.Format format)
        {
            // itemId is one of the item ids declared on the class, such as
            // Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelToolboxItem. Every declared item
            // lists the same three formats: CF_TOOLBOXITEMCONTAINER, CF_TOOLBOXITEMCONTAINER_HASH
            // and CF_TOOLBOXITEMCONTAINER_CONTENTS. Like CreateToolboxItems, this needs
            // toolboxHelper to be set.
            return toolboxHelper.GetToolboxItemData(itemId, format);
        }
    }
}
