using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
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

		[Fact]
		public void CustomToolGivesAClassPerViewModelThatCompilesAndErrorsForABadModel()
		{
			string code = Generate(SerializationTests.Sample, out List<string> errors);
			Assert.Empty(errors);
			foreach (string expected in new[] { "using System.Collections.ObjectModel;", "class MainViewModel : ViewModelBase", "public string Title", "RaisePropertyChanged(\"Title\")",
				"public RelayCommand SaveCommand", "public event EventHandler Saved;", "class DetailViewModel : ViewModelBase", "public int Id" })
			{
				Assert.Contains(expected, code);
			}

			// It compiles against MVVM Light's ViewModelBase and RelayCommand (here their shapes only).
			const string mvvmLight = "namespace GalaSoft.MvvmLight { public class ViewModelBase { protected void RaisePropertyChanged(string propertyName) { } } }"
				+ " namespace GalaSoft.MvvmLight.Command { public class RelayCommand { } public class RelayCommand<T> { } }";
			CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateInMemory = true }, code, mvvmLight);
			Assert.DoesNotContain(compiled.Errors.Cast<CompilerError>(), e => !e.IsWarning);

			string bad = SerializationTests.TempFile("<model");
			Assert.Equal("", Generate(bad, out errors));
			Assert.NotEmpty(errors);
		}
	}
}
