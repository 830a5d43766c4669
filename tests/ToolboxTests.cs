/*
 * These tests read the package's toolbox items back as Visual Studio would, drop their prototypes
 * onto a diagram, and use the connect tools on its shapes. Item decodes the data that a shared
 * PackageHost gives for an item id. Drop merges the item's prototype into the diagram's model.
 * Choose gets the connect action that a view takes on for a selected item. Change, Shapes, ShapeOf
 * and Load come from DiagramTests through the static import.
 */
using System;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Shell.Interop;
using Xunit;
using static Elvelio.MvvmLight.Tools.ViewModelDiagram.Tests.DiagramTests;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram.Tests
{
	/// <summary>J6: the toolbox items dropped on a diagram, and its connect tools.</summary>
	public class ToolboxTests
	{
		/// <summary>
		/// The host is static, so one package instance serves every test in this class.
		/// </summary>
		private static readonly PackageHost Host = new PackageHost();

		/// <summary>
		/// The item that Visual Studio reads back from the toolbox data the package gives for the item id, in the format
		/// the attributes name (a block of the data's length and bytes).
		/// </summary>
		private static ModelingToolboxItem Item(string name)
		{
			// For "Aggregate" the id is
			// "Elvelio.MvvmLight.Tools.ViewModelDiagram.AggregateToolboxItem".
			string id = "Elvelio.MvvmLight.Tools.ViewModelDiagram." + name + "ToolboxItem";
			IntPtr data;
			ErrorHandler.ThrowOnFailure(((IVsToolboxItemProvider)Host.Package).GetItemContent(id, (ushort)DataFormats.GetFormat("CF_TOOLBOXITEMCONTAINER").Id, out data));
			// The block starts with a 4-byte length, and the serialized bytes follow it. Once they
			// are copied, the unmanaged block is freed.
			byte[] bytes = new byte[Marshal.ReadInt32(data)];
			Marshal.Copy(data + sizeof(int), bytes, 0, bytes.Length);
			Marshal.FreeHGlobal(data);
			ToolboxItemContainer container = (ToolboxItemContainer)new BinaryFormatter().Deserialize(new MemoryStream(bytes));
			ModelingToolboxItem item = (ModelingToolboxItem)container.GetToolboxItem(null);
			Assert.Equal(id, item.Id);
			return item;
		}

		/// <summary>Drops the item on the diagram: its prototype is merged into the diagram's model.</summary>
		private static bool Drop(Diagram diagram, ModelingToolboxItem item)
		{
			using (Transaction t = diagram.Store.TransactionManager.BeginTransaction("Drop"))
			{
				// Merge returns null when the diagram refuses the prototype. That is how the
				// second Framework drop gives false, since a model holds one framework.
				ElementGroup merged = new ElementOperations(diagram.Store, diagram.ModelElement.Partition).Merge(diagram, item.Prototype);
				t.Commit();
				return merged != null;
			}
		}

		/// <summary>Chooses the item in the toolbox and moves the mouse into a view of the diagram: the mouse action the view then has.</summary>
		private static ConnectAction Choose(Diagram diagram, ModelingToolboxItem item)
		{
			// A new client view with the item selected gets its mouse action from the diagram when
			// the mouse enters. An item that does not connect gives no action, and the cast passes
			// that null through.
			DiagramClientView view = new DiagramClientView { SelectedToolboxItem = item };
			diagram.OnViewMouseEnter(new DiagramPointEventArgs(view));
			return (ConnectAction)view.ActiveMouseAction;
		}

		[Fact]
		public void ItemsDropElementsAndToolsConnectShapes()
		{
			Store store = DomainModelTests.NewStore();
			// The diagram rules are enabled so that new elements and links get shapes and
			// connectors.
			ViewModelDiagramDomainModel.EnableDiagramRules(store);
			ViewModelDiagramDiagram diagram = null;
			Change(store, () => diagram = ViewModelDiagramDiagram.CreateDiagram(store.DefaultPartition, new Model(store)));
			Model model = (Model)diagram.ModelElement;

			Assert.True(Drop(diagram, Item("ViewModel")));
			Assert.True(Drop(diagram, Item("ViewModel")));
			Assert.True(Drop(diagram, Item("Framework")));
			Assert.False(Drop(diagram, Item("Framework")));
			ViewModel shell = model.ViewModels[0], page = model.ViewModels[1];
			Change(store, () => { shell.Name = "Shell"; page.Name = "Page"; model.Frameworks.Name = "Locator"; });
			// Shapes lists each shape as type and name, sorted.
			Assert.Equal(new[] { "FrameworkShape Locator", "ViewModelShape Page", "ViewModelShape Shell" }, Shapes(diagram));

			Assert.Null(Choose(diagram, Item("ViewModel")));
			Assert.True(Choose(diagram, Item("Aggregate")).Drag(ShapeOf(shell), ShapeOf(page)));
			Assert.True(Choose(diagram, Item("Locate")).Drag(ShapeOf(model.Frameworks), ShapeOf(shell)));
			Assert.True(Choose(diagram, Item("Inherit")).Drag(ShapeOf(shell), ShapeOf(page)));
			// A Locate drag must start at the framework, so starting at a view model is refused.
			Assert.False(Choose(diagram, Item("Locate")).Drag(ShapeOf(page), ShapeOf(shell)));
			Assert.Equal(new[]
			{
				"FrameworkShape Locator",
				"InheritConnector Inherit Shell>Page",
				"LocateConnector Locate Locator>Shell",
				"ViewModelConnector Aggregate Shell>Page",
				"ViewModelShape Page",
				"ViewModelShape Shell",
			}, Shapes(diagram));
		}

		[Fact]
		public void ConnectionTypesAcceptOnlyTheEndsTheirBuildersAccept()
		{
			// The sample is loaded with the layout file that sits beside it.
			ViewModelDiagramDiagram diagram = Load(SerializationTests.Sample, SerializationTests.Sample + ".diagram", out Model model);
			ShapeElement main = ShapeOf(model.ViewModels.Single(v => v.Name == "MainViewModel"));
			ShapeElement detail = ShapeOf(model.ViewModels.Single(v => v.Name == "DetailViewModel"));
			ShapeElement framework = ShapeOf(model.Frameworks);
			ConnectAction aggregate = Choose(diagram, Item("Aggregate"));
			ConnectAction locate = Choose(diagram, Item("Locate"));
			ConnectAction inherit = Choose(diagram, Item("Inherit"));

			// Before any shape is hovered, the action shows the No cursor.
			Assert.Same(Cursors.No, aggregate.GetCursor(Cursors.Default, new DiagramClientView(), PointD.Empty));
			Assert.False(aggregate.Drag(framework, main));
			// The diagram itself is not a view model shape, so Aggregate refuses it as the target.
			Assert.False(aggregate.Drag(main, diagram));
			// A compartment counts as its owning view model shape, so this drag links
			// MainViewModel to itself, as the list below shows.
			Assert.True(aggregate.Drag(((CompartmentShape)main).FindCompartment("PropertyCompartment"), main));
			Assert.False(locate.Drag(framework, detail));
			// The sample already has MainViewModel as the inherit source of DetailViewModel, so
			// this duplicate is refused, while the opposite direction is accepted.
			Assert.False(inherit.Drag(main, detail));
			Assert.True(inherit.Drag(detail, main));
			Assert.Equal(new[]
			{
				"FrameworkShape Locator",
				"InheritConnector Inherit DetailViewModel>MainViewModel",
				"InheritConnector Inherit MainViewModel>DetailViewModel",
				"LocateConnector Locate Locator>MainViewModel",
				"ViewModelConnector Aggregate MainViewModel>DetailViewModel",
				"ViewModelConnector Aggregate MainViewModel>MainViewModel",
				"ViewModelShape DetailViewModel",
				"ViewModelShape MainViewModel",
			}, Shapes(diagram));
		}
	}
}
