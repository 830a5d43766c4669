/*
 * These tests check the ViewModelDiagram domain model on its own, with no shell. Each test gets a
 * fresh store from NewStore and makes its changes inside transactions. It then checks what the
 * generated properties report for element links, what the link builders accept or refuse, and that
 * deletion and rollback spread through the model. The other test classes call NewStore to get
 * their stores too.
 */
using System;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Xunit;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram.Tests
{
	/// <summary>J2: the language's domain model through its public calls.</summary>
	public class DomainModelTests
	{
		/// <summary>
		/// Each call returns a new store, so no test shares elements with another. Loading the
		/// domain model type registers its classes and relationships, and the element constructors
		/// used below need them.
		/// </summary>
		internal static Store NewStore()
		{
			Store store = new Store();
			store.LoadDomainModels(typeof(ViewModelDiagramDomainModel));
			return store;
		}

		[Fact]
		public void ModelWithViewModelsMembersAndLinksIsBuiltChangedAndTrimmed()
		{
			Store store = NewStore();
			using (Transaction t = store.TransactionManager.BeginTransaction("Build"))
			{
				Model model = new Model(store);
				ViewModel main = new ViewModel(store) { Name = "MainViewModel" };
				ViewModel detail = new ViewModel(store) { Name = "DetailViewModel" };
				model.ViewModels.Add(main);
				model.ViewModels.Add(detail);
				main.ViewModelNamespace.Add(new ViewModelNamespace(store) { Name = "System.Linq" });
				main.ViewModelProperty.Add(new ViewModelProperty(store) { Name = "Title", Type = "string" });
				main.ViewModelCommand.Add(new ViewModelCommand(store) { Name = "Save" });
				main.ViewModelEvent.Add(new ViewModelEvent(store) { Name = "Saved" });
				model.Frameworks = new Framework(store);

				// Connect returns the link it made, and the cast shows that the link between two
				// view models is an Aggregate.
				Aggregate aggregate = (Aggregate)AggregateBuilder.Connect(main, detail);
				InheritBuilder.Connect(detail, main);
				LocateBuilder.Connect(model.Frameworks, main);
				main.BaseClass = "ViewModelBase";
				aggregate.Multiplicity = Multiplicty.ZeroMany;
				aggregate.PropertyName = "Details";
				t.Commit();

				// The collection keeps the order of the Add calls.
				Assert.Equal(new[] { "MainViewModel", "DetailViewModel" }, model.ViewModels.Select(v => v.Name));
				Assert.Same(detail, main.TargetViewModel.Single());
				Assert.Same(detail, main.InheritSourceViewModel);
				Assert.Same(main, model.Frameworks.ViewModel);
				Assert.Equal("Details", Aggregate.GetLinks(main, detail).Single().PropertyName);
				Assert.Equal("ViewModel", ViewModelDiagramHelpKeywordHelper.Instance.GetHelpKeyword(main));

				using (Transaction delete = store.TransactionManager.BeginTransaction("Delete"))
				{
					// One Delete spreads to main's embedded members, its Aggregate link, detail's
					// link back to it and the framework's Locate link, as the asserts below check
					// one by one.
					main.Delete();
					delete.Commit();
				}
				Assert.Equal(new[] { detail }, model.ViewModels);
				Assert.Empty(store.ElementDirectory.FindElements<ViewModelProperty>());
				Assert.Empty(store.ElementDirectory.FindElements<Aggregate>());
				Assert.Empty(detail.SourceViewModel);
				Assert.Null(model.Frameworks.ViewModel);

				// The framework is held in a local so that it can still be checked after its
				// owning model is deleted.
				Framework framework = model.Frameworks;
				using (Transaction deleteModel = store.TransactionManager.BeginTransaction("Delete model"))
				{
					// Deleting the model also deletes what it embeds: the framework and the one
					// remaining view model.
					model.Delete();
					deleteModel.Commit();
				}
				Assert.True(framework.IsDeleted);
				Assert.True(detail.IsDeleted);
			}
		}

		[Fact]
		public void BuildersRefuseWrongEndsAndSecondLinks()
		{
			Store store = NewStore();
			using (Transaction t = store.TransactionManager.BeginTransaction("Build"))
			{
				ViewModel a = new ViewModel(store), b = new ViewModel(store), c = new ViewModel(store);
				Framework framework = new Framework(store);

				// The Aggregate builder needs a view model at both ends, and the Locate builder
				// needs the framework as its source.
				Assert.False(AggregateBuilder.CanAcceptSourceAndTarget(framework, a));
				Assert.False(LocateBuilder.CanAcceptSourceAndTarget(a, framework));
				// Connect does not return null for ends it cannot accept; it throws
				// InvalidOperationException.
				Assert.Throws<InvalidOperationException>(() => LocateBuilder.Connect(a, b));

				LocateBuilder.Connect(framework, a);
				// After one Locate link, the framework refuses another, which fits
				// model.Frameworks.ViewModel being a single value.
				Assert.False(LocateBuilder.CanAcceptSourceAndTarget(framework, b));

				InheritBuilder.Connect(a, b);
				// b already has a as its inherit source, so both a different source c and a second
				// a-to-b link are refused.
				Assert.False(InheritBuilder.CanAcceptSourceAndTarget(c, b));
				Assert.False(InheritBuilder.CanAcceptSourceAndTarget(a, b));
				// b may still be a source itself, so a chain a to b to c is allowed. The
				// transaction is never committed and is undone when disposed.
				Assert.True(InheritBuilder.CanAcceptSourceAndTarget(b, c));
			}
		}

		[Fact]
		public void UncommittedTransactionRollsBackEveryChange()
		{
			Store store = NewStore();
			Model model;
			ViewModel kept;
			using (Transaction t = store.TransactionManager.BeginTransaction("Setup"))
			{
				model = new Model(store);
				kept = new ViewModel(store) { Name = "Kept" };
				model.ViewModels.Add(kept);
				t.Commit();
			}
			// This transaction is disposed without Commit, so every change inside it is rolled
			// back: the rename, the addition and the deletion.
			using (store.TransactionManager.BeginTransaction("Abandoned"))
			{
				kept.Name = "Renamed";
				model.ViewModels.Add(new ViewModel(store) { Name = "Added" });
				kept.Delete();
			}
			Assert.Equal("Kept", kept.Name);
			Assert.False(kept.IsDeleted);
			Assert.Same(kept, model.ViewModels.Single());
			// The view model added in the abandoned transaction is gone from the store, not just
			// from the model.
			Assert.Single(store.ElementDirectory.FindElements<ViewModel>());
		}
	}
}
