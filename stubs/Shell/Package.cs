// Stand-in for the package layer of Microsoft.VisualStudio.Shell (Package, ToolWindowPane, TaskPriority,
// TaskErrorCategory). The served Microsoft.VisualStudio.Shell.15.0 can't run here: its Package.SetSite loads
// PresentationFramework (WPF), which fails under Mono. Written from the calls of DslPackage;
// what Visual Studio talks to is the real interop (IVsPackage, the OLE service provider, IVsRegisterEditors).
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell.Interop;
using IOleServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

namespace Microsoft.VisualStudio.Shell
{
	/// <summary>
	/// A Visual Studio package: sited by the host through IVsPackage.SetSite, which runs Initialize. It answers
	/// for itself, its menu command service and the services added to it, and asks the host for the rest.
	/// </summary>
	public abstract class Package : IVsPackage, IServiceProvider
	{
		private readonly ServiceContainer services;
		private IOleServiceProvider site;

		protected Package()
		{
			services = new ServiceContainer(new HostServices(this));
			services.AddService(typeof(IMenuCommandService), (container, serviceType) => new MenuCommandService(this));
		}

		/// <summary>Called once the package is sited; derived packages set themselves up here.</summary>
		protected virtual void Initialize()
		{
		}

		/// <summary>Registers an editor factory with the host (SVsRegisterEditors) under the factory's GUID.</summary>
		protected void RegisterEditorFactory(IVsEditorFactory factory)
		{
			IVsRegisterEditors registerEditors = (IVsRegisterEditors)GetService(typeof(SVsRegisterEditors));
			Guid editorGuid = factory.GetType().GUID;
			uint cookie;
			ErrorHandler.ThrowOnFailure(registerEditors.RegisterEditor(ref editorGuid, factory, out cookie));
		}

		/// <summary>The package itself, a service added to it, or else the host's service.</summary>
		protected virtual object GetService(Type serviceType)
		{
			if (serviceType.IsInstanceOfType(this))
			{
				return this;
			}
			return services.GetService(serviceType);
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			return GetService(serviceType);
		}

		#region IVsPackage
		int IVsPackage.SetSite(IOleServiceProvider psp)
		{
			site = psp;
			// Initialize runs on every call, even with a null site; the real Package initializes
			// only when given a site.
			Initialize();
			return VSConstants.S_OK;
		}

		int IVsPackage.QueryClose(out int pfCanClose)
		{
			pfCanClose = 1;
			return VSConstants.S_OK;
		}

		int IVsPackage.Close()
		{
			services.Dispose();
			return VSConstants.S_OK;
		}

		int IVsPackage.GetAutomationObject(string pszPropName, out object ppDisp)
		{
			ppDisp = null;
			return VSConstants.E_NOTIMPL;
		}

		int IVsPackage.CreateTool(ref Guid rguidPersistenceSlot)
		{
			// This is always E_NOTIMPL, while the real Package creates the tool window its
			// attributes register for that slot.
			return VSConstants.E_NOTIMPL;
		}

		int IVsPackage.ResetDefaults(uint grfFlags)
		{
			return VSConstants.S_OK;
		}

		int IVsPackage.GetPropertyPage(ref Guid rguidPage, VSPROPSHEETPAGE[] ppage)
		{
			return VSConstants.E_NOTIMPL;
		}
		#endregion

		/// <summary>The host's services, asked for through the OLE service provider the package was sited with.</summary>
		private sealed class HostServices : IServiceProvider
		{
			private readonly Package package;

			public HostServices(Package package)
			{
				this.package = package;
			}

			public object GetService(Type serviceType)
			{
				Guid serviceGuid = serviceType.GUID;
				Guid unknown = VSConstants.IID_IUnknown;
				IntPtr pointer;
				if (ErrorHandler.Failed(package.site.QueryService(ref serviceGuid, ref unknown, out pointer)))
				{
					return null;
				}
				try
				{
					return Marshal.GetObjectForIUnknown(pointer);
				}
				finally
				{
					Marshal.Release(pointer);
				}
			}
		}
	}

	/// <summary>
	/// A tool window: it asks its service provider (the package) for services.
	/// </summary>
	public abstract class ToolWindowPane : IServiceProvider
	{
		private readonly IServiceProvider provider;

		protected ToolWindowPane(IServiceProvider provider)
		{
			this.provider = provider;
		}

		protected virtual object GetService(Type serviceType)
		{
			return provider.GetService(serviceType);
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			return GetService(serviceType);
		}
	}

	/// <summary>Priority of an error list item.</summary>
	public enum TaskPriority
	{
		Normal
	}

	/// <summary>Category of an error list item.</summary>
	public enum TaskErrorCategory
	{
		Error,
		Warning
	}
}
