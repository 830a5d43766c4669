// Stand-in for the document data of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell: DocData,
// ModelingDocData, ModelingDocStore, DocumentSavedEventArgs), which no registry serves. The host loads and saves
// a document through the real IVsPersistDocData interface, as Visual Studio does; the error list items stay on
// the document data, where the host reads them. Written from the calls of DslPackage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>
	/// A document open in the host: its file, its place in a project and the running document table, and whether it
	/// has changes. The host loads and saves it through IVsPersistDocData.
	/// </summary>
	public abstract class DocData : IVsPersistDocData, IDisposable
	{
		private readonly IServiceProvider serviceProvider;
		private readonly Guid editorFactoryId;
		private bool isDirty;

		protected DocData(IServiceProvider serviceProvider, Guid editorFactoryId)
		{
			this.serviceProvider = serviceProvider;
			this.editorFactoryId = editorFactoryId;
		}

		protected IServiceProvider ServiceProvider
		{
			get { return serviceProvider; }
		}

		public string FileName { get; internal set; }
		internal Guid EditorFactoryId { get { return editorFactoryId; } }
		public uint Cookie { get; internal set; }
		public IVsHierarchy Hierarchy { get; private set; }
		public uint ItemId { get; private set; }

		/// <summary>The name of the file format, for the host's file dialogs.</summary>
		protected virtual string FormatList
		{
			get { return string.Empty; }
		}

		protected abstract void Load(string fileName, bool isReload);
		protected abstract void Save(string fileName);

		/// <summary>Marks the document as changed (1) or not (0).</summary>
		public int SetDocDataDirty(int dirty)
		{
			isDirty = dirty != 0;
			return VSConstants.S_OK;
		}

		/// <summary>Called when something in the document changed; there is no backup (AutoRecover) here.</summary>
		public virtual void MarkDocumentChangedForBackup()
		{
		}

		/// <summary>Asks the host (SVsFileChangeEx) to ignore changes to the file while the document writes it.</summary>
		protected void SuspendFileChangeNotification(string fileName)
		{
			IgnoreFile(fileName, true);
		}

		protected void ResumeFileChangeNotification(string fileName)
		{
			IgnoreFile(fileName, false);
		}

		private void IgnoreFile(string fileName, bool ignore)
		{
			IVsFileChangeEx fileChange = serviceProvider != null ? serviceProvider.GetService(typeof(SVsFileChangeEx)) as IVsFileChangeEx : null;
			if (fileChange != null)
			{
				ErrorHandler.ThrowOnFailure(fileChange.IgnoreFile(0, fileName, ignore ? 1 : 0));
			}
		}

		internal virtual void OnLoading(bool isReload)
		{
		}

		protected virtual void OnDocumentLoaded(EventArgs e)
		{
		}

		protected virtual void OnDocumentReloaded(EventArgs e)
		{
		}

		protected virtual void OnDocumentSaved(EventArgs e)
		{
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
		}

		#region IVsPersistDocData
		int IVsPersistDocData.GetGuidEditorType(out Guid pClassID)
		{
			pClassID = editorFactoryId;
			return VSConstants.S_OK;
		}

		int IVsPersistDocData.IsDocDataDirty(out int pfDirty)
		{
			pfDirty = isDirty ? 1 : 0;
			return VSConstants.S_OK;
		}

		int IVsPersistDocData.SetUntitledDocPath(string pszDocDataPath)
		{
			FileName = pszDocDataPath;
			return VSConstants.S_OK;
		}

		/// <summary>Loads the file; a load that fails throws, with the document's error list items kept.</summary>
		int IVsPersistDocData.LoadDocData(string pszMkDocument)
		{
			FileName = pszMkDocument;
			OnLoading(false);
			Load(pszMkDocument, false);
			OnDocumentLoaded(EventArgs.Empty);
			return VSConstants.S_OK;
		}

		/// <summary>Saves to the document's file; without file dialogs here, only Save and SilentSave are done.</summary>
		int IVsPersistDocData.SaveDocData(VSSAVEFLAGS dwSave, out string pbstrMkDocumentNew, out int pfSaveCanceled)
		{
			pbstrMkDocumentNew = FileName;
			pfSaveCanceled = 0;
			if (dwSave != VSSAVEFLAGS.VSSAVE_Save && dwSave != VSSAVEFLAGS.VSSAVE_SilentSave)
			{
				return VSConstants.E_NOTIMPL;
			}
			Save(FileName);
			SetDocDataDirty(0);
			OnDocumentSaved(new DocumentSavedEventArgs(FileName, FileName));
			return VSConstants.S_OK;
		}

		int IVsPersistDocData.Close()
		{
			Dispose();
			return VSConstants.S_OK;
		}

		int IVsPersistDocData.OnRegisterDocData(uint docCookie, IVsHierarchy pHierNew, uint itemidNew)
		{
			Cookie = docCookie;
			Hierarchy = pHierNew;
			ItemId = itemidNew;
			return VSConstants.S_OK;
		}

		int IVsPersistDocData.RenameDocData(uint grfAttribs, IVsHierarchy pHierNew, uint itemidNew, string pszMkDocumentNew)
		{
			Hierarchy = pHierNew;
			ItemId = itemidNew;
			FileName = pszMkDocumentNew;
			return VSConstants.S_OK;
		}

		int IVsPersistDocData.IsDocDataReloadable(out int pfReloadable)
		{
			pfReloadable = 1;
			return VSConstants.S_OK;
		}

		int IVsPersistDocData.ReloadDocData(uint grfFlags)
		{
			OnLoading(true);
			Load(FileName, true);
			OnDocumentReloaded(EventArgs.Empty);
			return VSConstants.S_OK;
		}
		#endregion
	}

	/// <summary>
	/// The document data of a DSL: a store loaded with the DSL's domain models, the root element of the model, the
	/// views of the document and its error list items.
	/// </summary>
	public abstract class ModelingDocData : DocData
	{
		private readonly List<ErrorListItem> errorListItems = new List<ErrorListItem>();
		private readonly List<ErrorListItem> pendingErrorListItems = new List<ErrorListItem>();
		private int errorListSuspended;
		internal readonly List<ModelingDocView> DocViews = new List<ModelingDocView>();

		protected ModelingDocData(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}

		public ModelingDocStore ModelingDocStore { get; private set; }

		public Store Store
		{
			get { return ModelingDocStore != null ? ModelingDocStore.Store : null; }
		}

		/// <summary>The encoding the document is saved in: the one it was read in, else UTF-8.</summary>
		public Encoding Encoding
		{
			get { return ModelingDocStore != null && ModelingDocStore.Encoding != null ? ModelingDocStore.Encoding : Encoding.UTF8; }
		}

		public ModelElement RootElement { get; private set; }

		protected void SetRootElement(ModelElement rootElement)
		{
			RootElement = rootElement;
		}

		/// <summary>The domain models the store is loaded with.</summary>
		protected abstract IList<Type> GetDomainModels();

		protected virtual Store CreateStore()
		{
			Store store = new Store(ServiceProvider);
			store.LoadDomainModels(GetDomainModels().ToArray());
			return store;
		}

		/// <summary>Gives the document its store, the one shared or else a new one (CreateStore).</summary>
		public virtual void Initialize(Store sharedStore)
		{
			ModelingDocStore = new ModelingDocStore(sharedStore ?? CreateStore());
		}

		/// <summary>The model as text.</summary>
		protected virtual string SerializedModel
		{
			get { return string.Empty; }
		}

		/// <summary>Saves the subordinate document (the diagram file) that goes with this one.</summary>
		protected internal virtual void SaveSubordinateFile(DocData subordinateDocument, string fileName)
		{
		}

		#region Error list
		/// <summary>The document's error list items, as last refreshed.</summary>
		public IList<ErrorListItem> ErrorListItems
		{
			get { return errorListItems.AsReadOnly(); }
		}

		protected void AddErrorListItem(ErrorListItem item)
		{
			pendingErrorListItems.Add(item);
			if (errorListSuspended == 0)
			{
				RefreshErrorList();
			}
		}

		protected void SuspendErrorListRefresh()
		{
			errorListSuspended++;
		}

		protected void ResumeErrorListRefresh()
		{
			if (errorListSuspended > 0 && --errorListSuspended == 0)
			{
				RefreshErrorList();
			}
		}

		private void RefreshErrorList()
		{
			errorListItems.AddRange(pendingErrorListItems);
			pendingErrorListItems.Clear();
		}
		#endregion

		/// <summary>Before a load: a store if there is none yet (a new one for a reload), and an empty error list.</summary>
		internal override void OnLoading(bool isReload)
		{
			if (Store == null || isReload)
			{
				Initialize(null);
			}
			errorListItems.Clear();
			pendingErrorListItems.Clear();
		}

		/// <summary>The document has loaded: its views load.</summary>
		protected override void OnDocumentLoaded(EventArgs e)
		{
			base.OnDocumentLoaded(e);
			foreach (ModelingDocView view in DocViews.ToList())
			{
				view.OnDocumentLoaded();
			}
		}

		protected override void OnDocumentReloaded(EventArgs e)
		{
			base.OnDocumentReloaded(e);
			foreach (ModelingDocView view in DocViews.ToList())
			{
				view.OnDocumentLoaded();
			}
		}
	}

	/// <summary>The store of a document and the encoding its file was read in.</summary>
	public class ModelingDocStore
	{
		public ModelingDocStore(Store store)
		{
			Store = store;
		}

		public Store Store { get; private set; }
		public Encoding Encoding { get; private set; }

		public void SetEncoding(Encoding encoding)
		{
			Encoding = encoding;
		}
	}

	/// <summary>Raised after a save: the file name before and after it.</summary>
	public class DocumentSavedEventArgs : EventArgs
	{
		public DocumentSavedEventArgs(string oldFileName, string newFileName)
		{
			OldFileName = oldFileName;
			NewFileName = newFileName;
		}

		public string OldFileName { get; private set; }
		public string NewFileName { get; private set; }
	}
}
