// Stand-in for the subordinate documents of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell:
// SubordinateFileHelper, SubordinateDocumentLockHolder), which no registry serves: the diagram file nested under
// the model file in a project is held in the host's running document table while the model is open, and saved
// through the model's document data. Written from the calls of DslPackage.
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>Finds and locks the subordinate (diagram) file of a document.</summary>
	public static class SubordinateFileHelper
	{
		/// <summary>The item id of the child of the item whose name is the item's name plus the extension.</summary>
		public static uint GetChildProjectItemId(IVsHierarchy hierarchy, uint itemId, string extension)
		{
			string parentName;
			object child;
			if (ErrorHandler.Failed(hierarchy.GetCanonicalName(itemId, out parentName))
				|| ErrorHandler.Failed(hierarchy.GetProperty(itemId, (int)__VSHPROPID.VSHPROPID_FirstChild, out child)))
			{
				return VSConstants.VSITEMID_NIL;
			}
			uint childId = ToItemId(child);
			while (childId != VSConstants.VSITEMID_NIL)
			{
				string childName;
				if (ErrorHandler.Succeeded(hierarchy.GetCanonicalName(childId, out childName))
					&& string.Equals(childName, parentName + extension, StringComparison.OrdinalIgnoreCase))
				{
					return childId;
				}
				object next;
				if (ErrorHandler.Failed(hierarchy.GetProperty(childId, (int)__VSHPROPID.VSHPROPID_NextSibling, out next)))
				{
					break;
				}
				childId = ToItemId(next);
			}
			return VSConstants.VSITEMID_NIL;
		}

		/// <summary>
		/// Registers the subordinate file in the host's running document table under an edit lock, its document data
		/// saving through the parent; null if the host has no running document table.
		/// </summary>
		public static SubordinateDocumentLockHolder LockSubordinateDocument(IServiceProvider serviceProvider, ModelingDocData parentDocData, string fileName, uint itemId)
		{
			IVsRunningDocumentTable rdt = serviceProvider.GetService(typeof(SVsRunningDocumentTable)) as IVsRunningDocumentTable;
			if (rdt == null)
			{
				return null;
			}
			SubordinateDocData docData = new SubordinateDocData(serviceProvider, parentDocData) { FileName = fileName };
			IntPtr unknown = Marshal.GetIUnknownForObject(docData);
			try
			{
				uint cookie;
				if (ErrorHandler.Failed(rdt.RegisterAndLockDocument((uint)_VSRDTFLAGS.RDT_EditLock, fileName, parentDocData.Hierarchy, itemId, unknown, out cookie)))
				{
					return null;
				}
				docData.Cookie = cookie;
			}
			finally
			{
				Marshal.Release(unknown);
			}
			return new SubordinateDocumentLockHolder(rdt, docData);
		}

		private static uint ToItemId(object value)
		{
			return value is int ? unchecked((uint)(int)value) : Convert.ToUInt32(value, System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	/// <summary>Holds the edit lock on a subordinate document until disposed.</summary>
	public sealed class SubordinateDocumentLockHolder : IDisposable
	{
		private readonly IVsRunningDocumentTable rdt;

		internal SubordinateDocumentLockHolder(IVsRunningDocumentTable rdt, DocData subordinateDocData)
		{
			this.rdt = rdt;
			SubordinateDocData = subordinateDocData;
		}

		public DocData SubordinateDocData { get; private set; }

		public void Dispose()
		{
			if (SubordinateDocData != null)
			{
				rdt.UnlockDocument((uint)_VSRDTFLAGS.RDT_EditLock, SubordinateDocData.Cookie);
				SubordinateDocData = null;
			}
		}
	}

	/// <summary>The document data of a subordinate file: loaded with its parent, saved through it.</summary>
	internal sealed class SubordinateDocData : DocData
	{
		private readonly ModelingDocData parent;

		public SubordinateDocData(IServiceProvider serviceProvider, ModelingDocData parent)
			: base(serviceProvider, Guid.Empty)
		{
			this.parent = parent;
		}

		protected override void Load(string fileName, bool isReload)
		{
		}

		protected override void Save(string fileName)
		{
			parent.SaveSubordinateFile(this, fileName);
		}
	}
}
