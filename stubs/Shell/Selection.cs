// Stand-in for the selection side of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell): the
// monitor of the current document and view that command sets read, and the selection and help context of a
// window. Visual Studio tracks the active window frame and gives each frame a help context; there are no frames
// here, so the view whose document loaded last is the current one, and each window keeps its own help context.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>The document and view that are current, as command sets see them.</summary>
	public interface IMonitorSelectionService
	{
		object CurrentDocument { get; }
		object CurrentDocumentView { get; }
	}

	/// <summary>The package's monitor: a view makes itself current once its document has loaded.</summary>
	internal sealed class MonitorSelectionService : IMonitorSelectionService
	{
		public object CurrentDocument { get; private set; }
		public object CurrentDocumentView { get; private set; }

		internal void SetCurrent(ModelingDocView view)
		{
			CurrentDocumentView = view;
			CurrentDocument = view != null ? view.DocData : null;
		}
	}

	/// <summary>
	/// The help context of a window: the keywords given for its current selection (cleared when it changes).
	/// </summary>
	public sealed class HelpContextService : IHelpService
	{
		private readonly List<KeyValuePair<string, HelpKeywordType>> keywords = new List<KeyValuePair<string, HelpKeywordType>>();

		/// <summary>The keywords added, in order, with their kind.</summary>
		public IList<KeyValuePair<string, HelpKeywordType>> Keywords
		{
			get { return keywords.AsReadOnly(); }
		}

		public void AddContextAttribute(string name, string value, HelpKeywordType keywordType)
		{
			keywords.Add(new KeyValuePair<string, HelpKeywordType>(value, keywordType));
		}

		public void ClearContextAttributes()
		{
			keywords.Clear();
		}

		public void RemoveContextAttribute(string name, string value)
		{
			keywords.RemoveAll(k => k.Key == value);
		}

		public IHelpService CreateLocalContext(HelpContextType contextType) { return new HelpContextService(); }
		public void RemoveLocalContext(IHelpService localContext) { }
		public void ShowHelpFromKeyword(string helpKeyword) { }
		public void ShowHelpFromUrl(string helpUrl) { }
	}

	/// <summary>The selected objects of a window and its help context.</summary>
	internal sealed class WindowSelection
	{
		private readonly Action<EventArgs> onSelectionChanged;
		private object[] selected = new object[0];

		public WindowSelection(Action<EventArgs> onSelectionChanged)
		{
			this.onSelectionChanged = onSelectionChanged;
			HelpService = new HelpContextService();
		}

		public HelpContextService HelpService { get; private set; }
		public object PrimarySelection { get { return selected.FirstOrDefault(); } }
		public int Count { get { return selected.Length; } }
		public ICollection Selected { get { return (object[])selected.Clone(); } }

		public event EventHandler SelectionChanging;
		public event EventHandler SelectionChanged;

		public void Set(ICollection components, SelectionTypes selectionType)
		{
			object[] newSelection = components != null ? components.Cast<object>().ToArray() : new object[0];
			if ((selectionType & SelectionTypes.Add) != 0)
			{
				newSelection = selected.Union(newSelection).ToArray();
			}
			else if ((selectionType & SelectionTypes.Remove) != 0)
			{
				newSelection = selected.Except(newSelection).ToArray();
			}
			if (SelectionChanging != null)
			{
				SelectionChanging(this, EventArgs.Empty);
			}
			selected = newSelection;
			HelpService.ClearContextAttributes();
			onSelectionChanged(EventArgs.Empty);
			if (SelectionChanged != null)
			{
				SelectionChanged(this, EventArgs.Empty);
			}
		}
	}
}
