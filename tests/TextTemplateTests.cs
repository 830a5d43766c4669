/*
 * These tests run a T4 template over a .vmcd file with Mono.TextTemplating standing in for Visual
 * Studio's host. Transform writes the template, and the model file when there is one, into a fresh
 * folder and registers the directive processor that the package declares. It returns the output
 * together with the engine's errors. The tests check the listing of view models and their
 * properties, the errors for a missing or bad model, and validation errors that match a
 * ValidationController run on the same model.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Mono.TextTemplating;
using Xunit;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram.Tests
{
	/// <summary>J7 and J8: text templates over a .vmcd through the directive processor, and validation.</summary>
	public class TextTemplateTests
	{
		/// <summary>Visual Studio's template host, played by the served T4 engine: it finds an assembly named without a path beside the program.</summary>
		private sealed class TemplateHost : TemplateGenerator
		{
			/// <summary>
			/// An assembly named without a path is looked for as a .dll beside the test program.
			/// Any other reference is left to the base resolver.
			/// </summary>
			protected override string ResolveAssemblyReference(string assemblyReference)
			{
				string beside = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyReference + ".dll");
				return File.Exists(beside) ? beside : base.ResolveAssemblyReference(assemblyReference);
			}
		}

		/// <summary>
		/// The directive names Sample.vmcd without a folder, so it is read from the template's
		/// folder. VALIDATION is a placeholder that Transform replaces.
		/// </summary>
		private const string ListTemplate = "<#@ template inherits=\"Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation\" #>\n"
			+ "<#@ ViewModelDiagram processor=\"ViewModelDiagramDirectiveProcessor\" requires=\"fileName='Sample.vmcd'VALIDATION\" #>\n"
			+ "<#@ import namespace=\"System.Linq\" #>\n"
			+ "<# foreach (ViewModel viewModel in this.Model.ViewModels) { #>\n"
			+ "<#= viewModel.Name #>:<#= string.Concat(viewModel.ViewModelProperty.Select(p => \" \" + p.Type + \" \" + p.Name)) #>\n"
			+ "<# } #>";

		/// <summary>Transforms the list template beside a Sample.vmcd holding the model text (none if null).</summary>
		private static string Transform(string model, string validation, out CompilerErrorCollection errors)
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			if (model != null)
			{
				File.WriteAllText(Path.Combine(folder, "Sample.vmcd"), model);
			}
			string template = Path.Combine(folder, "List.tt");
			// With validation "Open|Load" the requires text becomes
			// "fileName='Sample.vmcd';validation='Open|Load'". With null the placeholder is simply
			// removed.
			File.WriteAllText(template, ListTemplate.Replace("VALIDATION", validation == null ? "" : ";validation='" + validation + "'"));
			// The directive processor that the package registers, under its name.
			TemplateHost host = new TemplateHost();
			// Single requires exactly one ProvideDirectiveProcessorAttribute across the package's
			// types. The processor is added under the name in that attribute, which the template's
			// processor value must match.
			ProvideDirectiveProcessorAttribute registered = Assembly.Load("Elvelio.MvvmLight.Tools.ViewModelDiagram.DslPackage").GetTypes()
				.SelectMany(t => t.GetCustomAttributes<ProvideDirectiveProcessorAttribute>(false)).Single();
			host.AddDirectiveProcessor(registered.ProcessorName, registered.ProcessorType.FullName, registered.ProcessorType.Assembly.Location);
			// Result blocks until the transform finishes, and Item2 is the generated text.
			string output = host.ProcessTemplateAsync(template, File.ReadAllText(template), Path.ChangeExtension(template, ".txt"), CancellationToken.None).Result.Item2;
			errors = host.Errors;
			return output;
		}

		[Fact]
		public void TemplateListsTheViewModelsOfTheModelBesideItAndBadModelsGiveErrors()
		{
			string output = Transform(File.ReadAllText(SerializationTests.Sample), null, out CompilerErrorCollection errors);
			Assert.Empty(errors);
			// The sample gives MainViewModel a string Title and DetailViewModel an int Id.
			// Carriage returns are removed so the comparison does not depend on line endings.
			Assert.Equal("MainViewModel: string Title\nDetailViewModel: int Id\n", output.Replace("\r", ""));

			// With null, no Sample.vmcd is written, so the directive has no file to load.
			Transform(null, null, out errors);
			Assert.True(errors.HasErrors);
			Transform("not a model", null, out errors);
			Assert.True(errors.HasErrors);
		}

		[Fact]
		public void ValidationInTheTemplateReportsAModelWithoutFramework()
		{
			// The expected text is built from the same resource string and arguments that the
			// validation message uses.
			string missing = string.Format(ViewModelDiagramDomainModel.SingletonResourceManager.GetString("MinimumMultiplicityMissingLink"), "Model", "", "Frameworks");
			// Singleline lets .* span lines, so the whole frameworks element is removed.
			string without = Regex.Replace(File.ReadAllText(SerializationTests.Sample), "<frameworks>.*</frameworks>", "", RegexOptions.Singleline);

			Transform(without, "Open|Load|Save|Menu", out CompilerErrorCollection errors);
			// The missing framework is reported as an error, not a warning.
			Assert.Contains(errors.Cast<CompilerError>(), e => e.ErrorText == missing && !e.IsWarning);
			Transform(File.ReadAllText(SerializationTests.Sample), "Open|Load|Save|Menu", out CompilerErrorCollection withFramework);
			Assert.DoesNotContain(withFramework.Cast<CompilerError>(), e => e.ErrorText == missing);

			Store store = DomainModelTests.NewStore();
			ViewModelDiagramSerializationHelper.Instance.LoadModel(new SerializationResult(), store, SerializationTests.TempFile(without), null, null, null);
			ValidationController controller = new ValidationController();
			controller.Validate(store, ValidationCategories.Open | ValidationCategories.Load | ValidationCategories.Save | ValidationCategories.Menu);
			// Validating with the same four categories directly gives exactly the messages the
			// template turned into errors.
			Assert.Equal(controller.ValidationMessages.Select(m => m.Description).OrderBy(d => d), errors.Cast<CompilerError>().Select(e => e.ErrorText).OrderBy(d => d));
		}
	}
}
