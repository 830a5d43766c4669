// The start of the ViewModelDiagram package. Visual Studio isn't here, so this program does its part and no more:
// it creates the package (the type that carries [PackageRegistration] in the DslPackage assembly), sites it
// (IVsPackage.SetSite, which runs the package's Initialize) and opens the file named on its command line through
// the editor factory that the package registered for the file's extension ([ProvideEditorExtension]): the
// document data loads the model and its diagram, the view takes the diagram. It prints what they hold and, with
// --save, saves the document through its document data. With --generate it runs the package's custom tool on the
// .vmcd instead, and on a .tt file the text template custom tool, as Visual Studio runs a custom tool
// (IVsSingleFileGenerator): it prints the errors that the tool reports and the code that it gives.
//
//   Host.exe [--save] file.vmcd
//   Host.exe --generate file.vmcd
//   Host.exe file.tt
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elvelio.MvvmLight.Tools.ViewModelDiagram;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using IOleServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

[assembly: InternalsVisibleTo("ViewModelDiagram.Tests")]

namespace ViewModelDiagram.Host
{
	internal static class Program
	{
		private const string PackageAssembly = "Elvelio.MvvmLight.Tools.ViewModelDiagram.DslPackage";

		private static int Main(string[] args)
		{
			bool save = args.Contains("--save");
			bool generate = args.Contains("--generate");
			string[] files = args.Where(a => !a.StartsWith("--", StringComparison.Ordinal)).ToArray();
			if (files.Length != 1)
			{
				Console.Error.WriteLine("usage: Host.exe [--save] file.vmcd | --generate file.vmcd | file.tt");
				return 2;
			}
			string fileName = Path.GetFullPath(files[0]);

			// Load the package as Visual Studio does: the registered type, created and sited.
			Type packageType = Assembly.Load(PackageAssembly).GetTypes()
				.Single(t => !t.IsAbstract && t.IsDefined(typeof(PackageRegistrationAttribute), true));
			IVsPackage package = (IVsPackage)Activator.CreateInstance(packageType);
			HostServices host = new HostServices();
			ErrorHandler.ThrowOnFailure(package.SetSite(host));
			Console.WriteLine("Package {0} sited; editor factories registered: {1}", packageType.FullName, host.Editors.Count);

			// A custom tool: the package's code generator (the type in its assembly that implements IVsSingleFileGenerator)
			// with --generate, the text template custom tool for a .tt file.
			if (generate || string.Equals(Path.GetExtension(fileName), ".tt", StringComparison.OrdinalIgnoreCase))
			{
				IVsSingleFileGenerator tool = generate
					? (IVsSingleFileGenerator)Activator.CreateInstance(packageType.Assembly.GetTypes().Single(t => typeof(IVsSingleFileGenerator).IsAssignableFrom(t)))
					: new TemplatedCodeGenerator();
				int result = RunCustomTool(tool, fileName);
				package.Close();
				return result;
			}

			// The editor registered for the file's extension.
			ProvideEditorExtensionAttribute extension = packageType.GetCustomAttributes<ProvideEditorExtensionAttribute>(true)
				.Where(a => string.Equals(a.Extension, Path.GetExtension(fileName), StringComparison.OrdinalIgnoreCase))
				.OrderByDescending(a => a.Priority)
				.FirstOrDefault();
			IVsEditorFactory factory;
			if (extension == null || !host.Editors.TryGetValue(extension.FactoryType.GUID, out factory))
			{
				Console.Error.WriteLine("No editor is registered for {0}", Path.GetExtension(fileName));
				return 2;
			}

			// Open the file in that editor: document data and view, then load.
			IntPtr viewPointer, docDataPointer;
			string caption;
			Guid commandUI;
			int flags;
			ErrorHandler.ThrowOnFailure(factory.CreateEditorInstance((uint)__VSCREATEEDITORFLAGS.CEF_OPENFILE, fileName, null, null, VSConstants.VSITEMID_NIL, IntPtr.Zero,
				out viewPointer, out docDataPointer, out caption, out commandUI, out flags));
			object docView = TakeObject(viewPointer);
			object docData = TakeObject(docDataPointer);
			IVsPersistDocData persistDocData = (IVsPersistDocData)docData;
			ModelingDocData modelingDocData = (ModelingDocData)docData;
			try
			{
				ErrorHandler.ThrowOnFailure(persistDocData.LoadDocData(fileName));
			}
			catch (Exception exception)
			{
				Console.WriteLine("Cannot open {0}: {1}", fileName, exception.Message);
				PrintErrorList(modelingDocData);
				return 1;
			}
			PrintErrorList(modelingDocData);
			PrintModel(modelingDocData.RootElement as Model);
			PrintDiagram(((SingleDiagramDocView)docView).Diagram);

			if (save)
			{
				string savedName;
				int canceled;
				ErrorHandler.ThrowOnFailure(persistDocData.SaveDocData(VSSAVEFLAGS.VSSAVE_Save, out savedName, out canceled));
				PrintErrorList(modelingDocData);
				Console.WriteLine("Saved {0}", savedName);
			}

			persistDocData.Close();
			package.Close();
			return 0;
		}

		/// <summary>Runs the custom tool on the file; prints what it reports and the code that it gives.</summary>
		private static int RunCustomTool(IVsSingleFileGenerator tool, string fileName)
		{
			GeneratorProgress progress = new GeneratorProgress();
			IntPtr[] output = new IntPtr[1];
			uint size;
			ErrorHandler.ThrowOnFailure(tool.Generate(fileName, File.ReadAllText(fileName), string.Empty, output, out size, progress));
			byte[] code = new byte[size];
			Marshal.Copy(output[0], code, 0, code.Length);
			Marshal.FreeCoTaskMem(output[0]);
			string extension;
			ErrorHandler.ThrowOnFailure(tool.DefaultExtension(out extension));
			string text = new StreamReader(new MemoryStream(code), Encoding.UTF8, true).ReadToEnd();
			if (text.Length > 0)
			{
				Console.WriteLine("{0}:", Path.GetFileName(Path.ChangeExtension(fileName, extension)));
				Console.Write(text);
			}
			return progress.Errors > 0 ? 1 : 0;
		}

		private static object TakeObject(IntPtr unknown)
		{
			try
			{
				return Marshal.GetObjectForIUnknown(unknown);
			}
			finally
			{
				Marshal.Release(unknown);
			}
		}

		private static void PrintErrorList(ModelingDocData docData)
		{
			foreach (ErrorListItem item in docData.ErrorListItems)
			{
				Console.WriteLine("  {0}", item);
			}
		}

		private static void PrintModel(Model model)
		{
			Console.WriteLine("Model");
			foreach (ViewModel viewModel in model.ViewModels)
			{
				Console.WriteLine("  ViewModel {0}{1}", viewModel.Name, string.IsNullOrEmpty(viewModel.BaseClass) ? string.Empty : " : " + viewModel.BaseClass);
				foreach (ViewModelNamespace item in viewModel.ViewModelNamespace)
				{
					Console.WriteLine("    using {0}", item.Name);
				}
				foreach (ViewModelProperty item in viewModel.ViewModelProperty)
				{
					Console.WriteLine("    property {0} {1}", item.Type, item.Name);
				}
				foreach (ViewModelCommand item in viewModel.ViewModelCommand)
				{
					Console.WriteLine("    command {0}({1})", item.Name, item.ParameterType);
				}
				foreach (ViewModelEvent item in viewModel.ViewModelEvent)
				{
					Console.WriteLine("    event {0} {1}", item.HandlerType, item.Name);
				}
			}
			if (model.Frameworks != null)
			{
				Console.WriteLine("  Framework {0} ({1})", model.Frameworks.Name, model.Frameworks.FrameworkName);
			}
			Store store = model.Store;
			foreach (Aggregate link in store.ElementDirectory.FindElements<Aggregate>())
			{
				Console.WriteLine("  Aggregate {0} -> {1} ({2} {3})", link.SourceViewModel.Name, link.TargetViewModel.Name, link.Multiplicity, link.PropertyName);
			}
			foreach (Locate link in store.ElementDirectory.FindElements<Locate>())
			{
				Console.WriteLine("  Locate {0} -> {1}", link.Framework.Name, link.ViewModel.Name);
			}
			foreach (Inherit link in store.ElementDirectory.FindElements<Inherit>())
			{
				Console.WriteLine("  Inherit {0} -> {1}", link.InheritSourceViewModel.Name, link.InheritTargetViewModel.Name);
			}
		}

		private static void PrintDiagram(Diagram diagram)
		{
			if (diagram == null)
			{
				Console.WriteLine("No diagram");
				return;
			}
			Console.WriteLine("Diagram {0}", diagram.GetType().Name);
			foreach (ShapeElement shape in diagram.NestedChildShapes)
			{
				BinaryLinkShape connector = shape as BinaryLinkShape;
				if (connector != null)
				{
					Console.WriteLine("  {0} {1} -> {2}", connector.GetType().Name, Describe(connector.FromShape), Describe(connector.ToShape));
				}
				else
				{
					Console.WriteLine("  {0} {1}", shape.GetType().Name, Describe(shape));
				}
			}
		}

		private static string Describe(ShapeElement shape)
		{
			if (shape == null || shape.ModelElement == null)
			{
				return "(none)";
			}
			return SerializationUtilities.GetElementName(shape.ModelElement);
		}

		/// <summary>What a custom tool reports (IVsGeneratorProgress), printed a line each.</summary>
		private sealed class GeneratorProgress : IVsGeneratorProgress
		{
			public int Errors;

			public int GeneratorError(int fWarning, uint dwLevel, string bstrError, uint dwLine, uint dwColumn)
			{
				Errors += fWarning == 0 ? 1 : 0;
				Console.WriteLine("  {0} ({1},{2}): {3}", fWarning == 0 ? "error" : "warning", dwLine + 1, dwColumn + 1, bstrError.Split('\n')[0]);
				return VSConstants.S_OK;
			}

			public int Progress(uint nComplete, uint nTotal)
			{
				return VSConstants.S_OK;
			}
		}

		/// <summary>
		/// The host's services, as the package asks for them through the OLE service provider: here only the
		/// registration of editor factories (SVsRegisterEditors).
		/// </summary>
		internal sealed class HostServices : IOleServiceProvider, IVsRegisterEditors
		{
			public readonly Dictionary<Guid, IVsEditorFactory> Editors = new Dictionary<Guid, IVsEditorFactory>();
			private readonly List<Guid> cookies = new List<Guid>();

			public int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
			{
				ppvObject = IntPtr.Zero;
				if (guidService != typeof(SVsRegisterEditors).GUID)
				{
					return VSConstants.E_NOINTERFACE;
				}
				ppvObject = Marshal.GetIUnknownForObject(this);
				return VSConstants.S_OK;
			}

			public int RegisterEditor(ref Guid rguidEditor, IVsEditorFactory pVEF, out uint pdwCookie)
			{
				Editors[rguidEditor] = pVEF;
				cookies.Add(rguidEditor);
				pdwCookie = (uint)cookies.Count;
				return VSConstants.S_OK;
			}

			public int UnregisterEditor(uint dwCookie)
			{
				Editors.Remove(cookies[(int)dwCookie - 1]);
				return VSConstants.S_OK;
			}
		}
	}
}
