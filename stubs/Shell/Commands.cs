// Stand-in for the command sets of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell: CommandSet,
// ClipboardCommandSet, DynamicStatusMenuCommand, CommandContextBoundMenuCommand), which no registry serves. Command
// sets put their commands in the package's menu command service; the host asks a command's status (OleStatus) and
// invokes it (IMenuCommandService.GlobalInvoke). Written from the calls of DslPackage.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>A set of menu commands of a DSL's package.</summary>
	public abstract class CommandSet
	{
		private readonly IServiceProvider serviceProvider;

		protected CommandSet(IServiceProvider serviceProvider)
		{
			this.serviceProvider = serviceProvider;
		}

		protected IServiceProvider ServiceProvider
		{
			get { return serviceProvider; }
		}

		/// <summary>The current document and view.</summary>
		protected MonitorSelectionService MonitorSelection
		{
			get { return (MonitorSelectionService)serviceProvider.GetService(typeof(MonitorSelectionService)); }
		}

		/// <summary>The commands of the set.</summary>
		protected virtual IList<MenuCommand> GetMenuCommands()
		{
			return new List<MenuCommand>();
		}

		/// <summary>Puts the set's commands in the menu command service.</summary>
		public void Initialize()
		{
			IMenuCommandService menuCommandService = (IMenuCommandService)serviceProvider.GetService(typeof(IMenuCommandService));
			foreach (MenuCommand command in GetMenuCommands())
			{
				menuCommandService.AddCommand(command);
			}
		}
	}

	/// <summary>A menu command whose status handler runs each time its status is asked.</summary>
	public class DynamicStatusMenuCommand : MenuCommand
	{
		private readonly EventHandler statusHandler;

		public DynamicStatusMenuCommand(EventHandler statusHandler, EventHandler invokeHandler, CommandID id)
			: base(invokeHandler, id)
		{
			this.statusHandler = statusHandler;
		}

		public override int OleStatus
		{
			get
			{
				statusHandler(this, EventArgs.Empty);
				return base.OleStatus;
			}
		}
	}

	/// <summary>A menu command shown and enabled only while the current document is of the given editor.</summary>
	public class CommandContextBoundMenuCommand : DynamicStatusMenuCommand
	{
		public CommandContextBoundMenuCommand(IServiceProvider serviceProvider, EventHandler invokeHandler, CommandID id, Guid commandContext)
			: base((sender, e) => OnStatus((MenuCommand)sender, serviceProvider, commandContext), invokeHandler, id)
		{
		}

		private static void OnStatus(MenuCommand command, IServiceProvider serviceProvider, Guid commandContext)
		{
			DocData docData = ((MonitorSelectionService)serviceProvider.GetService(typeof(MonitorSelectionService))).CurrentDocument as DocData;
			command.Visible = command.Enabled = docData != null && docData.EditorFactoryId == commandContext;
		}
	}

	/// <summary>
	/// The cut, copy and paste commands of a DSL, on the current view's selection: copy puts the element group
	/// prototype of the selected shapes' elements on the clipboard, paste merges it into the diagram's model,
	/// cut copies and then deletes.
	/// </summary>
	public abstract class ClipboardCommandSet : CommandSet
	{
		private static readonly string PrototypeFormat = typeof(ElementGroupPrototype).FullName;

		protected ClipboardCommandSet(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		private SingleDiagramDocView CurrentView
		{
			get { return MonitorSelection.CurrentDocumentView as SingleDiagramDocView; }
		}

		/// <summary>The elements of the selected shapes, less the diagram's own (none while no document is open).</summary>
		private List<ModelElement> SelectedElements
		{
			get
			{
				SingleDiagramDocView view = CurrentView;
				if (view == null)
				{
					return new List<ModelElement>();
				}
				return view.GetSelectedComponents().OfType<ShapeElement>().Select(s => s.ModelElement)
					.Where(e => e != null && e != view.Diagram.ModelElement).Distinct().ToList();
			}
		}

		private static ElementGroupPrototype ClipboardPrototype
		{
			get
			{
				IDataObject data = Clipboard.GetDataObject();
				return data != null ? data.GetData(PrototypeFormat) as ElementGroupPrototype : null;
			}
		}

		protected virtual void ProcessOnStatusCutCommand(MenuCommand command)
		{
			command.Enabled = SelectedElements.Count > 0;
		}

		protected virtual void ProcessOnStatusCopyCommand(MenuCommand command)
		{
			command.Enabled = SelectedElements.Count > 0;
		}

		protected virtual void ProcessOnStatusPasteCommand(MenuCommand command)
		{
			SingleDiagramDocView view = CurrentView;
			ElementGroupPrototype prototype = ClipboardPrototype;
			command.Enabled = view != null && prototype != null
				&& new ElementOperations(view, view.Diagram.ModelElement.Partition).CanMerge(view.Diagram, prototype);
		}

		protected virtual void ProcessOnMenuCopyCommand()
		{
			List<ModelElement> elements = SelectedElements;
			if (elements.Count == 0)
			{
				return;
			}
			ElementGroup group = new ElementGroup(elements[0].Partition);
			foreach (ModelElement element in elements)
			{
				group.AddGraph(element, true);
			}
			DataObject data = new DataObject();
			data.SetData(PrototypeFormat, group.CreatePrototype());
			Clipboard.SetDataObject(data, false);
		}

		protected virtual void ProcessOnMenuCutCommand()
		{
			List<ModelElement> elements = SelectedElements;
			if (elements.Count == 0)
			{
				return;
			}
			ProcessOnMenuCopyCommand();
			using (Transaction transaction = elements[0].Store.TransactionManager.BeginTransaction("Cut"))
			{
				foreach (ModelElement element in elements)
				{
					element.Delete();
				}
				transaction.Commit();
			}
		}

		protected virtual void ProcessOnMenuPasteCommand()
		{
			SingleDiagramDocView view = CurrentView;
			ElementGroupPrototype prototype = ClipboardPrototype;
			if (view == null || prototype == null)
			{
				return;
			}
			using (Transaction transaction = view.Diagram.Store.TransactionManager.BeginTransaction("Paste"))
			{
				new ElementOperations(view, view.Diagram.ModelElement.Partition).Merge(view.Diagram, prototype);
				transaction.Commit();
			}
		}
	}
}
