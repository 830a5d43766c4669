// Stand-in for the document data of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell: DocData,
// ModelingDocData, ModelingDocStore, DocumentSavedEventArgs), which no registry serves. The host loads, saves and
// closes a document through the real IVsPersistDocData interface, as Visual Studio does; the members of it that no
// host here calls (dirty state, untitled documents, renames, reloads, the running document table's registration)
// aren't implemented, and no host here has a file change service or puts a document in a project. The error list
// items stay on the document data, where the host reads them. Written from the calls of 002_ViewModelDiagramDslPackage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>A document open in the host: its file. The host loads and saves it through IVsPersistDocData.</summary>
	public abstract class DocData : IVsPersistDocData
	{
		private readonly IServiceProvider serviceProvider;
		private readonly Guid editorFactoryId;

		protected DocData(IServiceProvider serviceProvider, Guid editorFactoryId)
		{
			this.serviceProvider = serviceProvider;
			this.editorFactoryId = editorFactoryId;
		}

		protected IServiceProvider ServiceProvider
		{
			get { return serviceProvider; }
		}

		public string FileName { get; private set; }
		internal Guid EditorFactoryId { get { return editorFactoryId; } }

		/// <summary>The document's cookie in the running document table: none, as no host here registers documents.</summary>
		public uint Cookie { get { return 0; } }

		/// <summary>The project that holds the document: none, as no host here registers documents.</summary>
		public IVsHierarchy Hierarchy { get { return null; } }

		public uint ItemId { get { return 0; } }

		/// <summary>The name of the file format, for the host's file dialogs.</summary>
		protected virtual string FormatList
		{
			get { return string.Empty; }
		}

		protected abstract void Load(string fileName, bool isReload);
		protected abstract void Save(string fileName);

		/// <summary>Marks the document as changed (1) or not (0): nothing here asks whether it is.</summary>
		public int SetDocDataDirty(int dirty)
		{
			return VSConstants.S_OK;
		}

		/// <summary>Called when something in the document changed; there is no backup (AutoRecover) here.</summary>
		public virtual void MarkDocumentChangedForBackup()
		{
		}

		/// <summary>Visual Studio's file change service ignores the file while the document writes it; no host here has one.</summary>
		protected void SuspendFileChangeNotification(string fileName)
		{
		}

		protected void ResumeFileChangeNotification(string fileName)
		{
		}

		internal virtual void OnLoading()
		{
		}

		protected virtual void OnDocumentLoaded(EventArgs e)
		{
		}

		/// <summary>Called after a reload; no host here reloads a document.</summary>
		protected virtual void OnDocumentReloaded(EventArgs e)
		{
		}

		protected virtual void OnDocumentSaved(EventArgs e)
		{
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		#region IVsPersistDocData
		int IVsPersistDocData.GetGuidEditorType(out Guid pClassID)
		{
			pClassID = editorFactoryId;
			return VSConstants.S_OK;
		}

		int IVsPersistDocData.IsDocDataDirty(out int pfDirty)
		{
			pfDirty = 0;
			return VSConstants.E_NOTIMPL;
		}

		int IVsPersistDocData.SetUntitledDocPath(string pszDocDataPath)
		{
			return VSConstants.E_NOTIMPL;
		}

		/// <summary>Loads the file; a load that fails throws, with the document's error list items kept.</summary>
		int IVsPersistDocData.LoadDocData(string pszMkDocument)
		{
			FileName = pszMkDocument;
			OnLoading();
			Load(pszMkDocument, false);
			OnDocumentLoaded(EventArgs.Empty);
			return VSConstants.S_OK;
		}

		/// <summary>Saves to the document's file (there are no file dialogs here to save it under another name).</summary>
		int IVsPersistDocData.SaveDocData(VSSAVEFLAGS dwSave, out string pbstrMkDocumentNew, out int pfSaveCanceled)
		{
			pbstrMkDocumentNew = FileName;
			pfSaveCanceled = 0;
			Save(FileName);
			OnDocumentSaved(new DocumentSavedEventArgs(FileName, FileName));
			return VSConstants.S_OK;
		}

		int IVsPersistDocData.Close()
		{
			Dispose(true);
			return VSConstants.S_OK;
		}

		int IVsPersistDocData.OnRegisterDocData(uint docCookie, IVsHierarchy pHierNew, uint itemidNew)
		{
			return VSConstants.E_NOTIMPL;
		}

		int IVsPersistDocData.RenameDocData(uint grfAttribs, IVsHierarchy pHierNew, uint itemidNew, string pszMkDocumentNew)
		{
			return VSConstants.E_NOTIMPL;
		}

		int IVsPersistDocData.IsDocDataReloadable(out int pfReloadable)
		{
			pfReloadable = 0;
			return VSConstants.E_NOTIMPL;
		}

		int IVsPersistDocData.ReloadDocData(uint grfFlags)
		{
			return VSConstants.E_NOTIMPL;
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
		internal readonly List<ModelingDocView> DocViews = new List<ModelingDocView>();

		protected ModelingDocData(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}

		public ModelingDocStore ModelingDocStore { get; private set; }

		public Store Store
		{
			get { return ModelingDocStore.Store; }
		}

		/// <summary>The encoding the document is saved in: the one it was read in, else UTF-8.</summary>
		public Encoding Encoding
		{
			get { return ModelingDocStore.Encoding ?? Encoding.UTF8; }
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

		/// <summary>Gives the document a new store (CreateStore); nothing here shares a store between documents.</summary>
		public virtual void Initialize(Store sharedStore)
		{
			ModelingDocStore = new ModelingDocStore(CreateStore());
		}

		/// <summary>The model as text.</summary>
		protected virtual string SerializedModel
		{
			get { return string.Empty; }
		}

		/// <summary>Saves the subordinate document (the diagram file) that goes with this one; none is locked here.</summary>
		protected virtual void SaveSubordinateFile(DocData subordinateDocument, string fileName)
		{
		}

		#region Error list
		/// <summary>The document's error list items.</summary>
		public IList<ErrorListItem> ErrorListItems
		{
			get { return errorListItems.AsReadOnly(); }
		}

		protected void AddErrorListItem(ErrorListItem item)
		{
			errorListItems.Add(item);
		}

		/// <summary>Visual Studio refreshes its Error List once; here the host reads the items after a load or save.</summary>
		protected void SuspendErrorListRefresh()
		{
		}

		protected void ResumeErrorListRefresh()
		{
		}
		#endregion

		/// <summary>Before the load: the document's store.</summary>
		internal override void OnLoading()
		{
			Initialize(null);
		}

		/// <summary>The document has loaded: its views load.</summary>
		protected override void OnDocumentLoaded(EventArgs e)
		{
			base.OnDocumentLoaded(e);
			foreach (ModelingDocView view in DocViews)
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
