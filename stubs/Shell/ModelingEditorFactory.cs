// Stand-in for ModelingEditorFactory of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell), which no
// registry serves. The host opens a file through the real IVsEditorFactory interface: the factory makes the
// document data and its view, which the host then loads through IVsPersistDocData.
// Written from the calls of DslPackage.
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell.Interop;
using IOleServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>
	/// Editor factory of a DSL: creates its document data and document view.
	/// </summary>
	public abstract class ModelingEditorFactory : IVsEditorFactory
	{
		private readonly IServiceProvider serviceProvider;

		protected ModelingEditorFactory(IServiceProvider serviceProvider)
		{
			this.serviceProvider = serviceProvider;
		}

		protected IServiceProvider ServiceProvider
		{
			get { return serviceProvider; }
		}

		/// <summary>Creates the document data of a file.</summary>
		public abstract ModelingDocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId);

		/// <summary>Creates a view of the document data.</summary>
		protected abstract ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption);

		#region IVsEditorFactory
		/// <summary>A new document data for the file and a view of it (no host here opens a file twice, so none passes an open one).</summary>
		int IVsEditorFactory.CreateEditorInstance(uint grfCreateDoc, string pszMkDocument, string pszPhysicalView, IVsHierarchy pvHier, uint itemid, IntPtr punkDocDataExisting,
			out IntPtr ppunkDocView, out IntPtr ppunkDocData, out string pbstrEditorCaption, out Guid pguidCmdUI, out int pgrfCDW)
		{
			pguidCmdUI = GetType().GUID;
			pgrfCDW = 0;
			ModelingDocData docData = CreateDocData(pszMkDocument, pvHier, itemid);
			ModelingDocView docView = CreateDocView(docData, pszPhysicalView, out pbstrEditorCaption);
			ppunkDocView = Marshal.GetIUnknownForObject(docView);
			ppunkDocData = Marshal.GetIUnknownForObject(docData);
			return VSConstants.S_OK;
		}

		int IVsEditorFactory.SetSite(IOleServiceProvider psp)
		{
			return VSConstants.S_OK;
		}

		int IVsEditorFactory.Close()
		{
			return VSConstants.S_OK;
		}

		/// <summary>The factory has one view, the primary one.</summary>
		int IVsEditorFactory.MapLogicalView(ref Guid rguidLogicalView, out string pbstrPhysicalView)
		{
			// Every logical view maps to the primary one with S_OK, where the SDK's factory gives
			// E_NOTIMPL for a view it doesn't support.
			pbstrPhysicalView = null;
			return VSConstants.S_OK;
		}
		#endregion
	}
}
