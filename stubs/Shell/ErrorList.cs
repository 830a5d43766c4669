// Stand-in for the error list items of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell), which no
// registry serves. Visual Studio shows them in its Error List; here the document data keeps them for the host.
// Written from the calls of DslPackage.
using System;
using Microsoft.VisualStudio.Shell;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>An entry of the error list: text, file, place and category.</summary>
	public abstract class ErrorListItem
	{
		protected ErrorListItem(string text, string document, int line, int column, TaskErrorCategory errorCategory)
		{
			Text = text;
			Document = document;
			Line = line;
			Column = column;
			ErrorCategory = errorCategory;
		}

		public string Text { get; private set; }
		public string Document { get; private set; }
		public int Line { get; private set; }
		public int Column { get; private set; }
		public TaskErrorCategory ErrorCategory { get; private set; }

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}({1},{2}): {3}: {4}", Document, Line, Column, ErrorCategory, Text);
		}
	}

	/// <summary>An error list item made of a text, for a file (the priority is not kept: nothing reads it).</summary>
	public class SimpleErrorListItem : ErrorListItem
	{
		public SimpleErrorListItem(string text, string document, TaskPriority priority, TaskErrorCategory errorCategory)
			: base(text, document, 0, 0, errorCategory)
		{
		}
	}

	/// <summary>An error list item for a message of a load or save.</summary>
	public class SerializationErrorListItem : ErrorListItem
	{
		public SerializationErrorListItem(IServiceProvider serviceProvider, SerializationMessage message)
			: base(message.Message, message.Location, message.Line, message.Column,
				message.Kind == SerializationMessageKind.Error ? TaskErrorCategory.Error : TaskErrorCategory.Warning)
		{
		}
	}
}
