namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
    using System;
    using System.ComponentModel.Design;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using Microsoft.VisualStudio;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;
    using Microsoft.VisualStudio.Modeling.Shell;
    using Microsoft.VisualStudio.Modeling.Validation;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;

    /// <summary>
    /// Document data for a model file and its separate diagram file, named by appending
    /// DiagramExtension to the model file name. It owns the lock on the diagram document and the id
    /// of the partition the diagram is loaded into.
    /// </summary>
    internal abstract class ViewModelDiagramDocDataBase : ModelingDocData
    {
        #region Fields
        /// <summary>Diagram file lock holder</summary>
        protected SubordinateDocumentLockHolder diagramDocumentLockHolder;
        /// <summary>Diagram partition id</summary>
        protected Guid diagramPartitionId = Guid.Empty;
        /// <summary>Serializer locator</summary>
        private ISerializerLocator serializerLocator;
        /// <summary>Extension locator</summary>
        private IExtensionLocator extensionLocator;
        #endregion

        #region Constructors
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
        protected ViewModelDiagramDocDataBase(IServiceProvider serviceProvider, Guid editorFactoryId)
            : base(serviceProvider, editorFactoryId)
        {
        }
        #endregion

        #region DocData overrides
        /// <summary>
        /// Returns name of file format for DocData, used in dialogs
        /// </summary>
        /// <value>File format for DocData</value>
        protected override string FormatList
        {
            get
            {
                return ViewModelDiagramDomainModel.SingletonResourceManager.GetString("FormatList");
            }
        }

        /// <summary>
        /// Create the Store
        /// </summary>
        protected override Store CreateStore()
        {
            Store store = base.CreateStore();
            // DEVNOTE: MEF Enablement
            store.PropertyBag.Add("Microsoft.VisualStudio.Modeling.ExtensionEnablement.ContainerId", CompositionService);
            // Extensions find the composition service in the store's property bag under the
            // extension-enablement container key.
            return store;
        }

        /// <summary>
        /// This function is called before loading the document, only if the document was constructed using CreateNew. You can use it to do initialization.
        /// </summary>
        public override void Initialize(Store sharedStore)
        {
            // DEVNOTE: MEF Enablement
            InitializeComposition();
            // DEVNOTE: Initialize base class
            base.Initialize(sharedStore);
        }

        /// <summary>
        /// If a set MEF composition service, return it. Otherwise return default value
        /// </summary>
        protected virtual ICompositionService CompositionService
        {
            get { return ModelingCompositionContainer.CompositionService; }
        }

        /// <summary>
        /// If a set Export Provider, return it. Otherwise return default value
        /// </summary>
        protected virtual ExportProvider ExportProvider
        {
            get { return ModelingCompositionContainer.ExportProvider; }
        }

        /// <summary>
        /// Initiates satisfying imports on the DocData instance for composition.
        /// </summary>
        protected virtual void InitializeComposition()
        {
            ICompositionService compositionService = CompositionService;
            if (compositionService != null)
            {
                // Imports are satisfied before the document loads. A failure is rethrown only if
                // HandleBindingFailure returns false.
                try
                {
                    // DEVNOTE: Attempt to satisfy any imports on the DocData
                    // before trying to load the document.  We will catch any
                    // errors from composition here.
                    compositionService.SatisfyImportsOnce(AttributedModelServices.CreatePart(this));
                }
                catch (Exception exception)
                {
                    if (!HandleBindingFailure(exception))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// If the import bindings on the DocData instance fails, then this method is called.
        /// </summary>
        /// <param name="exception">exception associated with the failure</param>
        /// <returns>
        /// A boolean value indicating how the caller should proceed after this method returns.
        /// If true, the caller will continue processing.  If false, the caller will rethrow
        /// the original exception.
        /// </returns>
        protected virtual bool HandleBindingFailure(Exception exception)
        {
            string errorMessage = String.Format(
                CultureInfo.CurrentCulture,
                ViewModelDiagramDomainModel.SingletonResourceManager.GetString("BindingErrorOccurred"),
                exception.ToString());
            // Binding failures are reported as warnings, and returning true lets loading continue
            // without the imports. Override this and return false to make them fatal.
            AddErrorListItem(new SimpleErrorListItem(errorMessage, FileName, TaskPriority.Normal, TaskErrorCategory.Warning));
            return true;
        }

        /// <summary>
        /// Gets the ISerializerLocator for this document data.
        /// </summary>
        protected ISerializerLocator SerializerLocator
        {
            get
            {
                // The locator is created lazily and cached. If creation returns null, it is
                // attempted again on every access.
                if (serializerLocator == null)
                {
                    serializerLocator = CreateSerializerLocator();
                }
                return serializerLocator;
            }
        }

        /// <summary>
        /// Creates an ISerializerLocator instance for use during save and load.
        /// </summary>
        protected virtual ISerializerLocator CreateSerializerLocator()
        {
            // Without an export provider there is no locator, and load and save run without
            // serializer extensions.
            if (ExportProvider == null)
            {
                return null;
            }
            return new StandardSerializerLocator(ExportProvider);
        }

        /// <summary>
        /// Gets the IExtensionLocator for this document data.
        /// </summary>
        protected IExtensionLocator ExtensionLocator
        {
            get
            {
                if (extensionLocator == null)
                {
                    // The same lazy caching applies here: a null result is not cached.
                    extensionLocator = CreateExtensionLocator();
                }
                return extensionLocator;
            }
        }

        /// <summary>
        /// Creates an IExtensionLocator instance for use during save and load.
        /// </summary>
        protected virtual IExtensionLocator CreateExtensionLocator()
        {
            if (ExportProvider == null)
            {
                return null;
            }
            return new StandardExtensionLocator(ExportProvider);
        }

        /// <summary>
        /// Lifetime control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (diagramDocumentLockHolder != null)
                {
                    diagramDocumentLockHolder.Dispose();
                    diagramDocumentLockHolder = null;
                }
                // Resetting the id makes the next GetDiagramPartition call create a fresh
                // partition.
                diagramPartitionId = Guid.Empty;
            }
            finally
            {
                // The base dispose runs in finally so it still happens if releasing the diagram
                // lock throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Returns the domain models used by this document, including any extending domain models.
        /// </summary>
        protected override IList<Type> GetDomainModels()
        {
            List<Type> domainModels = new List<Type>();
            // The main domain model is always first, and extending models follow in the order the
            // locator returns them.
            domainModels.Add(typeof(ViewModelDiagramDomainModel));
            IEnumerable<Type> extensionDomainModels = GetExtensionDomainModels();
            if (extensionDomainModels != null && extensionDomainModels.Count() > 0)
            {
                domainModels.AddRange(extensionDomainModels);
            }
            return domainModels;
        }

        /// <summary>
        /// Returns the domain models that extend the ViewModelDiagram domain model.
        /// </summary>
        protected virtual IEnumerable<Type> GetExtensionDomainModels()
        {
            if (ExtensionLocator == null)
            {
                return null;
            }
            return ExtensionLocator.GetExtendingDomainModels(typeof(ViewModelDiagramDomainModel));
        }

        /// <summary>
        /// Reload existing DocData. This is called through an override of LoadDocData with an optional reload boolean that the base implementation ignores.
        /// </summary>
        protected override void Load(string fileName, bool isReload)
        {
            SerializationResult serializationResult = new SerializationResult();
            Model newModel = null;
            ISchemaResolver schemaResolver = new ModelingSchemaResolver(ServiceProvider);
            // Any existing model is cleared before loading, so a reload does not keep old elements
            // alongside the new ones.
            SetRootElement(null); // We need to clear existing models first

            // Diagram rules must be enabled before the diagram is loaded into the store.
            ViewModelDiagramDomainModel.EnableDiagramRules(Store);
            // The extension is appended, not replaced. For example, "A.vmcd" gives "A.vmcd"
            // followed by DiagramExtension.
            string diagramFileName = fileName + DiagramExtension;
            newModel = ViewModelDiagramSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, GetModelPartition(), fileName, GetDiagramPartition(), diagramFileName, schemaResolver,/*validationController*/null, SerializerLocator);

            // Refresh is suspended so all messages are added in one batch. It is resumed in
            // finally even if adding an item throws.
            this.SuspendErrorListRefresh();
            try
            {
                foreach (SerializationMessage currentMessage in serializationResult)
                {
                    AddErrorListItem(new SerializationErrorListItem(ServiceProvider, currentMessage));
                }
            }
            finally
            {
                this.ResumeErrorListRefresh();
            }

            // Messages are reported before throwing, so the error list shows why opening failed.
            // On failure the root element is left null.
            if (serializationResult.Failed)
            {
                throw new InvalidOperationException(ViewModelDiagramDomainModel.SingletonResourceManager.GetString("CannotOpenDocument"));
            }
            SetRootElement(newModel);

            // When serialization reports the file's encoding, the document keeps it for saving.
            // Passing 0 marks the document as not dirty, and an error HRESULT becomes an
            // exception.
            if (serializationResult.Encoding != null)
            {
                ModelingDocStore.SetEncoding(serializationResult.Encoding);
                ErrorHandler.ThrowOnFailure(SetDocDataDirty(0));
            }

            // Lock the diagram file
            if (Hierarchy != null && File.Exists(diagramFileName) && diagramDocumentLockHolder == null)
            {
                // The diagram is locked only inside a project hierarchy, only when the diagram
                // file exists, and only once, so a reload keeps the existing lock. If the diagram
                // is not a child project item, no lock is taken and no error is raised.
                uint diagramItemId = SubordinateFileHelper.GetChildProjectItemId(Hierarchy, ItemId, DiagramExtension);
                if (diagramItemId != VSConstants.VSITEMID_NIL)
                {
                    diagramDocumentLockHolder = SubordinateFileHelper.LockSubordinateDocument(ServiceProvider, this, diagramFileName, diagramItemId);
                    // A failed lock aborts the load, with the diagram file name in the message.
                    if (diagramDocumentLockHolder == null)
                    {
                        throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, ViewModelDiagramDomainModel.SingletonResourceManager.GetString("CannotCloseExistingDiagramDocument"), diagramFileName));
                    }
                }
            }
        }

        /// <summary>
        /// Called after a document is loaded. Has to be overriden as the base method contains code that breaks the diagram.
        /// </summary>
        protected override void OnDocumentLoaded(EventArgs e)
        {
            // The base handling runs first, then the diagram subscribes to compartment item
            // events. Reload follows the same path below.
            base.OnDocumentLoaded(e);
            OnDocumentLoaded();
        }

        /// <summary>
        /// Called after a document is reloaded. Has to be overriden as the base method contains code that breaks the diagram.
        /// </summary>
        protected override void OnDocumentReloaded(EventArgs e)
        {
            base.OnDocumentReloaded(e);
            OnDocumentLoaded();
        }

        /// <summary>
        /// Called after a document is loaded if it is right after the load event or a reload event. Contains code that is not called from the base method.
        /// </summary>
        protected virtual void OnDocumentLoaded()
        {
            // Only the first presentation of the root model is used. Nothing happens when the root
            // is not a Model or it has no diagram.
            Model model = RootElement as Model;
            if (model != null)
            {
                IList<PresentationElement> presentations = PresentationViewsSubject.GetPresentation(model);
                if (presentations.Count > 0)
                {
                    ViewModelDiagramDiagram diagram = presentations[0] as ViewModelDiagramDiagram;
                    if (diagram != null)
                    {
                        diagram.SubscribeCompartmentItemsEvents();
                    }
                }
            }
        }

        /// <summary>
        /// Called just after a document has been saved under a new name. Must be overriden to notify diagram document that it has been saved.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnDocumentSaved(EventArgs e)
        {
            base.OnDocumentSaved(e);

            DocumentSavedEventArgs newFileNameArgs = e as DocumentSavedEventArgs;
            if (newFileNameArgs != null && ServiceProvider != null)
            {
                NotifySubordinateDocumentSaved(newFileNameArgs.OldFileName, newFileNameArgs.NewFileName);
            }
        }

        /// <summary>
        /// Notify the diagram "SubordinateDocData" that it was saved
        /// </summary>
        protected virtual void NotifySubordinateDocumentSaved(string oldFileName, string newFileName)
        {
            // A notification is sent only when the old and new names match ignoring case, and only
            // while a diagram document is locked. A differing name sends nothing.
            if (ServiceProvider != null && StringComparer.OrdinalIgnoreCase.Compare(oldFileName, newFileName) == 0)
            {
                IVsRunningDocumentTable rdt = (IVsRunningDocumentTable)ServiceProvider.GetService(typeof(SVsRunningDocumentTable));
                if (rdt != null && diagramDocumentLockHolder != null && diagramDocumentLockHolder.SubordinateDocData != null)
                {
                    // The cookie identifies the diagram document in the running document table. A
                    // failing HRESULT throws.
                    ErrorHandler.ThrowOnFailure(rdt.NotifyOnAfterSave(diagramDocumentLockHolder.SubordinateDocData.Cookie));
                }
            }
        }

        /// <summary>
        /// Save a document with any existing encoding to the current file name. If no current file exists, save a new file with UTF-8 encoding. 
        /// Replacement has to be done due to some methods where it was using the diagramFilename as a variable and not the diagram path.
        /// </summary>
        protected override void Save(string fileName)
        {
            SerializationResult serializationResult = new SerializationResult();
            // This cast throws if the root element is not a Model.
            Model rootModel = (Model)RootElement;
            // A rename is detected by case-insensitive comparison with the current file name.
            bool isDiagramRenamed = StringComparer.OrdinalIgnoreCase.Compare(fileName, FileName) != 0;
            IList<PresentationElement> presentations = PresentationViewsSubject.GetPresentation(RootElement);
            // Model and diagram are written together unless this save is a rename while the
            // diagram is locked. In that case, and when there is no diagram presentation, only the
            // model file is written here.
            if (presentations.Count > 0 && (isDiagramRenamed == false || this.diagramDocumentLockHolder == null))
            {
                ViewModelDiagramDiagram diagram = presentations[0] as ViewModelDiagramDiagram;
                if (diagram != null)
                {
                    string diagramFileName = fileName + DiagramExtension;
                    try
                    {
                        // File change notifications are suspended for the diagram file so that
                        // this write is not reported back as an outside change. Resuming in
                        // finally keeps them from staying suspended after a failed save.
                        SuspendFileChangeNotification(diagramFileName);
                        ViewModelDiagramSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, rootModel, fileName, diagram, diagramFileName, this.Encoding, false);
                    }
                    finally
                    {
                        ResumeFileChangeNotification(diagramFileName);
                    }
                }
            }
            else
            {
                ViewModelDiagramSerializationHelper.Instance.SaveModel(serializationResult, rootModel, fileName, this.Encoding, false);
            }

            this.SuspendErrorListRefresh();
            try
            {
                foreach (SerializationMessage currentMessage in serializationResult)
                {
                    AddErrorListItem(new SerializationErrorListItem(ServiceProvider, currentMessage));
                }
            }
            finally
            {
                this.ResumeErrorListRefresh();
            }

            // Serialization messages are reported even when the save fails, then the failure is
            // thrown.
            if (serializationResult.Failed)
            {
                throw new InvalidOperationException(ViewModelDiagramDomainModel.SingletonResourceManager.GetString("CannotSaveDocument"));
            }
        }

        // DEVNOTE: workaround to update dirty flag
        /// <summary>
        /// Call this when any object in the document has changed. This will then mark the DocData as dirty in the environment so that it is saved.
        /// </summary>
        public override void MarkDocumentChangedForBackup()
        {
            base.MarkDocumentChangedForBackup();
            // The locked diagram document is marked changed as well, so both files are treated as
            // needing a save.
            if (diagramDocumentLockHolder != null && diagramDocumentLockHolder.SubordinateDocData != null)
            {
                diagramDocumentLockHolder.SubordinateDocData.MarkDocumentChangedForBackup();
            }
        }

        /// <summary>
        /// Saves the diagram file.
        /// </summary>
        protected override void SaveSubordinateFile(DocData subordinateDocument, string fileName)
        {
            SerializationResult serializationResult = new SerializationResult();
            IList<PresentationElement> presentations = PresentationViewsSubject.GetPresentation(RootElement);
            // With no diagram presentation, nothing is written. If the result did not fail, the
            // saved notification is still sent.
            if (presentations.Count > 0)
            {
                ViewModelDiagramDiagram diagram = presentations[0] as ViewModelDiagramDiagram;
                if (diagram != null)
                {
                    try
                    {
                        SuspendFileChangeNotification(fileName);
                        ViewModelDiagramSerializationHelper.Instance.SaveDiagram(serializationResult, diagram, fileName, this.Encoding, false);
                    }
                    finally
                    {
                        ResumeFileChangeNotification(fileName);
                    }
                }
            }

            this.SuspendErrorListRefresh();
            try
            {
                foreach (SerializationMessage currentMessage in serializationResult)
                {
                    AddErrorListItem(new SerializationErrorListItem(ServiceProvider, currentMessage));
                }
            }
            finally
            {
                this.ResumeErrorListRefresh();
            }

            if (serializationResult.Failed)
            {
                throw new InvalidOperationException(ViewModelDiagramDomainModel.SingletonResourceManager.GetString("CannotSaveDocument"));
            }
            else
            {
                // The notification compares the diagram document's current name with the target
                // name, so it fires only when saving in place.
                NotifySubordinateDocumentSaved(subordinateDocument.FileName, fileName);
            }
        }

        /// <summary>
        /// Gets the extension of the diagram file.
        /// </summary>
        protected virtual string DiagramExtension
        {
            get
            {
                return Constants.DefaultDiagramExtension;
            }
        }

        /// <summary>
        /// Gets the serialized form of the model.
        /// </summary>
        protected override string SerializedModel
        {
            get
            {
                Model model = RootElement as Model;
                // Empty string when the root element is not a Model.
                string serializedModel = string.Empty;
                if (model != null)
                {
                    serializedModel = ViewModelDiagramSerializationHelper.Instance.GetSerializedModelString(model, this.Encoding);
                }
                return serializedModel;
            }
        }
        #endregion

        #region Load and Save utility methods
        /// <summary>
        /// Creates a new Partition to load the model into. The base implementation places all loaded elements in the default partition.
        /// </summary>
        /// <returns>Partition to load model into.</returns>
        protected internal virtual Partition GetModelPartition()
        {
            // The model always goes into the store's default partition. Returns null when there is
            // no store yet.
            if (Store != null)
            {
                return Store.DefaultPartition;
            }
            return null;
        }

        /// <summary>
        /// Creates a new Partition to load the diagram into. Diagrams are stored in their own partition for serialization purposes.
        /// </summary>
        /// <returns>Partition to load diagram into.</returns>
        protected internal virtual Partition GetDiagramPartition()
        {
            Partition partition = null;
            if (Store != null)
            {
                // The diagram partition is reused by its stored id. A new one is created and its
                // id recorded when none exists yet or the id is no longer in the store.
                if (diagramPartitionId == Guid.Empty ||
                    !Store.Partitions.TryGetValue(diagramPartitionId, out partition))
                {
                    partition = new Partition(Store);
                    diagramPartitionId = partition.Id;
                }
            }
            return partition;
        }
        #endregion
    }

    /// <summary>
    /// Concrete document data. Keep overrides here, because the base type carries the shared load
    /// and save behaviour.
    /// </summary>
    internal class ViewModelDiagramDocData : ViewModelDiagramDocDataBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceProvider">Service provider</param>
        public ViewModelDiagramDocData(IServiceProvider serviceProvider, Guid editorFactoryId)
            : base(serviceProvider, editorFactoryId)
        {
        }
    }
}
