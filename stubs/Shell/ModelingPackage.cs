// Stand-in for ModelingPackage of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell), which no
// registry serves: the package base of a DSL, with its tool windows, its toolbox items and the monitor of the
// current document. Written from the calls of DslPackage.
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>
	/// The package of a DSL: it creates the tool windows added to it, puts its toolbox items in the host's toolbox
	/// service and gives the host the data of its static toolbox items (IVsToolboxItemProvider).
	/// </summary>
	public abstract class ModelingPackage : Package, IVsToolboxItemProvider
	{
		private readonly Dictionary<Type, ToolWindowPane> toolWindows = new Dictionary<Type, ToolWindowPane>();
		private readonly MonitorSelectionService monitorSelection = new MonitorSelectionService();

		/// <summary>Makes a tool window known to the package; it is created when first asked for.</summary>
		protected void AddToolWindow(Type toolWindowType)
		{
			toolWindows.Add(toolWindowType, null);
		}

		/// <summary>The package's tool window of that type, created if asked and not there yet.</summary>
		public ToolWindowPane GetToolWindow(Type toolWindowType, bool create)
		{
			ToolWindowPane window = toolWindows[toolWindowType];
			if (window == null && create)
			{
				toolWindows[toolWindowType] = window = (ToolWindowPane)Activator.CreateInstance(toolWindowType, (IServiceProvider)this);
			}
			return window;
		}

		/// <summary>Adds the items of CreateToolboxItems to the host's toolbox service, if it has one.</summary>
		protected void SetupDynamicToolbox()
		{
			IToolboxService toolbox = GetService(typeof(IToolboxService)) as IToolboxService;
			foreach (ModelingToolboxItem item in CreateToolboxItems())
			{
				if (toolbox != null)
				{
					toolbox.AddToolboxItem(item);
				}
			}
		}

		/// <summary>The toolbox items that the package adds to a toolbox service.</summary>
		protected virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			return new List<ModelingToolboxItem>();
		}

		/// <summary>The data, in the given format, of the toolbox item with that id.</summary>
		protected virtual object GetToolboxItemData(string itemId, DataFormats.Format format)
		{
			return null;
		}

		protected override object GetService(Type serviceType)
		{
			if (serviceType == typeof(MonitorSelectionService))
			{
				return monitorSelection;
			}
			return base.GetService(serviceType);
		}

		/// <summary>
		/// The host asks for a static toolbox item's data in a clipboard format. The block holds the data's bytes
		/// (binary-serialized), after their length as a 32-bit integer: the host here can't ask a global memory block
		/// for its size.
		/// </summary>
		int IVsToolboxItemProvider.GetItemContent(string itemId, ushort format, out IntPtr global)
		{
			MemoryStream stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, GetToolboxItemData(itemId, DataFormats.GetFormat(format)));
			byte[] bytes = stream.ToArray();
			global = Marshal.AllocHGlobal(sizeof(int) + bytes.Length);
			Marshal.WriteInt32(global, bytes.Length);
			Marshal.Copy(bytes, 0, global + sizeof(int), bytes.Length);
			return VSConstants.S_OK;
		}
	}
}
