using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Globalization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ToolboxHelper
	#region ViewModelDiagramToolboxHelperBase

	/// <summary>
	/// Base class for ViewModelDiagramToolboxHelper. This class provides the
	/// virtual members that can be overridden by ViewModelDiagramToolboxHelper.
	/// Please dont make any changes to this file since changes to this file will
	/// be replaced.
	/// </summary>
	public abstract class ViewModelDiagramToolboxHelperBase
	{
		#region Fields
		/// <summary>
		/// FilterString that is attached to every toolboxitem for ViewModelDiagram
		/// </summary>
		public const String ToolboxFilterString = "ViewModelDiagram.1.1";
		/// <summary>
		/// FilterString that is attached to toolbox items which operate on the same domain class
		/// </summary>
		public const String AggregateFilterString = "Aggregate.1.1";
		/// <summary>
		/// FilterString that is attached to toolbox items which operate on the same domain class
		/// </summary>
		public const String LocateFilterString = "Locate.1.1";
		/// <summary>
		/// FilterString that is attached to toolbox items which operate on the same domain class
		/// </summary>
		public const String InheritFilterString = "Inherit.1.1";
		/// <summary>
		/// Created on first read of ToolboxStore. It is owned and disposed by this helper's cleanup
		/// handlers.
		/// </summary>
		private Store toolboxStore;
		private IServiceProvider sp;
		#endregion
		#region Constructor
		/// <summary>
		/// Constructor that takes an IServiceProvider for the current context
		/// </summary>
		/// <param name="serviceProvider">Current service provider</param>
		protected ViewModelDiagramToolboxHelperBase(IServiceProvider serviceProvider)
		{
			if (serviceProvider == null)
			{
				throw new ArgumentNullException("serviceProvider");
			}
			// Kept for creating ToolboxStore. It is never null after construction.
			this.sp = serviceProvider;
		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets the IServiceProvider for the current object
		/// </summary>
		protected IServiceProvider ServiceProvider
		{
			get { return this.sp;  }
		}
		/// <summary>
		/// The name of the default ViewModelDiagram toolbox tab (stored
		/// in the resource file of the domain model).
		/// </summary>
		public static string DefaultToolboxTabName
		{
			get
			{
				return global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager.GetString("ViewModelDiagramToolboxTab", CultureInfo.CurrentUICulture);
			}
		}
		/// <summary>
		/// The number of ViewModelDiagram toolbox items in the default ViewModelDiagram toolbox tab
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			get
			{
				// Must equal the number of cases in GetToolboxItem(string, Store), currently 5,
				// numbered 1 to 5 there.
				return 5;
			}
		}
		#endregion
		#region Virtual methods
		/// <summary>
		/// Factory method to create ModelingToolboxItem instances for all
		/// the ToolboxItems defined in the ToolboxItems section.
		///
		/// If you want to add new toolbox items, first obtain the list of
		/// ModelingToolboxItem instances created by this method, make the required changes
		/// and return the modified list 
		/// eg. IList<ModelingToolboxItem> toolboxItems = CreateToolboxItems();
		///     // Make modifications
		///     return toolboxItems;
		/// </summary>
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			// Returns an empty list. Derived classes are expected to add their items to it.
			List<ModelingToolboxItem> toolboxItems = new List<ModelingToolboxItem>();
			return toolboxItems;
		}
		/// <summary>
		/// Factory method to create an ElementGroupPrototype to be used by a
		/// Modeling ElementToolboxItem.
		/// 
		/// ElementGroupPrototypes carry information about a set of domain model
		/// elements that should be created when the toolbox item is used.  This
		/// set can contain just one element or more than one connected
		/// elements.
		/// By default, this method creates a single element based on the supplied
		/// domain class id.  If you would like to create a more elaborate prototype
		/// you can replace the body of this method with code that creates the
		/// element group you like.
		/// </summary>
		/// <param name="store">The Store used to create the ElementGroupPrototype</param>
		/// <param name="domainClassId">Guid for the DomainClassInfo to create an ElementGroupPrototype for</param>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			// The element is created in the store passed in. The prototype returned holds the
			// element group, not the live element.
			ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			ElementGroup elementGroup = new ElementGroup(store.DefaultPartition);
			elementGroup.AddGraph(element, true);
			return elementGroup.CreatePrototype();
		}
		/// <summary>
		/// Factory method to create the ModelingToolboxItems.
		/// Override this to return the ModelingToolboxItem
		/// for the supplied item id.	
		/// </summary>
		/// <param name="itemId">ItemId for the ModelingToolboxItem</param>
		/// <param name="store">Store instance to use if an ElementGroupPrototype needs to be created.</param>
		public virtual ModelingToolboxItem GetToolboxItem(string itemId, Store store)
		{
			ModelingToolboxItem toolboxItem = null;
			// A null or empty id and a null store both yield null. GetToolboxItemData turns null
			// into an UnresolvedToolboxItem exception.
			if (String.IsNullOrEmpty(itemId))
			{
				return null;
			}
			if (store == null)
			{
				return null;
			}
			ResourceManager resourceManager = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager;
			CultureInfo cultureInfo = CultureInfo.CurrentUICulture;
			// Ids must match exactly, including the namespace prefix. Any other id falls through
			// and returns null.
			switch (itemId)
			{
				case "Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelToolboxItem":
					// The Require filter on ToolboxFilterString makes the item available only to
					// designers that declare the same filter string.
					toolboxItem = new ModelingToolboxItem("Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelToolboxItem",
					1,
					resourceManager.GetString("ViewModelToolboxItem", cultureInfo), 
					ImageHelper.GetImage(resourceManager.GetObject("ViewModelToolboxBitmap", cultureInfo)) as Bitmap,
					"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxTab",
					resourceManager.GetString("ViewModelDiagramToolboxTab", cultureInfo),
					"CreateViewModelClassF1Keyword",
					resourceManager.GetString("ViewModelToolboxTooltip", cultureInfo), 
					CreateElementToolPrototype(store, Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModel.DomainClassId),
					new ToolboxItemFilterAttribute[]{new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)});
					break;
				// The Aggregate, Locate and Inherit items pass no element prototype. Each also
				// carries a relationship-specific filter string alongside the required
				// ViewModelDiagram filter.
				case "Elvelio.MvvmLight.Tools.ViewModelDiagram.AggregateToolboxItem":
					toolboxItem = new ModelingToolboxItem("Elvelio.MvvmLight.Tools.ViewModelDiagram.AggregateToolboxItem",
					2,
					resourceManager.GetString("AggregateToolboxItem", cultureInfo), 
					ImageHelper.GetImage(resourceManager.GetObject("AggregateToolboxBitmap", cultureInfo)) as Bitmap,
					"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxTab",
					resourceManager.GetString("ViewModelDiagramToolboxTab", cultureInfo),
					"AggregateF1Keyword",
					resourceManager.GetString("AggregateToolboxTooltip", cultureInfo), 
					null,
					new ToolboxItemFilterAttribute[]{new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(AggregateFilterString)});
					break;
				case "Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkToolboxItem":
					toolboxItem = new ModelingToolboxItem("Elvelio.MvvmLight.Tools.ViewModelDiagram.FrameworkToolboxItem",
					3,
					resourceManager.GetString("FrameworkToolboxItem", cultureInfo), 
					ImageHelper.GetImage(resourceManager.GetObject("FrameworkToolboxBitmap", cultureInfo)) as Bitmap,
					"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxTab",
					resourceManager.GetString("ViewModelDiagramToolboxTab", cultureInfo),
					"Framework",
					resourceManager.GetString("FrameworkToolboxTooltip", cultureInfo), 
					CreateElementToolPrototype(store, Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework.DomainClassId),
					new ToolboxItemFilterAttribute[]{new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)});
					break;
				case "Elvelio.MvvmLight.Tools.ViewModelDiagram.LocateToolboxItem":
					toolboxItem = new ModelingToolboxItem("Elvelio.MvvmLight.Tools.ViewModelDiagram.LocateToolboxItem",
					4,
					resourceManager.GetString("LocateToolboxItem", cultureInfo), 
					ImageHelper.GetImage(resourceManager.GetObject("LocateToolboxBitmap", cultureInfo)) as Bitmap,
					"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxTab",
					resourceManager.GetString("ViewModelDiagramToolboxTab", cultureInfo),
					"Locate",
					resourceManager.GetString("LocateToolboxTooltip", cultureInfo), 
					null,
					new ToolboxItemFilterAttribute[]{new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(LocateFilterString)});
					break;
				case "Elvelio.MvvmLight.Tools.ViewModelDiagram.InheritToolboxItem":
					toolboxItem = new ModelingToolboxItem("Elvelio.MvvmLight.Tools.ViewModelDiagram.InheritToolboxItem",
					5,
					resourceManager.GetString("InheritToolboxItem", cultureInfo), 
					ImageHelper.GetImage(resourceManager.GetObject("InheritToolboxBitmap", cultureInfo)) as Bitmap,
					"Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramToolboxTab",
					resourceManager.GetString("ViewModelDiagramToolboxTab", cultureInfo),
					"Inherit",
					resourceManager.GetString("InheritToolboxTooltip", cultureInfo), 
					null,
					new ToolboxItemFilterAttribute[]{new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(InheritFilterString)});
					break;
			}
			return toolboxItem;
		}
		#endregion
		#region Implementation

		/// <summary>
		/// A store to create the toolbox items locally. Created the first time a ToolboxItem
		/// is requested.
		/// </summary>
		protected Store ToolboxStore
		{
			get
			{
				// The store is built lazily and disposed when the process exits or the AppDomain
				// unloads. The cleanup nulls the field, so a later read builds a fresh store.
				if (toolboxStore == null)
				{
					toolboxStore = new Store(this.ServiceProvider);
					EventHandler cleanup = delegate(object o, EventArgs e)
					{
						if (toolboxStore != null)
							toolboxStore.Dispose();
						toolboxStore = null;
					};
					AppDomain.CurrentDomain.ProcessExit += cleanup;
					AppDomain.CurrentDomain.DomainUnload += cleanup;
					// Domain models must be loaded before CreateElementToolPrototype can create
					// elements by domain class id in this store.
					toolboxStore.LoadDomainModels(typeof(ViewModelDiagramDomainModel));
				}

				return toolboxStore;
			}
		}

		/// <summary>
		/// Keyed by item id. Unknown ids are cached as null, so they are not rebuilt on each
		/// request. A null id makes TryGetValue throw ArgumentNullException.
		/// </summary>
		Dictionary<string, ModelingToolboxItem> toolboxItemCache = new Dictionary<string, ModelingToolboxItem>();

		ModelingToolboxItem GetToolboxItem(string itemId)
		{
			ModelingToolboxItem tbItem = null;
			if (!toolboxItemCache.TryGetValue(itemId, out tbItem))
			{
				// Elements for the prototypes are created inside this transaction. It is disposed
				// without Commit, so those elements are rolled back and only the prototype
				// captured from them survives.
				using (Transaction t = ToolboxStore.TransactionManager.BeginTransaction("CreateToolboxItems"))
				{
					// This calls the public virtual overload, so subclass overrides of
					// GetToolboxItem(string, Store) are what get cached.
					toolboxItemCache[itemId] = tbItem = GetToolboxItem(itemId, ToolboxStore);
				}
			}
			return tbItem;
		}

		/// <summary>
		/// Factory method to create the ModelingToolboxItems with data in the specified format
		/// Override this to return the data of the ModelingToolboxItem
		/// for the supplied item id.
		/// </summary>
		/// <param name="itemId">ItemId for the ModelingToolboxItem</param>
		/// <param name="format">Reference to a DataFormat instance that indicates the desired format</param>
		public virtual Object GetToolboxItemData(string itemId, DataFormats.Format format)
		{
			ModelingToolboxItem toolboxItem = null;
			ResourceManager resourceManager = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager;
			CultureInfo cultureInfo = CultureInfo.CurrentUICulture;
			// Goes through the cache, so the item and its prototype are built at most once per id.
			toolboxItem = GetToolboxItem(itemId);
			if (toolboxItem != null)
			{
				ToolboxItemContainer container = new ToolboxItemContainer(toolboxItem);
				IDataObject dataFromToolboxItem = container.ToolboxData;
				// The format is matched by name. The item's data object is rebuilt from a new
				// container on every call.
				if (dataFromToolboxItem.GetDataPresent(format.Name))
				{
					return dataFromToolboxItem.GetData(format.Name);
				}
				else
				{
					String message = resourceManager.GetString("UnsupportedToolboxFormat", cultureInfo);
					// The unsupported format name is substituted into the resource message as its
					// first format argument.
					throw new InvalidOperationException(System.String.Format(cultureInfo, message, new Object[] { format.Name }));
				}
			}
			else
			{
				String message = resourceManager.GetString("UnresolvedToolboxItem", cultureInfo);
				// Raised for any id the factory returned null for, including unknown ids served
				// from the cache.
				throw new InvalidOperationException(System.String.Format(cultureInfo, message, new Object[] { itemId }));
			}
		}
		#endregion
	}
	#endregion
	#region ViewModelDiagramToolboxHelper

	/// <summary>
	/// ViewModelDiagram ToolboxHelper class
	/// </summary>
	public class ViewModelDiagramToolboxHelper : ViewModelDiagramToolboxHelperBase
	{
		/// <summary>
		/// Implements the constructor that takes the current context
		/// </summary>
		public ViewModelDiagramToolboxHelper(IServiceProvider serviceProvider) : base(serviceProvider) { }
	}
	#endregion
	#endregion
}
