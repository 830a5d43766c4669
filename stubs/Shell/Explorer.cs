// Stand-in for the model explorer of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell:
// ModelExplorerToolWindow, ModelExplorerTreeContainer, IElementVisitor, ExplorerElementVisitor), which no registry
// serves. The explorer is a WinForms TreeView of the current document's model: the root elements that
// FindRootElements gives and, below each element, the elements it embeds, each visited by the element visitor.
// Written from the calls of DslPackage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>The tool window of the model explorer: it shows the tree of the current document's model.</summary>
	public abstract class ModelExplorerToolWindow : ToolWindowPane
	{
		private readonly WindowSelection selection;
		private ModelExplorerTreeContainer treeContainer;

		protected ModelExplorerToolWindow(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
			selection = new WindowSelection(OnSelectionChanged);
		}

		/// <summary>The title of the window.</summary>
		public virtual string WindowTitle
		{
			get { return string.Empty; }
		}

		/// <summary>Resource id of the bitmap strip of the window's images.</summary>
		protected virtual int BitmapResource
		{
			get { return 0; }
		}

		/// <summary>Index of the window's image in the strip.</summary>
		protected virtual int BitmapIndex
		{
			get { return 0; }
		}

		/// <summary>Whether the window has been shown.</summary>
		public bool IsVisible { get; private set; }

		/// <summary>The control the window shows: the tree container, made on first use.</summary>
		public IWin32Window Window
		{
			get { return TreeContainer; }
		}

		private ModelExplorerTreeContainer TreeContainer
		{
			get
			{
				if (treeContainer == null)
				{
					treeContainer = CreateTreeContainer();
					treeContainer.ObjectModelBrowser.AfterSelect += (sender, e) => selection.Set(new[] { e.Node.Tag });
				}
				return treeContainer;
			}
		}

		protected abstract ModelExplorerTreeContainer CreateTreeContainer();

		/// <summary>Shows the window (its control is created) with the tree of the current document's model.</summary>
		public void Show()
		{
			TreeContainer.CreateControl();
			ModelingDocData docData = ((MonitorSelectionService)GetService(typeof(MonitorSelectionService))).CurrentDocument as ModelingDocData;
			TreeContainer.Populate(docData != null ? docData.Store : null);
			IsVisible = true;
		}

		#region Selection
		public object PrimarySelection
		{
			get { return selection.PrimarySelection; }
		}

		public ICollection GetSelectedComponents()
		{
			return selection.Selected;
		}

		/// <summary>The help context of the window's selection.</summary>
		protected IHelpService SelectionHelpService
		{
			get { return selection.HelpService; }
		}

		protected virtual void OnSelectionChanged(EventArgs e)
		{
		}
		#endregion

		/// <summary>The window's help context, else what its service provider gives.</summary>
		protected override object GetService(Type serviceType)
		{
			if (serviceType == typeof(IHelpService))
			{
				return selection.HelpService;
			}
			return base.GetService(serviceType);
		}
	}

	/// <summary>The control of the model explorer: a tree of model elements.</summary>
	public abstract class ModelExplorerTreeContainer : UserControl
	{
		protected ModelExplorerTreeContainer(IServiceProvider serviceProvider)
		{
			ObjectModelBrowser = new TreeView();
			Controls.Add(ObjectModelBrowser);
		}

		/// <summary>The tree; each node's Tag is its element.</summary>
		public TreeView ObjectModelBrowser { get; private set; }

		protected abstract IElementVisitor CreateElementVisitor();

		/// <summary>The domain class of the root elements.</summary>
		protected abstract Guid RootElementDomainClassId { get; }

		/// <summary>The context menu of the tree.</summary>
		protected virtual CommandID ContextMenuCommandId
		{
			get { return null; }
		}

		protected virtual IList FindRootElements(Store store)
		{
			return store.ElementDirectory.FindElements(RootElementDomainClassId);
		}

		/// <summary>Builds the tree of the store's root elements (an empty tree without a store: no document is open).</summary>
		internal void Populate(Store store)
		{
			ObjectModelBrowser.Nodes.Clear();
			if (store != null)
			{
				IElementVisitor visitor = CreateElementVisitor();
				foreach (ModelElement root in FindRootElements(store))
				{
					Walk(visitor, root, null);
				}
			}
		}

		private static void Walk(IElementVisitor visitor, ModelElement element, ModelElement parent)
		{
			visitor.Visit(element, parent);
			foreach (DomainRoleInfo role in element.GetDomainClass().AllDomainRolesPlayed.Where(r => r.IsEmbedding))
			{
				foreach (ElementLink link in DomainRoleInfo.GetElementLinks(element, role.Id))
				{
					Walk(visitor, DomainRoleInfo.GetRolePlayer(link, role.OppositeDomainRole.Id), element);
				}
			}
		}
	}

	/// <summary>Visits the elements of a model tree.</summary>
	public interface IElementVisitor
	{
		/// <summary>Visits an element reached from its parent (null for a root).</summary>
		void Visit(ModelElement element, ModelElement parent);
	}

	/// <summary>Adds a node to the explorer's tree for each element visited, under its parent's node.</summary>
	public class ExplorerElementVisitor : IElementVisitor
	{
		private readonly ModelExplorerTreeContainer container;
		private readonly Dictionary<ModelElement, TreeNode> nodes = new Dictionary<ModelElement, TreeNode>();

		public ExplorerElementVisitor(ModelExplorerTreeContainer container)
		{
			this.container = container;
		}

		public void Visit(ModelElement element, ModelElement parent)
		{
			TreeNodeCollection siblings = parent != null ? nodes[parent].Nodes : container.ObjectModelBrowser.Nodes;
			TreeNode node = new TreeNode(GetText(element)) { Tag = element };
			siblings.Add(node);
			nodes.Add(element, node);
		}

		/// <summary>The element's name, if its class has one, else its class's name.</summary>
		private static string GetText(ModelElement element)
		{
			DomainPropertyInfo name = element.GetDomainClass().NameDomainProperty;
			string text = name != null ? name.GetValue(element) as string : null;
			return string.IsNullOrEmpty(text) ? element.GetDomainClass().Name : text;
		}
	}
}
