using System;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Xunit;

// Shape classes make their decorators and compartment lists once, on first use, for the one thread of Visual Studio's
// designer: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram.Tests
{
	/// <summary>J5: the diagram shows the model, follows its changes, and is saved and loaded.</summary>
	public class DiagramTests
	{
		private static readonly string[] SampleShapes =
		{
			"FrameworkShape Locator",
			"InheritConnector Inherit MainViewModel>DetailViewModel",
			"LocateConnector Locate Locator>MainViewModel",
			"ViewModelConnector Aggregate MainViewModel>DetailViewModel",
			"ViewModelShape DetailViewModel",
			"ViewModelShape MainViewModel",
		};

		/// <summary>Loads a model and its diagram (a fresh one where the diagram file is missing), with the diagram rules enabled.</summary>
		internal static ViewModelDiagramDiagram Load(string modelPath, string diagramPath, out Model model)
		{
			Store store = DomainModelTests.NewStore();
			ViewModelDiagramDomainModel.EnableDiagramRules(store);
			SerializationResult result = new SerializationResult();
			model = ViewModelDiagramSerializationHelper.Instance.LoadModelAndDiagram(result, store, modelPath, diagramPath, null, null, null);
			Assert.False(result.Failed);
			return store.ElementDirectory.FindElements<ViewModelDiagramDiagram>().Single();
		}

		internal static void Change(Store store, Action change)
		{
			using (Transaction t = store.TransactionManager.BeginTransaction("Change"))
			{
				change();
				t.Commit();
			}
		}

		/// <summary>The shape or connector that shows the element, or null.</summary>
		internal static ShapeElement ShapeOf(ModelElement element)
		{
			return PresentationViewsSubject.GetPresentation(element).OfType<ShapeElement>().SingleOrDefault();
		}

		/// <summary>A shape by its class and the name of its subject; a connector also by its link's class and the subjects of the shapes it joins.</summary>
		internal static string Describe(ShapeElement shape)
		{
			BinaryLinkShape connector = shape as BinaryLinkShape;
			return shape.GetType().Name + " " + (connector == null ? SerializationUtilities.GetElementName(shape.ModelElement)
				: shape.ModelElement.GetType().Name + " " + SerializationUtilities.GetElementName(connector.FromShape.ModelElement) + ">" + SerializationUtilities.GetElementName(connector.ToShape.ModelElement));
		}

		internal static string[] Shapes(Diagram diagram)
		{
			return diagram.NestedChildShapes.Select(Describe).OrderBy(s => s).ToArray();
		}

		/// <summary>The compartments of a view model's shape with their items, e.g. "NameSpace(System) Property(Id,Name) Command() Event()".</summary>
		private static string Compartments(ViewModel viewModel)
		{
			return string.Join(" ", ShapeOf(viewModel).NestedChildShapes.OfType<Compartment>()
				.Select(c => c.Name.Replace("Compartment", string.Empty) + "(" + string.Join(",", c.Items) + ")"));
		}

		/// <summary>The text a decorator shows on a shape: its host's, or else its field's.</summary>
		private static string Shown(Decorator decorator, ShapeElement shape)
		{
			return decorator.RequiresHost ? decorator.GetHostShape(shape).Text : ((TextField)decorator.Field).GetDisplayText(shape);
		}

		[Fact]
		public void DiagramShowsTheModelFollowsItsChangesAndLoadsBackSaved()
		{
			ViewModelDiagramDiagram diagram = Load(SerializationTests.Sample, SerializationTests.Sample + ".diagram", out Model model);
			Store store = model.Store;
			ViewModel main = model.ViewModels.Single(v => v.Name == "MainViewModel");
			ViewModel detail = model.ViewModels.Single(v => v.Name == "DetailViewModel");
			Aggregate aggregate = Aggregate.GetLinks(main, detail).Single();

			Assert.Equal(SampleShapes, Shapes(diagram));
			Assert.Equal(new[] { "d005", "d010", "d020", "d030", "d040", "d060" }, diagram.NestedChildShapes.Select(s => s.Id.ToString().Substring(32)).OrderBy(s => s));
			Assert.Equal("NameSpace(System.Collections.ObjectModel) Property(Title) Command(Save) Event(Saved)", Compartments(main));
			Assert.Equal("ViewModelBase", Shown(ViewModelShape.FindViewModelShapeDecorator("BaseClass"), ShapeOf(main)));

			Change(store, () => main.ViewModelProperty.Add(new ViewModelProperty(store) { Name = "Subtitle" }));
			Change(store, () => main.ViewModelCommand.Single().Name = "SaveAll");
			Change(store, () => main.ViewModelEvent.Single().Delete());
			Change(store, () => main.BaseClass = "ObservableObject");
			Change(store, () => aggregate.Multiplicity = Multiplicty.One);
			Change(store, () => aggregate.PropertyName = "Detail");
			Assert.Equal("NameSpace(System.Collections.ObjectModel) Property(Title,Subtitle) Command(SaveAll) Event()", Compartments(main));
			Assert.Equal("ObservableObject", Shown(ViewModelShape.FindViewModelShapeDecorator("BaseClass"), ShapeOf(main)));
			Assert.Equal("One", Shown(ViewModelConnector.FindViewModelConnectorDecorator("Multiplicity"), ShapeOf(aggregate)));
			Assert.Equal("Detail", Shown(ViewModelConnector.FindViewModelConnectorDecorator("PropertyName"), ShapeOf(aggregate)));

			Change(store, () => detail.Delete());
			Assert.Equal(new[] { "FrameworkShape Locator", "LocateConnector Locate Locator>MainViewModel", "ViewModelShape MainViewModel" }, Shapes(diagram));

			string modelPath = SerializationTests.TempFile(string.Empty);
			SerializationResult saved = new SerializationResult();
			ViewModelDiagramSerializationHelper.Instance.SaveModelAndDiagram(saved, model, modelPath, diagram, modelPath + ".diagram", null, false);
			Assert.False(saved.Failed);
			ViewModelDiagramDiagram reloaded = Load(modelPath, modelPath + ".diagram", out Model reloadedModel);
			Assert.Equal(Shapes(diagram), Shapes(reloaded));
			Assert.Equal(diagram.NestedChildShapes.Select(s => s.Id).OrderBy(id => id), reloaded.NestedChildShapes.Select(s => s.Id).OrderBy(id => id));
			Assert.Equal(Compartments(main), Compartments(reloadedModel.ViewModels.Single()));

			ViewModelDiagramDiagram fresh = Load(SerializationTests.Sample, Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".diagram"), out Model _);
			Assert.Equal(SampleShapes, Shapes(fresh));
		}

		[Fact]
		public void RulesFollowAddsDeletesChangesAndRolePlayerChanges()
		{
			ViewModelDiagramDiagram diagram = Load(SerializationTests.Sample, SerializationTests.Sample + ".diagram", out Model model);
			Store store = model.Store;
			ViewModel main = model.ViewModels.Single(v => v.Name == "MainViewModel");
			ViewModel detail = model.ViewModels.Single(v => v.Name == "DetailViewModel");
			Aggregate aggregate = Aggregate.GetLinks(main, detail).Single();

			Change(store, () =>
			{
				detail.ViewModelNamespace.Add(new ViewModelNamespace(store) { Name = "System" });
				detail.ViewModelCommand.Add(new ViewModelCommand(store) { Name = "Load" });
				detail.ViewModelEvent.Add(new ViewModelEvent(store) { Name = "Loaded" });
			});
			Assert.Equal("NameSpace(System) Property(Id) Command(Load) Event(Loaded)", Compartments(detail));
			Change(store, () =>
			{
				detail.ViewModelNamespace.Single().Name = "System.Linq";
				detail.ViewModelProperty.Single().Name = "Key";
				detail.ViewModelEvent.Single().Name = "Reloaded";
			});
			Assert.Equal("NameSpace(System.Linq) Property(Key) Command(Load) Event(Reloaded)", Compartments(detail));

			ViewModelHasViewModelProperty title = ViewModelHasViewModelProperty.GetLinksToViewModelProperty(main).Single();
			ViewModelHasViewModelProperty key = ViewModelHasViewModelProperty.GetLinksToViewModelProperty(detail).Single();
			Change(store, () => title.ViewModel = detail);
			Change(store, () => key.ViewModelProperty = new ViewModelProperty(store) { Name = "Code" });
			Assert.Equal("NameSpace(System.Linq) Property(Code,Title) Command(Load) Event(Reloaded)", Compartments(detail));
			Change(store, () => detail.ViewModelProperty.Move(1, 0));
			Assert.Equal("NameSpace(System.Linq) Property(Title,Code) Command(Load) Event(Reloaded)", Compartments(detail));

			Change(store, () =>
			{
				detail.ViewModelNamespace.Single().Delete();
				detail.ViewModelProperty.Clear();
				detail.ViewModelCommand.Single().Delete();
			});
			Assert.Equal("NameSpace() Property() Command() Event(Reloaded)", Compartments(detail));

			Change(store, () => aggregate.TargetViewModel = main);
			Assert.Equal("ViewModelConnector Aggregate MainViewModel>MainViewModel", Describe(ShapeOf(aggregate)));
			ViewModel outside = null;
			Change(store, () => aggregate.TargetViewModel = outside = new ViewModel(store) { Name = "Outside" });
			Assert.Null(ShapeOf(aggregate));
			Change(store, () => model.ViewModels.Add(outside));
			Assert.Equal("ViewModelConnector Aggregate MainViewModel>Outside", Describe(ShapeOf(aggregate)));
		}
	}
}
