// Stand-in for the command sets of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell: CommandSet,
// ClipboardCommandSet, DynamicStatusMenuCommand, CommandContextBoundMenuCommand), which no registry serves. Command
// sets put their commands in the package's menu command service; the host asks a command's status (OleStatus) and
// invokes it (IMenuCommandService.GlobalInvoke). Written from the calls of 002_ViewModelDiagramDslPackage.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;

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
		protected IMonitorSelectionService MonitorSelection
		{
			get { return (IMonitorSelectionService)serviceProvider.GetService(typeof(IMonitorSelectionService)); }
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
				if (statusHandler != null)
				{
					statusHandler(this, EventArgs.Empty);
				}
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
			IMonitorSelectionService monitor = serviceProvider.GetService(typeof(IMonitorSelectionService)) as IMonitorSelectionService;
			DocData docData = monitor != null ? monitor.CurrentDocument as DocData : null;
			command.Visible = command.Enabled = docData != null && docData.EditorFactoryId == commandContext;
		}
	}

	/// <summary>
	/// The cut, copy and paste commands of a DSL. They wait for the element group merge of the Modeling stand-in:
	/// until then they are shown disabled and do nothing.
	/// </summary>
	public abstract class ClipboardCommandSet : CommandSet
	{
		protected ClipboardCommandSet(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		protected virtual void ProcessOnStatusCutCommand(MenuCommand command) { command.Enabled = false; }
		protected virtual void ProcessOnStatusCopyCommand(MenuCommand command) { command.Enabled = false; }
		protected virtual void ProcessOnStatusPasteCommand(MenuCommand command) { command.Enabled = false; }
		protected virtual void ProcessOnMenuCutCommand() { }
		protected virtual void ProcessOnMenuCopyCommand() { }
		protected virtual void ProcessOnMenuPasteCommand() { }
	}
}
