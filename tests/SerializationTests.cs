/*
 * These tests load and save .vmcd files through the generated serialization code. Load reads a
 * file into a fresh store with ViewModelDiagramSerializationHelper. Dump turns a store's model
 * into sorted text, so two stores can be compared without regard to element order. The tests check
 * the hand-written sample read by two routes, broken inputs that give messages rather than
 * exceptions, and a save that loads back the same.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Xunit;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram.Tests
{
	/// <summary>J3 and J4: loading and saving .vmcd files.</summary>
	public class SerializationTests
	{
		/// <summary>
		/// The sample sits in a Data folder under the test output, and other test classes read or
		/// copy it from here.
		/// </summary>
		internal static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Sample.vmcd");

		internal static string TempFile(string text, string extension = ".vmcd")
		{
			// A GUID file name keeps each temporary file apart from the others.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
			File.WriteAllText(path, text);
			return path;
		}

		/// <summary>Every element (by id) and link (by role players) of the model with its properties, in a stable order.</summary>
		internal static string Dump(Store store)
		{
			// Only elements of this domain model are kept, which leaves diagram elements out. A
			// link is named by its role players' ids rather than its own id. Each property is
			// shown as Name=value, and sorting the lines makes the text independent of creation
			// order.
			return string.Join("\n", store.ElementDirectory.AllElements.Where(e => e.GetDomainClass().DomainModel.Id == ViewModelDiagramDomainModel.DomainModelId)
				.Select(e => e.GetType().Name + " " + (e is ElementLink ? string.Join(",", ((ElementLink)e).LinkedElements.Select(p => p.Id)) : e.Id.ToString())
					+ " " + string.Join(",", e.GetDomainClass().AllDomainProperties.Select(p => p.Name + "=" + p.GetValue(e))))
				.OrderBy(s => s));
		}

		private static Model Load(string path, out SerializationResult result, out Store store)
		{
			store = DomainModelTests.NewStore();
			result = new SerializationResult();
			return ViewModelDiagramSerializationHelper.Instance.LoadModel(result, store, path, null, null, null);
		}

		[Fact]
		public void HandWrittenModelLoadsThroughHelperAndThroughExportedSerializer()
		{
			Model model = Load(Sample, out SerializationResult result, out Store store);

			Assert.False(result.Failed);
			Assert.Empty(result);
			ViewModel main = model.ViewModels.Single(v => v.Name == "MainViewModel");
			ViewModel detail = model.ViewModels.Single(v => v.Name == "DetailViewModel");
			Assert.Equal("System.Collections.ObjectModel", main.ViewModelNamespace.Single().Name);
			Assert.Equal("string", main.ViewModelProperty.Single().Type);
			Assert.Equal("Save", main.ViewModelCommand.Single().Name);
			Assert.Equal("Saved", main.ViewModelEvent.Single().Name);
			Assert.Equal("Details", Aggregate.GetLinks(main, detail).Single().PropertyName);
			Assert.Same(main, detail.InheritSourceViewModel);
			Assert.Same(main, model.Frameworks.ViewModel);

			using (CompositionContainer container = new CompositionContainer(new AssemblyCatalog(typeof(ViewModelDiagramDomainModel).Assembly)))
			{
				IDomainModelSerializer serializer = container.GetExportedValue<IDomainModelSerializer>();
				Store other = DomainModelTests.NewStore();
				SerializationResult otherResult = new SerializationResult();
				// The second argument marks the transaction as a serializing one for the
				// serializer's load.
				using (Transaction t = other.TransactionManager.BeginTransaction("Load", true))
				{
					Assert.IsType<Model>(serializer.LoadModel(otherResult, other.DefaultPartition, Sample, null));
					t.Commit();
				}
				Assert.False(otherResult.Failed);
				// Equal dumps mean both routes produce the same elements, links and property
				// values.
				Assert.Equal(Dump(store), Dump(other));
			}
		}

		/// <summary>
		/// The first four cases break the version, an element id, a reference or the closing tag,
		/// and loading fails. The last two give a bad enumeration value or an unknown element;
		/// these leave messages, but the model still loads.
		/// </summary>
		[Theory]
		[InlineData("dslVersion=\"1.1.3.0\"", "dslVersion=\"9.9.9.9\"", true)]
		[InlineData("<viewModel Id=\"00000000-0000-0000-0000-000000000020\"", "<viewModel Id=\"not-a-guid\"", true)]
		[InlineData("/00000000-0000-0000-0000-000000000001/MainViewModel", "/00000000-0000-0000-0000-000000000001/Nobody", true)]
		[InlineData("</model>", "", true)]
		[InlineData("multiplicity=\"ZeroMany\"", "multiplicity=\"Lots\"", false)]
		[InlineData("<frameworks>", "<unexpected /><frameworks>", false)]
		public void BadInputGivesMessagesNotExceptions(string original, string replacement, bool fails)
		{
			string path = TempFile(File.ReadAllText(Sample).Replace(original, replacement));

			Model model = Load(path, out SerializationResult result, out Store store);

			Assert.NotEmpty(result);
			Assert.Equal(fails, result.Failed);
			// A failing load returns null and leaves no Model in the store, while a load with only
			// messages keeps exactly one.
			Assert.Equal(fails, model == null);
			Assert.Equal(fails ? 0 : 1, store.ElementDirectory.FindElements<Model>().Count);
		}

		[Fact]
		public void SavedModelLoadsBackTheSame()
		{
			Model model = Load(Sample, out SerializationResult loaded, out Store store);
			string path = TempFile(string.Empty);

			SerializationResult saved = new SerializationResult();
			ViewModelDiagramSerializationHelper.Instance.SaveModel(saved, model, path, null, false);

			Assert.False(saved.Failed);
			Assert.Contains("dslVersion=\"1.1.4.0\"", File.ReadAllText(path));
			// Saving to a file and serializing to a string give the same text.
			Assert.Equal(File.ReadAllText(path), ViewModelDiagramSerializationHelper.Instance.GetSerializedModelString(model, null));
			Load(path, out SerializationResult reloaded, out Store other);
			Assert.False(reloaded.Failed);
			Assert.Equal(Dump(store), Dump(other));
		}
	}
}
