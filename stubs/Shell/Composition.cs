// Stand-in for the MEF side of the Modeling SDK's shell (Microsoft.VisualStudio.Modeling.Shell:
// ModelingCompositionContainer, StandardSerializerLocator, StandardExtensionLocator, ModelingSchemaResolver), which
// no registry serves. Visual Studio composes the parts of its installed extensions; here the catalog holds the
// loaded assemblies that build on the Modeling SDK, so a DSL's exported domain model serializer is found.
// Written from the calls of DslPackage.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>The MEF container that modeling documents compose with.</summary>
	public static class ModelingCompositionContainer
	{
		private static CompositionContainer container;

		private static CompositionContainer Container
		{
			get
			{
				if (container == null)
				{
					string modelingAssembly = typeof(Store).Assembly.GetName().Name;
					IEnumerable<Assembly> parts = AppDomain.CurrentDomain.GetAssemblies()
						.Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == modelingAssembly));
					container = new CompositionContainer(new AggregateCatalog(parts.Select(a => new AssemblyCatalog(a))));
				}
				return container;
			}
		}

		public static ICompositionService CompositionService
		{
			get { return Container; }
		}

		public static ExportProvider ExportProvider
		{
			get { return Container; }
		}
	}

	/// <summary>Finds the domain model extensions of a DSL.</summary>
	public interface IExtensionLocator
	{
		IEnumerable<Type> GetExtendingDomainModels(Type domainModelType);
	}

	/// <summary>Finds the exported serializers (IDomainModelSerializer) of domain models.</summary>
	public class StandardSerializerLocator : ISerializerLocator
	{
		private readonly ExportProvider exportProvider;

		public StandardSerializerLocator(ExportProvider exportProvider)
		{
			this.exportProvider = exportProvider;
		}

		/// <summary>The exported serializer of the domain model with that XML namespace, or null.</summary>
		public IDomainModelSerializer GetSerializer(string domainModelNamespace)
		{
			return exportProvider.GetExportedValues<IDomainModelSerializer>().FirstOrDefault(s => s.DomainModelNamespace == domainModelNamespace);
		}
	}

	/// <summary>
	/// Finds the domain models that extend a DSL's. No part of this project extends one, and no contract for such
	/// extensions is exported here, so it finds none.
	/// </summary>
	public class StandardExtensionLocator : IExtensionLocator
	{
		public StandardExtensionLocator(ExportProvider exportProvider)
		{
		}

		public IEnumerable<Type> GetExtendingDomainModels(Type domainModelType)
		{
			return Enumerable.Empty<Type>();
		}
	}

	/// <summary>
	/// Finds the XML schemas of a file's namespaces. Visual Studio looks in its schema cache; there is none here,
	/// so files are read without schema validation.
	/// </summary>
	public class ModelingSchemaResolver : ISchemaResolver
	{
		public ModelingSchemaResolver(IServiceProvider serviceProvider)
		{
		}
	}
}
