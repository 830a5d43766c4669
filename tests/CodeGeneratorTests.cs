using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.CSharp;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Xunit;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram.Tests
{
	/// <summary>J9: the code generator custom tool, run as Visual Studio runs a custom tool on a .vmcd.</summary>
	public class CodeGeneratorTests
	{
		/// <summary>What the custom tool reports through IVsGeneratorProgress.</summary>
		private sealed class GeneratorProgress : IVsGeneratorProgress
		{
			public readonly List<string> Errors = new List<string>();

			public int GeneratorError(int fWarning, uint dwLevel, string bstrError, uint dwLine, uint dwColumn)
			{
				Errors.Add(bstrError);
				return VSConstants.S_OK;
			}

			public int Progress(uint nComplete, uint nTotal)
			{
				return VSConstants.S_OK;
			}
		}

		/// <summary>The package's custom tool run on the file: the code it gives (UTF-8) and the errors it reports.</summary>
		private static string Generate(string fileName, out List<string> errors)
		{
			Type toolType = Assembly.Load("Elvelio.MvvmLight.Tools.ViewModelDiagram.DslPackage").GetTypes().Single(t => typeof(IVsSingleFileGenerator).IsAssignableFrom(t));
			IVsSingleFileGenerator tool = (IVsSingleFileGenerator)Activator.CreateInstance(toolType);
			GeneratorProgress progress = new GeneratorProgress();
			IntPtr[] output = new IntPtr[1];
			uint size;
			ErrorHandler.ThrowOnFailure(tool.Generate(fileName, File.ReadAllText(fileName), "", output, out size, progress));
			byte[] bytes = new byte[size];
			Marshal.Copy(output[0], bytes, 0, (int)size);
			Marshal.FreeCoTaskMem(output[0]);
			errors = progress.Errors;
			return Encoding.UTF8.GetString(bytes);
		}

		/// <summary>The code compiled against MVVM Light's shapes, with the execute method that the user writes in the other part of the class.</summary>
		private static void AssertCompiles(string code)
		{
			const string mvvmLight = "namespace GalaSoft.MvvmLight { public class ViewModelBase { protected void RaisePropertyChanged(string propertyName) { } public virtual void Cleanup() { } } }"
				+ " namespace GalaSoft.MvvmLight.Command { public class RelayCommand { public RelayCommand(System.Action execute) { } } public class RelayCommand<T> { public RelayCommand(System.Action<T> execute) { } } }"
				+ " namespace GalaSoft.MvvmLight.Ioc { public class SimpleIoc { public static readonly SimpleIoc Default = new SimpleIoc(); public void Register<T>() { } public T GetInstance<T>() { return default(T); } } }"
				+ " public partial class MainViewModel { private void Save() { } }";
			CompilerParameters parameters = new CompilerParameters(new[] { "System.dll" }) { GenerateInMemory = true };
			CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, code, mvvmLight);
			Assert.DoesNotContain(compiled.Errors.Cast<CompilerError>(), e => !e.IsWarning);
		}

		[Fact]
		public void CustomToolGivesAClassPerViewModelThatCompilesAndErrorsForABadModel()
		{
			string code = Generate(SerializationTests.Sample, out List<string> errors);
			Assert.Empty(errors);
			foreach (string expected in new[] { "using System.Collections.ObjectModel;", "/// The window's view model.\n/// </summary>\npublic partial class MainViewModel : ViewModelBase",
				"private string _title = \"Untitled\";", "/// The window's title.\n\t/// </summary>\n\t[System.ComponentModel.Browsable(false)]\n\tpublic string Title", "RaisePropertyChanged(\"Title\")",
				"public ObservableCollection<DetailViewModel> Details", "/// Saves the details.\n\t/// </summary>\n\tpublic RelayCommand SaveCommand",
				"public event System.ComponentModel.AsyncCompletedEventHandler Saved;", "protected virtual void OnSaved(System.ComponentModel.AsyncCompletedEventArgs e)",
				"public MainViewModel()\n\t{\n\t\tDetails = new ObservableCollection<DetailViewModel>();\n\t\tTitle = \"Untitled\";\n\t\tSaveCommand = new RelayCommand(Save);\n\t\tSaved += delegate { };\n\t}",
				"public override void Cleanup()\n\t{\n\t\tif (Details != null) foreach (DetailViewModel item in Details) item.Cleanup();\n\t\tSaveCommand = null;\n\t\tSaved = null;\n\t\tbase.Cleanup();\n\t}",
				"public partial class DetailViewModel : ViewModelBase\n{\n\tprivate int _id;", "static Locator()\n\t{\n\t\tSimpleIoc.Default.Register<MainViewModel>();\n\t}",
				"public MainViewModel MainViewModel\n\t{\n\t\tget { return SimpleIoc.Default.GetInstance<MainViewModel>(); }" })
			{
				Assert.Contains(expected, code.Replace("\r", ""));
			}
			Assert.Single(Regex.Matches(code, "public override void Cleanup"));
			AssertCompiles(code);

			// A single held view model comes from the container, and a property with many values is a collection.
			string other = SerializationTests.TempFile(File.ReadAllText(SerializationTests.Sample)
				.Replace("multiplicity=\"ZeroMany\"", "multiplicity=\"One\"").Replace("type=\"int\"", "type=\"int\" multiplicity=\"ZeroMany\""));
			code = Generate(other, out errors);
			Assert.Contains("public DetailViewModel Details", code);
			Assert.Contains("Details = SimpleIoc.Default.GetInstance<DetailViewModel>();", code);
			Assert.Contains("if (Details != null) Details.Cleanup();", code);
			Assert.Contains("public ObservableCollection<int> Id", code);
			AssertCompiles(code);

			string bad = SerializationTests.TempFile("<model");
			Assert.Equal("", Generate(bad, out errors));
			Assert.NotEmpty(errors);
		}
	}
}
