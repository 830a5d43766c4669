/*
 * These tests play Visual Studio's part in running the ViewModelDiagram package. PackageHost loads
 * the DslPackage assembly, creates its one registered package type and sites it on the host
 * example's services, whose Editors dictionary holds the editor factories by GUID. Open and
 * CreateEditor choose a factory through the ProvideEditorExtensionAttribute that matches the
 * file's extension and ask it for a SingleDiagramDocView; the document data then loads and saves
 * the file. The tests use this to check what the package offers once sited, a change saved and
 * read back, a file that fails to load, the explorer window with its help keywords, and clipboard
 * commands on a diagram.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using ViewModelDiagram.Host;
using Xunit;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram.Tests
{
	/// <summary>
	/// Visual Studio's part, as the host example plays it: the package created and sited, files opened through the
	/// editor factory registered for their extension, loaded and saved through the document data.
	/// </summary>
	internal sealed class PackageHost
	{
		/// <summary>
		/// This is the same dictionary object as the services' Editors, so factories added to it
		/// while the package is sited show up here. It is indexed by the factory type's GUID.
		/// </summary>
		public readonly Dictionary<Guid, IVsEditorFactory> Editors;

		public PackageHost()
		{
			// Single throws unless exactly one concrete type in the assembly carries
			// PackageRegistrationAttribute.
			PackageType = Assembly.Load("Elvelio.MvvmLight.Tools.ViewModelDiagram.DslPackage").GetTypes()
				.Single(t => !t.IsAbstract && t.IsDefined(typeof(PackageRegistrationAttribute), true));
			Package = (IVsPackage)Activator.CreateInstance(PackageType);
			Program.HostServices services = new Program.HostServices();
			Editors = services.Editors;
			// A failing HRESULT from SetSite becomes an exception here, so a package that cannot
			// initialize makes the constructor fail.
			ErrorHandler.ThrowOnFailure(Package.SetSite(services));
		}

		public Type PackageType { get; private set; }
		public IVsPackage Package { get; private set; }

		/// <summary>Opens the file in the editor registered for its extension; the document data loads it.</summary>
		public SingleDiagramDocView Open(string fileName)
		{
			SingleDiagramDocView docView = CreateEditor(fileName);
			// CreateEditor only makes the objects. The file is read here, and a failing load is
			// turned into an exception.
			ErrorHandler.ThrowOnFailure(((IVsPersistDocData)docView.DocData).LoadDocData(fileName));
			return docView;
		}

		/// <summary>The document data and view that the editor registered for the file's extension makes for it.</summary>
		public SingleDiagramDocView CreateEditor(string fileName)
		{
			// Path.GetExtension keeps the leading dot, matching the ".vmcd" checked in
			// PackageInitializes. A file with any other extension makes Single throw.
			ProvideEditorExtensionAttribute extension = PackageType.GetCustomAttributes<ProvideEditorExtensionAttribute>(true)
				.Single(a => a.Extension == Path.GetExtension(fileName));
			IntPtr view, docData;
			string caption;
			Guid commandUI;
			int flags;
			// There is no hierarchy, the item id is VSITEMID_NIL and the existing doc data pointer
			// is IntPtr.Zero, so the factory makes new document data for the file.
			ErrorHandler.ThrowOnFailure(Editors[extension.FactoryType.GUID].CreateEditorInstance((uint)__VSCREATEEDITORFLAGS.CEF_OPENFILE, fileName, null, null,
				VSConstants.VSITEMID_NIL, IntPtr.Zero, out view, out docData, out caption, out commandUI, out flags));
			// The view arrives as a raw IUnknown pointer. After it is wrapped as a managed object,
			// the references handed out in the out parameters are released. The doc data pointer
			// is released without being wrapped, because it stays reachable through
			// docView.DocData.
			SingleDiagramDocView docView = (SingleDiagramDocView)Marshal.GetObjectForIUnknown(view);
			Marshal.Release(view);
			Marshal.Release(docData);
			return docView;
		}

		/// <summary>A field of the package's Constants class.</summary>
		public T PackageConstant<T>(string name)
		{
			// The field is static, so GetValue gets null as its instance. The Constants type is
			// found by its full name in the package assembly.
			return (T)PackageType.Assembly.GetType("Elvelio.MvvmLight.Tools.ViewModelDiagram.Constants").GetField(name).GetValue(null);
		}

		public static void Save(ModelingDocData docData)
		{
			string fileName;
			int canceled;
			// VSSAVE_Save writes to the document's own file name. The returned name and cancel
			// flag are not used.
			ErrorHandler.ThrowOnFailure(((IVsPersistDocData)docData).SaveDocData(VSSAVEFLAGS.VSSAVE_Save, out fileName, out canceled));
		}
	}

	/// <summary>J10 to J13: the package starts, opens and saves .vmcd files in its editor; explorer; clipboard.</summary>
	public class PackageTests
	{
		private static string CopyOfSample()
		{
			// Each copy gets its own random folder, so the .diagram file that a save writes beside
			// it is absent at first and is never shared between tests.
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			string fileName = Path.Combine(folder, "Sample.vmcd");
			File.Copy(SerializationTests.Sample, fileName);
			return fileName;
		}

		[Fact]
		public void PackageInitializes()
		{
			PackageHost host = new PackageHost();
			IServiceProvider package = (IServiceProvider)host.Package;

			ProvideEditorExtensionAttribute extension = host.PackageType.GetCustomAttributes<ProvideEditorExtensionAttribute>(true).Single();
			Assert.Equal(".vmcd", extension.Extension);
			Assert.True(host.Editors.ContainsKey(extension.FactoryType.GUID));
			// The package answers requests for the Package service with itself.
			Assert.Same(host.Package, package.GetService(typeof(Package)));

			// The five static toolbox items fit the five item names that ToolboxTests asks the
			// package for.
			Assert.Equal(5, host.PackageType.GetCustomAttributes<ProvideStaticToolboxItemAttribute>(true).Count());

			IMenuCommandService commands = (IMenuCommandService)package.GetService(typeof(IMenuCommandService));
			Assert.NotNull(commands.FindCommand(host.PackageConstant<CommandID>("ViewViewModelDiagramExplorerCommand")));
			Assert.NotNull(commands.FindCommand(StandardCommands.Cut));
			Assert.NotNull(commands.FindCommand(StandardCommands.Copy));
			Assert.NotNull(commands.FindCommand(StandardCommands.Paste));

			Type explorerType = host.PackageType.GetCustomAttributes<ProvideToolWindowAttribute>(true).Single().ToolType;
			// Passing true creates the tool window if it does not exist yet.
			ModelExplorerToolWindow explorer = (ModelExplorerToolWindow)((ModelingPackage)host.Package).GetToolWindow(explorerType, true);
			Assert.Equal("ViewModelDiagram Explorer", explorer.WindowTitle);
		}

		[Fact]
		public void OpenChangeSaveAndOpenAgain()
		{
			string fileName = CopyOfSample();
			// Only the .vmcd file was copied, so opening it has no saved layout to read and lays
			// out a new diagram.
			Assert.False(File.Exists(fileName + ".diagram"));

			SingleDiagramDocView view = new PackageHost().Open(fileName);
			ModelingDocData docData = view.DocData;
			Model model = (Model)docData.RootElement;
			Assert.Equal(new[] { "MainViewModel", "DetailViewModel" }, model.ViewModels.Select(v => v.Name));
			Assert.NotNull(view.Diagram);
			// The node shapes are the sample's two view models and its framework. The link shapes
			// are its Aggregate, Inherit and Locate links.
			Assert.Equal(3, view.Diagram.NestedChildShapes.OfType<NodeShape>().Count());
			Assert.Equal(3, view.Diagram.NestedChildShapes.OfType<BinaryLinkShape>().Count());
			// The locator resolves the model's XML namespace to this serializer through the MEF
			// export provider.
			Assert.IsType<ViewModelDiagramDomainModelSerializer>(new StandardSerializerLocator(ModelingCompositionContainer.ExportProvider).GetSerializer("http://schemas.microsoft.com/dsltools/ViewModelDiagram"));

			using (Transaction transaction = docData.Store.TransactionManager.BeginTransaction("Add"))
			{
				model.ViewModels.Add(new ViewModel(docData.Store) { Name = "ExtraViewModel" });
				transaction.Commit();
			}
			// The save writes the model file and also creates the .diagram file beside it.
			PackageHost.Save(docData);
			Assert.True(File.Exists(fileName + ".diagram"));

			SingleDiagramDocView reopened = new PackageHost().Open(fileName);
			Assert.Equal(new[] { "MainViewModel", "DetailViewModel", "ExtraViewModel" }, ((Model)reopened.DocData.RootElement).ViewModels.Select(v => v.Name));
			// Equal shape ids after reopening show that the layout was read back from the .diagram
			// file rather than made anew, and that it includes the shape added for ExtraViewModel.
			Assert.Equal(
				view.Diagram.NestedChildShapes.Select(s => s.Id).OrderBy(id => id),
				reopened.Diagram.NestedChildShapes.Select(s => s.Id).OrderBy(id => id));
			Assert.Contains(reopened.Diagram.NestedChildShapes, s => s.ModelElement is ViewModel && ((ViewModel)s.ModelElement).Name == "ExtraViewModel");
		}

		[Fact]
		public void FileThatCannotLoadGivesTheErrorAndItsMessages()
		{
			string fileName = CopyOfSample();
			// The XML is cut off inside viewModels, so it cannot be parsed.
			File.WriteAllText(fileName, "<?xml version=\"1.0\"?><model xmlns=\"http://schemas.microsoft.com/dsltools/ViewModelDiagram\"><viewModels>");
			SingleDiagramDocView view = new PackageHost().CreateEditor(fileName);

			// Only the resource message reaches the exception. The parser's own messages go to the
			// error list for the file, as the next assert checks.
			InvalidOperationException exception = Assert.Throws<InvalidOperationException>(() => ((IVsPersistDocData)view.DocData).LoadDocData(fileName));
			Assert.Equal(ViewModelDiagramDomainModel.SingletonResourceManager.GetString("CannotOpenDocument"), exception.Message);
			Assert.Contains(view.DocData.ErrorListItems, item => item.ErrorCategory == TaskErrorCategory.Error && item.Document == fileName);
			Assert.False(view.IsLoaded);
		}

		[Fact]
		public void ExplorerCommandShowsTheModelAndSelectionsGiveHelpKeywords()
		{
			PackageHost host = new PackageHost();
			SingleDiagramDocView view = host.Open(CopyOfSample());
			IMenuCommandService commands = (IMenuCommandService)((IServiceProvider)host.Package).GetService(typeof(IMenuCommandService));
			CommandID explorerCommand = host.PackageConstant<CommandID>("ViewViewModelDiagramExplorerCommand");
			// An OleStatus above zero means the command service reports the command as supported,
			// and it must also be enabled.
			Assert.True(commands.FindCommand(explorerCommand).OleStatus > 0 && commands.FindCommand(explorerCommand).Enabled);

			Assert.True(commands.GlobalInvoke(explorerCommand));
			Type explorerType = host.PackageType.GetCustomAttributes<ProvideToolWindowAttribute>(true).Single().ToolType;
			// Passing false fetches the window that the command showed without creating a new one.
			ModelExplorerToolWindow explorer = (ModelExplorerToolWindow)((ModelingPackage)host.Package).GetToolWindow(explorerType, false);
			Assert.True(explorer.IsVisible);
			TreeView tree = ((Control)explorer.Window).Controls.OfType<TreeView>().Single();
			TreeNode model = tree.Nodes.Cast<TreeNode>().Single();
			Assert.IsType<Model>(model.Tag);
			// The sample names its framework Locator, so the framework follows the two view models
			// under the model node.
			Assert.Equal(new[] { "MainViewModel", "DetailViewModel", "Locator" }, model.Nodes.Cast<TreeNode>().Select(n => n.Text));
			// Both lists are sorted, so only which member nodes appear is checked, not their
			// order.
			Assert.Equal(new[] { "Title", "Save", "System.Collections.ObjectModel", "Saved" }.OrderBy(t => t), model.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));

			// Selecting a tree node sets the explorer's selection, and through it the F1 keyword
			// of its help context.
			tree.SelectedNode = model.Nodes[0];
			Assert.IsType<ViewModel>(explorer.PrimarySelection);
			HelpContextService explorerHelp = (HelpContextService)((IServiceProvider)explorer).GetService(typeof(IHelpService));
			Assert.Contains(new KeyValuePair<string, HelpKeywordType>("ViewModel", HelpKeywordType.F1Keyword), explorerHelp.Keywords);

			ShapeElement frameworkShape = view.Diagram.NestedChildShapes.Single(s => s.ModelElement is Framework);
			((ISelectionService)view).SetSelectedComponents(new[] { frameworkShape });
			HelpContextService viewHelp = (HelpContextService)view.GetService(typeof(IHelpService));
			Assert.Contains(new KeyValuePair<string, HelpKeywordType>("Framework", HelpKeywordType.F1Keyword), viewHelp.Keywords);
		}

		[Fact]
		public void CopyPasteAndCutOfASelectedViewModel()
		{
			PackageHost host = new PackageHost();
			SingleDiagramDocView view = host.Open(CopyOfSample());
			Model model = (Model)view.DocData.RootElement;
			IMenuCommandService commands = (IMenuCommandService)((IServiceProvider)host.Package).GetService(typeof(IMenuCommandService));
			// The clipboard is cleared so that Paste starts disabled whatever an earlier test or
			// program left on it.
			Clipboard.Clear();
			Assert.False(commands.FindCommand(StandardCommands.Paste).OleStatus > 0 && commands.FindCommand(StandardCommands.Paste).Enabled);

			ShapeElement mainShape = view.Diagram.NestedChildShapes.Single(s => s.ModelElement is ViewModel && ((ViewModel)s.ModelElement).Name == "MainViewModel");
			((ISelectionService)view).SetSelectedComponents(new[] { mainShape });
			Assert.True(commands.GlobalInvoke(StandardCommands.Copy));
			Assert.True(commands.FindCommand(StandardCommands.Paste).OleStatus > 0 && commands.FindCommand(StandardCommands.Paste).Enabled);
			// The copy is pasted as a new last view model with a different name. It carries the
			// property and command of the original and gets its own shape.
			Assert.True(commands.GlobalInvoke(StandardCommands.Paste));

			ViewModel pasted = model.ViewModels.Last();
			Assert.Equal(3, model.ViewModels.Count);
			Assert.NotEqual("MainViewModel", pasted.Name);
			Assert.Equal(new[] { "Title" }, pasted.ViewModelProperty.Select(p => p.Name));
			Assert.Equal(new[] { "Save" }, pasted.ViewModelCommand.Select(c => c.Name));
			Assert.Contains(view.Diagram.NestedChildShapes, s => s.ModelElement == pasted);

			// Cut acts on the original main shape, which is still selected. It removes
			// MainViewModel and its shape and leaves the pasted copy.
			Assert.True(commands.GlobalInvoke(StandardCommands.Cut));
			Assert.DoesNotContain(model.ViewModels, v => v.Name == "MainViewModel");
			Assert.DoesNotContain(view.Diagram.NestedChildShapes, s => s == mainShape);
		}
	}
}
