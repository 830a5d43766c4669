// Stand-in for the error list items of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell), which no
// registry serves. Visual Studio shows them in its Error List; here the document data keeps them for the host.
// Written from the calls of 002_ViewModelDiagramDslPackage.
using System;
using Microsoft.VisualStudio.Shell;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>An entry of the error list: text, file, place, category and priority.</summary>
	public abstract class ErrorListItem
	{
		protected ErrorListItem(string text, string document, int line, int column, TaskPriority priority, TaskErrorCategory errorCategory)
		{
			Text = text;
			Document = document;
			Line = line;
			Column = column;
			Priority = priority;
			ErrorCategory = errorCategory;
		}

		public string Text { get; private set; }
		public string Document { get; private set; }
		public int Line { get; private set; }
		public int Column { get; private set; }
		public TaskPriority Priority { get; private set; }
		public TaskErrorCategory ErrorCategory { get; private set; }

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}({1},{2}): {3}: {4}", Document, Line, Column, ErrorCategory, Text);
		}
	}

	/// <summary>An error list item made of a text, for a file.</summary>
	public class SimpleErrorListItem : ErrorListItem
	{
		public SimpleErrorListItem(string text, string document, TaskPriority priority, TaskErrorCategory errorCategory)
			: base(text, document, 0, 0, priority, errorCategory)
		{
		}
	}

	/// <summary>An error list item for a message of a load or save.</summary>
	public class SerializationErrorListItem : ErrorListItem
	{
		public SerializationErrorListItem(IServiceProvider serviceProvider, SerializationMessage message)
			: base(message.Message, message.Location, message.Line, message.Column, TaskPriority.Normal, GetCategory(message.Kind))
		{
		}

		private static TaskErrorCategory GetCategory(SerializationMessageKind kind)
		{
			switch (kind)
			{
				case SerializationMessageKind.Error:
					return TaskErrorCategory.Error;
				case SerializationMessageKind.Warning:
					return TaskErrorCategory.Warning;
				default:
					return TaskErrorCategory.Message;
			}
		}
	}
}
