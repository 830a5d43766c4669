// Stand-in for the document views of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell: ModelingDocView,
// SingleDiagramDocView), which no registry serves. A view loads when its document data has loaded and then becomes
// the current view of the package's selection monitor; its selection is set through ISelectionService. Nothing is
// painted: the view holds the diagram it shows. Written from the calls of DslPackage.
using System;
using System.Collections;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>A view of a DSL document, with its selection and help context.</summary>
	public abstract class ModelingDocView : IServiceProvider, ISelectionService
	{
		private readonly IServiceProvider serviceProvider;
		private readonly WindowSelection selection;

		protected ModelingDocView(ModelingDocData docData, IServiceProvider serviceProvider)
		{
			DocData = docData;
			this.serviceProvider = serviceProvider;
			selection = new WindowSelection(OnSelectionChanged);
			docData.DocViews.Add(this);
		}

		public ModelingDocData DocData { get; private set; }

		/// <summary>Whether the view loaded once its document data did.</summary>
		public bool IsLoaded { get; private set; }

		/// <summary>Sets up the view once its document has loaded; false if it can't show it.</summary>
		protected virtual bool LoadView()
		{
			return true;
		}

		internal void OnDocumentLoaded()
		{
			IsLoaded = LoadView();
			if (IsLoaded)
			{
				((MonitorSelectionService)GetService(typeof(MonitorSelectionService))).SetCurrent(this);
			}
		}

		/// <summary>The context menu of the view.</summary>
		protected virtual CommandID ContextMenuId
		{
			get { return null; }
		}

		#region Selection
		public object PrimarySelection
		{
			get { return selection.PrimarySelection; }
		}

		/// <summary>The help context of the view's selection.</summary>
		protected IHelpService SelectionHelpService
		{
			get { return selection.HelpService; }
		}

		protected virtual void OnSelectionChanged(EventArgs e)
		{
		}

		public ICollection GetSelectedComponents() { return selection.Selected; }
		int ISelectionService.SelectionCount { get { return selection.Selected.Count; } }
		bool ISelectionService.GetComponentSelected(object component) { return ((IList)selection.Selected).Contains(component); }

		/// <summary>Replaces the selection (whatever the selection type); nothing here listens to its events.</summary>
		public void SetSelectedComponents(ICollection components) { selection.Set(components); }
		void ISelectionService.SetSelectedComponents(ICollection components, SelectionTypes selectionType) { selection.Set(components); }
		/// <summary>
		/// Handlers added here are dropped and never called, unlike the Modeling SDK's view, which
		/// raises SelectionChanging and SelectionChanged when its selection changes.
		/// </summary>
		event EventHandler ISelectionService.SelectionChanging { add { } remove { } }
		event EventHandler ISelectionService.SelectionChanged { add { } remove { } }
		#endregion

		/// <summary>The view's help context, else what its service provider gives.</summary>
		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(IHelpService))
			{
				return selection.HelpService;
			}
			return serviceProvider.GetService(serviceType);
		}
	}

	/// <summary>A view that shows one diagram.</summary>
	public abstract class SingleDiagramDocView : ModelingDocView
	{
		protected SingleDiagramDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}

		/// <summary>The diagram the view shows.</summary>
		public Diagram Diagram { get; set; }

		/// <summary>The name of the DSL's toolbox tab.</summary>
		protected virtual string DefaultToolboxTabName
		{
			get { return string.Empty; }
		}

		/// <summary>The number of items in the DSL's toolbox tab.</summary>
		protected virtual int DefaultToolboxTabToolboxItemsCount
		{
			get { return 0; }
		}
	}
}
