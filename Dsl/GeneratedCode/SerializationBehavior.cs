using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Resources;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ViewModelDiagramSerializationBehaviorBase class

	/// <summary>
	/// A serialization behavior for the ViewModelDiagram DSL.
	/// </summary>
	public abstract class ViewModelDiagramSerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// DomainModel XML namespace.
		/// </summary>
		public const string DomainModelXmlNamespace = "http://schemas.microsoft.com/dsltools/ViewModelDiagram";
		/// <summary>
		/// Shared by every instance and subclass. It is filled once on first read of AllSerializers
		/// and never rebuilt, so whichever subclass reads it first decides which custom serializers
		/// are included.
		/// </summary>
		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes; // List of all serializers in this behavior.
		/// <summary>
		/// Shared across instances and filled on first read of AllNamespaces. It holds exactly one
		/// entry mapping DomainModelXmlNamespace to the domain model type.
		/// </summary>
		private static List<DomainXmlSerializerNamespaceEntry> namespaceEntries; // List of all namespaces in this behavior.

		/// <summary>
		/// Initializes a new instance of the <see cref="ViewModelDiagramSerializationBehaviorBase"/> class.
		/// </summary>
		protected ViewModelDiagramSerializationBehaviorBase()
		{
		}

		#region Custom deserializer directory initialization

		/// <summary>
		/// Must be implemented for deserializing domain models that have custom serializer.
		/// </summary>
		/// <returns>Collection of serializer information for this domain model's custom serializers (ephemera classes).</returns>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			// Null means there are no custom serializers. AllSerializers treats null the same as
			// an empty collection.
			[DebuggerStepThrough]
			get { return null; }
		}

		#endregion
		#region Domain type based serialization support


		/// <summary>
		/// AllSerializers property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				// CustomSerializerTypes is read only here, on the first access. Overriding it
				// changes nothing once the static list exists.
				if (serializerTypes == null)
				{
					ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> customTypes = CustomSerializerTypes;
					int customTypesCount = customTypes == null ? 0 : customTypes.Count;
					// The base capacity of 22 is the count of built-in entries added below: 7
					// classes, 9 relationships and 6 shapes. With 3 custom entries the capacity is
					// 25, so the list does not grow while being filled. Adding or removing a
					// built-in entry means updating this number.
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>(22 + customTypesCount);

					// Add serializers for all classes.
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Model.DomainClassId, typeof(ModelSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ViewModel.DomainClassId, typeof(ViewModelSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ViewModelProperty.DomainClassId, typeof(ViewModelPropertySerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ViewModelCommand.DomainClassId, typeof(ViewModelCommandSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ViewModelEvent.DomainClassId, typeof(ViewModelEventSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ViewModelNamespace.DomainClassId, typeof(ViewModelNamespaceSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Framework.DomainClassId, typeof(FrameworkSerializer)));

					// Add serializers for all relationships.
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ModelHasViewModels.DomainClassId, typeof(ModelHasViewModelsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ViewModelHasViewModelProperty.DomainClassId, typeof(ViewModelHasViewModelPropertySerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ViewModelHasViewModelCommand.DomainClassId, typeof(ViewModelHasViewModelCommandSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ViewModelHasViewModelNamespace.DomainClassId, typeof(ViewModelHasViewModelNamespaceSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ViewModelHasViewModelEvent.DomainClassId, typeof(ViewModelHasViewModelEventSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Aggregate.DomainClassId, typeof(AggregateSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ModelHasFrameworks.DomainClassId, typeof(ModelHasFrameworksSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Locate.DomainClassId, typeof(LocateSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Inherit.DomainClassId, typeof(InheritSerializer)));

					// Add serializers for all shapes.
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ViewModelShape.DomainClassId, typeof(ViewModelShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(FrameworkShape.DomainClassId, typeof(FrameworkShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ViewModelConnector.DomainClassId, typeof(ViewModelConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(LocateConnector.DomainClassId, typeof(LocateConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(InheritConnector.DomainClassId, typeof(InheritConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ViewModelDiagramDiagram.DomainClassId, typeof(ViewModelDiagramDiagramSerializer)));
					// Custom serializers always come after the built-in ones. A null or empty
					// custom collection adds nothing.
					if (customTypesCount > 0)
					{
						serializerTypes.AddRange(customTypes);
					}
				}
				// Each call returns a new read-only wrapper over the same static list, so callers
				// cannot add or remove serializers through it.
				return serializerTypes.AsReadOnly();
			}
		}

		/// <summary>
		/// AllNamespaces property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces
		{
			get
			{
				if (namespaceEntries == null)
				{
					namespaceEntries = new List<DomainXmlSerializerNamespaceEntry>();
					namespaceEntries.Add(new DomainXmlSerializerNamespaceEntry(DomainModelXmlNamespace, typeof(ViewModelDiagramDomainModel)));
				}
				return namespaceEntries.AsReadOnly();
			}
		}
		#endregion
	}
	#endregion

	#region ViewModelDiagramSerializationBehavior class
	/// <summary>
	/// A serialization behavior that is specific to the model type it extends.
	/// You can use this to implement semantic model element monikerization.
	/// </summary>
	public sealed class ViewModelDiagramSerializationBehavior : ViewModelDiagramSerializationBehaviorBase
	{
		/// <summary>
		/// Created on first read of Instance and then reused for the life of the AppDomain.
		/// </summary>
		private static ViewModelDiagramSerializationBehavior instance;
		/// <summary>
		/// Get the singleton instance of this class.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static ViewModelDiagramSerializationBehavior Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new ViewModelDiagramSerializationBehavior();
				}
				return instance;
			}
		}
		/// <summary>
		/// Private, so Instance is the only way to obtain this behavior.
		/// </summary>
		private ViewModelDiagramSerializationBehavior()
		{
		}
	}
	#endregion

	#region ViewModelDiagramSerializationBehaviorMonikerResolverBase class
	/// <summary>
	/// The moniker resolver for the domain model. This provides the default monikerization for semantic model elements.
	/// </summary>
	public class ViewModelDiagramSerializationBehaviorMonikerResolverBase : SimpleMonikerResolver
	{
		private DomainXmlSerializerDirectory directory;

		/// <summary>
		/// Initializes a new instance of the <see cref="ViewModelDiagramSerializationBehaviorMonikerResolverBase"/> class.
		/// </summary>
		/// <param name="store">store whose elements are to be resolved.</param>
		/// <param name="directory">The serializer directory.</param>
		public ViewModelDiagramSerializationBehaviorMonikerResolverBase(Store store,
			DomainXmlSerializerDirectory directory)
			: base(store)
		{
			// A resolver without a directory cannot find serializers, so it is rejected here
			// rather than failing later on first lookup.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			this.directory = directory;
		}

		/// <summary>
		/// Returns a value indicating whether given element can be monikerized.
		/// </summary>
		/// <param name="domainClassInfo">DomainClassInfo of given element.</param>
		/// <returns>True if given element can be monikerized.</returns>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			// Disposed resolvers, a missing directory and null class info all report "not
			// monikerized" instead of throwing.
			if (this.IsDisposed
				|| this.directory == null
				|| domainClassInfo == null)
			{
				return false;
			}
			// Only classes whose serializer defines a non-empty moniker tag name are monikerized.
			// A class with no registered serializer never is.
			DomainClassXmlSerializer serializer = this.directory.GetSerializer(domainClassInfo.Id);
			// need to monikerize if the serializer has a moniker tag name.
			return serializer != null && !string.IsNullOrEmpty(serializer.MonikerTagName);
		}

		/// <summary>
		/// Calculates the qualified name of given element.
		/// </summary>
		/// <param name="mel">The element.</param>
		/// <returns>The qualified name</returns>
		protected override string CalculateQualifiedName(ModelElement mel)
		{
			// Every early exit returns string.Empty rather than null.
			if (this.IsDisposed
				|| this.directory == null
				|| mel == null)
			{
				return string.Empty;
			}
			string name = string.Empty; // It is a string.Empty, not to be get confused with null: the calling code is asserting on not null.
			DomainClassXmlSerializer serializer = this.directory.GetSerializer(mel.GetDomainClass().Id);
			// A class with no registered serializer also yields string.Empty.
			if (serializer != null)
			{
				name = serializer.CalculateQualifiedName(this.directory, mel);
			}
			return name;
		}

		/// <summary>
		/// Called when a moniker cannot be resolved.
		/// </summary>
		/// <param name="serializationResult">The serialization context.</param>
		/// <param name="moniker">The moniker.</param>
		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			// With no result to record into, the unresolved moniker is silently ignored. The base
			// handler is not called here.
			if (serializationResult != null)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
			}
		}

		/// <summary>
		/// Called when a moniker is resolved to an element other than the one from which the moniker was computed.
		/// </summary>
		/// <param name="serializationResult">The serialization context.</param>
		/// <param name="moniker">The moniker.</param>
		protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);
			}
			// The base handler runs whether or not the message was recorded.
			base.OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
		}

		/// <summary>
		/// Called when the moniker is already in use by another element.
		/// </summary>
		/// <param name="context">The serialization context.</param>
		/// <param name="moniker">The moniker.</param>
		/// <param name="element1">The element.</param>
		/// <param name="element2">The element.</param>
		protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			if (context != null)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);
			}
			// The base handler runs even when context is null, so its behavior for ambiguous
			// monikers is kept.
			base.OnAmbiguousMoniker(context, moniker, element1, element2);
		}

		/// <summary>
		/// The message used when a moniker cannot be resolved.
		/// </summary>
		/// <value>The message used when a moniker cannot be resolved.</value>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected override string UnresolvedMonikerExceptionMessage
		{
			// Looked up from the serialization messages resource by the key "CannotOpenDocument"
			// in the current UI culture on every read.
			[DebuggerStepThrough]
			get { return ViewModelDiagramSerializationBehaviorSerializationMessages.ResourceManager.GetString("CannotOpenDocument"); }
		}
	}
	#endregion
}
