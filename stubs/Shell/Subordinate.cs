// Stand-in for the subordinate documents of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell:
// SubordinateFileHelper, SubordinateDocumentLockHolder), which no registry serves. Visual Studio holds the diagram
// file nested under the model file in a project in its running document table while the model is open. No host here
// registers documents in a project (a document data has no hierarchy), so the document data never locks its
// diagram file: it saves the diagram with the model. Written from the calls of 002_ViewModelDiagramDslPackage.
using System;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>Finds and locks the subordinate (diagram) file of a document in a project: never asked here.</summary>
	public static class SubordinateFileHelper
	{
		public static uint GetChildProjectItemId(IVsHierarchy hierarchy, uint itemId, string extension)
		{
			return VSConstants.VSITEMID_NIL;
		}

		public static SubordinateDocumentLockHolder LockSubordinateDocument(IServiceProvider serviceProvider, ModelingDocData parentDocData, string fileName, uint itemId)
		{
			return null;
		}
	}

	/// <summary>Holds the edit lock on a subordinate document until disposed: none is made here.</summary>
	public sealed class SubordinateDocumentLockHolder
	{
		private SubordinateDocumentLockHolder()
		{
		}

		public DocData SubordinateDocData
		{
			get { return null; }
		}

		public void Dispose()
		{
		}
	}
}
