// Stand-in for the Modeling SDK's XML serialization framework (Microsoft.VisualStudio.Modeling):
// serializer directory and behaviors, the base class and relationship serializers that the generated
// serializers of Dsl derive from, the serialization context, result and messages, and monikers
// with their resolver. Written from the calls that Dsl makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling
{
	#region Directory and behaviors
	/// <summary>The serializers of one domain model and the XML namespaces it writes.</summary>
	public abstract class DomainXmlSerializationBehavior
	{
		public abstract ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers { get; }
		public abstract ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces { get; }
	}

	/// <summary>Which serializer type serializes a domain class.</summary>
	public class DomainXmlSerializerDirectoryEntry
	{
		public DomainXmlSerializerDirectoryEntry(Guid domainClassId, Type serializerType)
		{
			DomainClassId = domainClassId;
			SerializerType = serializerType;
		}

		public Guid DomainClassId { get; private set; }
		public Type SerializerType { get; private set; }
	}

	/// <summary>The XML namespace of a domain model.</summary>
	public class DomainXmlSerializerNamespaceEntry
	{
		public DomainXmlSerializerNamespaceEntry(string xmlNamespace, Type domainModelType)
		{
			XmlNamespace = xmlNamespace;
			DomainModelType = domainModelType;
		}

		public string XmlNamespace { get; private set; }
		public Type DomainModelType { get; private set; }
	}

	/// <summary>Finds the serializer of a domain class among the behaviors added.</summary>
	public class DomainXmlSerializerDirectory
	{
		private readonly Dictionary<Guid, Type> serializerTypes = new Dictionary<Guid, Type>();
		private readonly Dictionary<Guid, DomainClassXmlSerializer> serializers = new Dictionary<Guid, DomainClassXmlSerializer>();
		private readonly List<DomainXmlSerializerNamespaceEntry> namespaces = new List<DomainXmlSerializerNamespaceEntry>();

		public void AddBehavior(DomainXmlSerializationBehavior behavior)
		{
			foreach (DomainXmlSerializerDirectoryEntry entry in behavior.AllSerializers)
			{
				serializerTypes[entry.DomainClassId] = entry.SerializerType;
			}
			namespaces.AddRange(behavior.AllNamespaces);
		}

		public IList<DomainXmlSerializerNamespaceEntry> Namespaces
		{
			get { return namespaces.AsReadOnly(); }
		}

		/// <summary>The (one, reused) serializer of the domain class, or null if there is none.</summary>
		public DomainClassXmlSerializer GetSerializer(Guid domainClassId)
		{
			DomainClassXmlSerializer serializer;
			if (!serializers.TryGetValue(domainClassId, out serializer))
			{
				Type type;
				if (!serializerTypes.TryGetValue(domainClassId, out type))
				{
					return null;
				}
				serializers[domainClassId] = serializer = (DomainClassXmlSerializer)Activator.CreateInstance(type);
			}
			return serializer;
		}
	}

	/// <summary>Settings of the root element of a file: its namespace and the version written.</summary>
	public class RootElementSettings
	{
		public string SchemaTargetNamespace { get; set; }
		public Version Version { get; set; }
	}
	#endregion

	#region Serializer bases
	/// <summary>
	/// Base of the serializers of domain classes; the generated serializers override its members.
	/// </summary>
	public abstract class DomainClassXmlSerializer
	{
		public virtual void Reset() { }
		public virtual string XmlTagName { get { return string.Empty; } }
		public virtual string MonikerTagName { get { return string.Empty; } }
		public virtual string MonikerAttributeName { get { return string.Empty; } }

		public virtual void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			SerializationUtilities.Skip(reader);
		}

		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader) { }
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader) { }

		public virtual ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return null; }
		protected virtual ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return null; }

		public virtual Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) { return null; }
		protected virtual Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) { return null; }

		/// <summary>Writes the element as a nested (not root) element.</summary>
		public void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Write(serializationContext, element, writer, null);
		}

		public virtual void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			writer.WriteStartElement(XmlTagName);
			WritePropertiesAsAttributes(serializationContext, element, writer);
			WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { }
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { }

		public virtual void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) { }

		public virtual string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			return element.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		public virtual string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Base of the serializers of domain relationships.
	/// </summary>
	public abstract class DomainRelationshipXmlSerializer : DomainClassXmlSerializer
	{
		public virtual ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return null; }

		/// <summary>Makes the moniker of a reference read from a file.</summary>
		public virtual Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			return new Moniker(new MonikerKey(monikerString, Guid.Empty, domainClassId, store), store);
		}

		/// <summary>The qualified name written for a reference to the target element.</summary>
		public virtual string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			return serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id).CalculateQualifiedName(serializationContext.Directory, targetElement);
		}

		public virtual bool SerializesId { get { return false; } }
		public virtual bool UsesFullForm { get { return false; } }
	}
	#endregion

	#region Context, result, messages
	/// <summary>The directory, file and result of one load or save.</summary>
	public class SerializationContext
	{
		public SerializationContext(DomainXmlSerializerDirectory directory, string location, SerializationResult result)
		{
			Directory = directory;
			Location = location;
			Result = result;
		}

		public DomainXmlSerializerDirectory Directory { get; private set; }
		public string Location { get; private set; }
		public SerializationResult Result { get; private set; }
		public bool WriteOptionalPropertiesWithDefaultValue { get; set; }
	}

	public enum SerializationMessageKind
	{
		Warning,
		Error
	}

	/// <summary>A problem met while loading or saving, with where it was met.</summary>
	public class SerializationMessage
	{
		public SerializationMessage(SerializationMessageKind kind, string message, string location, int line, int column)
		{
			Kind = kind;
			Message = message;
			Location = location;
			Line = line;
			Column = column;
		}

		public SerializationMessageKind Kind { get; private set; }
		public string Message { get; private set; }
		public string Location { get; private set; }
		public int Line { get; private set; }
		public int Column { get; private set; }

		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{0}({1},{2}): {3}: {4}", Location, Line, Column, Kind, Message);
		}
	}

	/// <summary>The messages of a load or save; an error message makes it fail.</summary>
	public class SerializationResult : IEnumerable<SerializationMessage>
	{
		private readonly List<SerializationMessage> messages = new List<SerializationMessage>();

		public bool Failed { get; set; }
		public Encoding Encoding { get; set; }

		internal void Add(SerializationMessage message)
		{
			messages.Add(message);
			if (message.Kind == SerializationMessageKind.Error)
			{
				Failed = true;
			}
		}

		public IEnumerator<SerializationMessage> GetEnumerator() { return messages.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>Thrown when a load failed; its message lists the result's messages.</summary>
	public class SerializationException : Exception
	{
		public SerializationException(SerializationResult serializationResult)
			: base(string.Join(Environment.NewLine, serializationResult.Select(m => m.ToString())))
		{
			SerializationResult = serializationResult;
		}

		public SerializationResult SerializationResult { get; private set; }
	}

	/// <summary>Helpers the serializers call to move through XML, convert values and log messages.</summary>
	public static class SerializationUtilities
	{
		public static void AddMessage(SerializationContext serializationContext, SerializationMessageKind kind, string message, IXmlLineInfo lineInfo)
		{
			AddMessage(serializationContext.Result, serializationContext.Location, kind, message, lineInfo != null ? lineInfo.LineNumber : 0, lineInfo != null ? lineInfo.LinePosition : 0);
		}

		public static void AddMessage(SerializationResult serializationResult, string location, SerializationMessageKind kind, string message, int line, int column)
		{
			serializationResult.Add(new SerializationMessage(kind, message, location, line, column));
		}

		/// <summary>Moves past the current element (its whole subtree) to the next element or end tag.</summary>
		public static void Skip(XmlReader reader)
		{
			if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
			{
				reader.Skip();
			}
			else
			{
				reader.Read();
			}
			MoveToElementOrEnd(reader);
		}

		/// <summary>Moves into the current element, to its first child element or its end tag.</summary>
		public static void SkipToFirstChild(XmlReader reader)
		{
			reader.Read();
			MoveToElementOrEnd(reader);
		}

		private static void MoveToElementOrEnd(XmlReader reader)
		{
			while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
			{
				reader.Read();
			}
		}

		/// <summary>Converts an attribute's text to a value of type T; false if it can't.</summary>
		public static bool TryGetValue<T>(SerializationContext serializationContext, string input, out T value)
		{
			try
			{
				value = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(input);
				return typeof(T) != typeof(bool) || bool.TrueString.Equals(input, StringComparison.OrdinalIgnoreCase) || bool.FalseString.Equals(input, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception exception) when (exception is FormatException || exception is NotSupportedException || exception is ArgumentException || exception.InnerException is FormatException)
			{
				value = default(T);
				return false;
			}
		}

		/// <summary>The text written for a value (booleans in lower case).</summary>
		public static string GetString<T>(SerializationContext serializationContext, T value)
		{
			if (value is bool)
			{
				return XmlConvert.ToString((bool)(object)value);
			}
			return TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
		}

		/// <summary>Declares, on the root element, the namespaces of the other domain models in the directory.</summary>
		public static void WriteDomainModelNamespaces(DomainXmlSerializerDirectory directory, XmlWriter writer, string rootElementNamespace)
		{
			int i = 0;
			foreach (DomainXmlSerializerNamespaceEntry entry in directory.Namespaces.Where(n => n.XmlNamespace != rootElementNamespace))
			{
				writer.WriteAttributeString("xmlns", "dm" + i++, null, entry.XmlNamespace);
			}
		}

		/// <summary>The element's name, if its class has one, else its Id.</summary>
		public static string GetElementName(ModelElement element)
		{
			if (element == null)
			{
				return string.Empty;
			}
			DomainPropertyInfo name = element.GetDomainClass().NameDomainProperty;
			return name != null ? (string)name.GetValue(element) : element.Id.ToString("D", CultureInfo.CurrentCulture);
		}
	}
	#endregion

	#region Monikers
	/// <summary>What a moniker names: a qualified name, the relationship it is read for and the class it should resolve to.</summary>
	public class MonikerKey : IEquatable<MonikerKey>
	{
		public MonikerKey(string monikerName, Guid domainRelationshipId, Guid domainClassId, Store store)
		{
			MonikerName = monikerName;
			DomainRelationshipId = domainRelationshipId;
			DomainClassId = domainClassId;
			Store = store;
		}

		public string MonikerName { get; private set; }
		public Guid DomainRelationshipId { get; private set; }
		public Guid DomainClassId { get; private set; }
		public Store Store { get; private set; }

		public bool Equals(MonikerKey other)
		{
			return other != null && MonikerName == other.MonikerName && DomainClassId == other.DomainClassId && DomainRelationshipId == other.DomainRelationshipId;
		}

		public override bool Equals(object obj) { return Equals(obj as MonikerKey); }
		public override int GetHashCode() { return (MonikerName ?? string.Empty).GetHashCode() ^ DomainClassId.GetHashCode(); }
	}

	/// <summary>A reference, read from a file, to an element not yet known: a role of a link waits for it.</summary>
	public class Moniker
	{
		public Moniker(MonikerKey key, Store store)
		{
			Key = key;
			Store = store;
		}

		public MonikerKey Key { get; private set; }
		public Store Store { get; private set; }
		public string MonikerName { get { return Key.MonikerName; } }
		public string Location { get; set; }
		public int Line { get; set; }
		public int Column { get; set; }
		public ElementLink Link { get; internal set; }
		public Guid DomainRoleId { get; internal set; }

		public override string ToString()
		{
			return MonikerName;
		}
	}

	/// <summary>Resolves monikers to elements.</summary>
	public interface IMonikerResolver
	{
		ModelElement ResolveMoniker(Moniker moniker);
	}

	/// <summary>Two elements have the same qualified name.</summary>
	public class AmbiguousMonikerException : Exception
	{
		public AmbiguousMonikerException(string moniker, ModelElement element)
			: base(moniker)
		{
			Moniker = moniker;
			Element = element;
		}

		/// <summary>The qualified name used twice.</summary>
		public string Moniker { get; private set; }

		/// <summary>The element that already had the name.</summary>
		public ModelElement Element { get; private set; }
	}

	/// <summary>
	/// Resolves monikers by the qualified names of the store's elements; derived classes say which
	/// elements have qualified names and what they are, and report what can't be resolved.
	/// </summary>
	public class SimpleMonikerResolver : IMonikerResolver, IDisposable
	{
		private readonly Store store;
		private readonly Dictionary<string, ModelElement> names = new Dictionary<string, ModelElement>(StringComparer.CurrentCulture);

		public SimpleMonikerResolver(Store store)
		{
			this.store = store;
		}

		protected bool IsDisposed { get; private set; }

		/// <summary>A moniker that starts with a slash is qualified from the root.</summary>
		public static bool IsFullyQualified(string moniker)
		{
			return !string.IsNullOrEmpty(moniker) && moniker[0] == '/';
		}

		protected virtual bool CanBeMonikerized(DomainClassInfo domainClassInfo) { return false; }
		protected virtual string CalculateQualifiedName(ModelElement mel) { return string.Empty; }
		protected virtual void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker) { }
		protected virtual void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker) { }
		protected virtual string UnresolvedMonikerExceptionMessage { get { return string.Empty; } }

		/// <summary>Without a context (outside a load) an ambiguous name is thrown; a load has logged it.</summary>
		protected virtual void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			if (context == null)
			{
				throw new AmbiguousMonikerException(moniker, element1);
			}
		}

		/// <summary>Adds the element's qualified name to the table.</summary>
		public void ProcessAddedElement(ModelElement element)
		{
			ProcessAddedElement(null, element);
		}

		internal void ProcessAddedElement(SerializationContext context, ModelElement element)
		{
			if (element.IsDeleted || !CanBeMonikerized(element.GetDomainClass()))
			{
				return;
			}
			string name = CalculateQualifiedName(element);
			if (string.IsNullOrEmpty(name))
			{
				return;
			}
			ModelElement existing;
			if (names.TryGetValue(name, out existing) && existing != element)
			{
				OnAmbiguousMoniker(context, name, existing, element);
				return;
			}
			names[name] = element;
		}

		public void Reset()
		{
			names.Clear();
		}

		public ModelElement ResolveMoniker(Moniker moniker)
		{
			ModelElement element;
			if (!names.TryGetValue(moniker.MonikerName, out element) || element.IsDeleted)
			{
				return null;
			}
			return moniker.Key.DomainClassId == Guid.Empty || element.GetDomainClass().IsDerivedFrom(moniker.Key.DomainClassId) ? element : null;
		}

		/// <summary>
		/// Names the store's elements, then gives each waiting link role the element its moniker names;
		/// a moniker that names nothing, or that duplicates a link, takes its link away and is reported.
		/// </summary>
		public void ResolveMonikers(SerializationContext context)
		{
			foreach (ModelElement element in store.ElementDirectory.AllElements)
			{
				ProcessAddedElement(context, element);
			}
			foreach (Moniker moniker in store.PendingMonikers.Where(m => m.Store == store).ToList())
			{
				store.PendingMonikers.Remove(moniker);
				ElementLink link = moniker.Link;
				if (link == null || link.IsDeleted)
				{
					continue;
				}
				ModelElement target = ResolveMoniker(moniker);
				if (target == null)
				{
					OnUnresolvedMoniker(context.Result, moniker);
					link.Delete();
					continue;
				}
				DomainRoleInfo role = store.DomainDataDirectory.GetDomainRole(moniker.DomainRoleId);
				ModelElement source = DomainRoleInfo.GetRolePlayer(link, role.OppositeDomainRole.Id);
				bool duplicate = source != null && DomainRoleInfo.GetElementLinks(source, role.OppositeDomainRole.Id)
					.Any(l => l != link && l.GetType() == link.GetType() && DomainRoleInfo.GetRolePlayer(l, role.Id) == target);
				if (duplicate)
				{
					OnMonikerResolvedToDuplicateLink(context.Result, moniker);
					link.Delete();
					continue;
				}
				DomainRoleInfo.SetRolePlayer(link, role.Id, target);
			}
		}

		public void Dispose()
		{
			IsDisposed = true;
			names.Clear();
		}
	}
	#endregion

	#region Locators and domain model serializers
	/// <summary>Finds schemas for the namespaces of a file.</summary>
	public interface ISchemaResolver
	{
	}

	/// <summary>Finds the serializer of a domain model by its XML namespace.</summary>
	public interface ISerializerLocator
	{
	}

	/// <summary>Loads and saves the models of one domain model; a modeling host finds it as a MEF export.</summary>
	public interface IDomainModelSerializer
	{
		string DomainModelNamespace { get; }
		bool IsSerializable { get; }
		Type DomainModelType { get; }
		string ModelFileExtension { get; }
		ModelElement LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISerializerLocator serializerLocator);
		ModelElement LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISerializerLocator serializerLocator);
		void SaveModel(SerializationResult serializationResult, ModelElement modelRoot, string fileName, Encoding encoding);
		void SaveModelAndDiagram(SerializationResult serializationResult, ModelElement modelRoot, string modelFileName, ModelElement diagram, string diagramFileName, Encoding encoding);
		string CalculateDiagramFileName(string modelFileName);
	}

	/// <summary>Marks a domain model serializer with its domain model, namespace and file extension.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DomainModelSerializerAttribute : Attribute
	{
		public DomainModelSerializerAttribute(Type domainModelType, string domainModelNamespace, string fileExtension)
		{
			DomainModelType = domainModelType;
			DomainModelNamespace = domainModelNamespace;
			FileExtension = fileExtension;
		}

		public Type DomainModelType { get; private set; }
		public string DomainModelNamespace { get; private set; }
		public string FileExtension { get; private set; }
	}
	#endregion
}
