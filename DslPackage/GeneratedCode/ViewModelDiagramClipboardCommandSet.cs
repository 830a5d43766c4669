/*
 * Wires the designer's Cut, Copy and Paste commands into the modeling clipboard command set.
 * GetMenuCommands builds one DynamicStatusMenuCommand per standard command. Each pairs a status
 * handler, which runs when the shell asks whether the command is shown or enabled, with an invoke
 * handler that performs the action. Every handler only forwards to the matching inherited Process
 * method, so the clipboard behaviour itself comes from the base class. The concrete subclass adds
 * nothing beyond its constructor.
 */
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;
    using Microsoft.VisualStudio.Modeling.Shell;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using Microsoft.VisualStudio.Modeling.Design;

    /// <summary>
    /// Clipboard command set class
    /// </summary>
    internal abstract class ViewModelDiagramClipboardCommandSetBase : ClipboardCommandSet
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceProvider">Owning service provider</param>
        protected ViewModelDiagramClipboardCommandSetBase(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        /// <summary>
        /// Called when initializing command set, use to add additional commands
        /// </summary>
        protected override IList<MenuCommand> GetMenuCommands()
        {
            // The capacity of three matches the three commands added below. The list is built
            // fresh on each call and holds only these commands, since the base implementation is
            // not called.
            List<MenuCommand> clipboardCommands = new List<MenuCommand>(3);

            // Cut command
            MenuCommand command = new DynamicStatusMenuCommand(new EventHandler(OnStatusCut), new EventHandler(OnMenuCut), StandardCommands.Cut);
            clipboardCommands.Add(command);
            // Copy command
            command = new DynamicStatusMenuCommand(new EventHandler(OnStatusCopy), new EventHandler(OnMenuCopy), StandardCommands.Copy);
            clipboardCommands.Add(command);
            // Paste command
            command = new DynamicStatusMenuCommand(new EventHandler(OnStatusPaste), new EventHandler(OnMenuPaste), StandardCommands.Paste);
            clipboardCommands.Add(command);

            return clipboardCommands;
        }

        #region ViewModelDiagram Clipboard Command Set Utility Methods
        private void OnStatusCut(object sender, EventArgs args)
        {
            // The as cast gives null when the sender is not a MenuCommand, and that null is passed
            // on unchanged. The same holds for the Copy and Paste status handlers below.
            MenuCommand menuCommand = sender as MenuCommand;
            ProcessOnStatusCutCommand(menuCommand);
        }

        private void OnStatusCopy(object sender, EventArgs args)
        {
            MenuCommand menuCommand = sender as MenuCommand;
            ProcessOnStatusCopyCommand(menuCommand);
        }

        private void OnStatusPaste(object sender, EventArgs args)
        {
            MenuCommand menuCommand = sender as MenuCommand;
            ProcessOnStatusPasteCommand(menuCommand);
        }

        /// <summary>
        /// Invoke handlers ignore both sender and args, because the Process methods they call take
        /// no arguments.
        /// </summary>
        private void OnMenuCut(object sender, EventArgs args)
        {
            ProcessOnMenuCutCommand();
        }

        private void OnMenuCopy(object sender, EventArgs args)
        {
            ProcessOnMenuCopyCommand();
        }

        private void OnMenuPaste(object sender, EventArgs args)
        {
            ProcessOnMenuPasteCommand();
        }
        #endregion
    }

    /// <summary>
    /// Clipboard command set class
    /// </summary>
    internal class ViewModelDiagramClipboardCommandSet : ViewModelDiagramClipboardCommandSetBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceProvider">Owning service provider</param>
        public ViewModelDiagramClipboardCommandSet(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
    }
}
