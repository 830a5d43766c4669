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
	/// <summary>
	/// The document and view that are current, as command sets see them (the package's service): a view makes itself
	/// current once its document has loaded.
	/// </summary>
	public sealed class MonitorSelectionService
	{
		internal MonitorSelectionService()
		{
		}

		public object CurrentDocument { get; private set; }
		public object CurrentDocumentView { get; private set; }

		internal void SetCurrent(ModelingDocView view)
		{
			CurrentDocumentView = view;
			CurrentDocument = view.DocData;
		}
	}

	/// <summary>
	/// The help context of a window: the keywords given for its current selection (cleared when it changes). Nothing
	/// here removes keywords, makes local contexts or shows help.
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

		public void RemoveContextAttribute(string name, string value) { }
		public IHelpService CreateLocalContext(HelpContextType contextType) { return null; }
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
		public ICollection Selected { get { return selected; } }

		/// <summary>Replaces the selection; the window's help context is cleared and the window told.</summary>
		public void Set(ICollection components)
		{
			selected = components.Cast<object>().ToArray();
			HelpService.ClearContextAttributes();
			onSelectionChanged(EventArgs.Empty);
		}
	}
}
