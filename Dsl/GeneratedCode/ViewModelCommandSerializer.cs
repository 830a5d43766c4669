using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	/// <summary>
	/// Domain class XmlSerializer for ViewModelCommand.
	/// </summary>
	public class ViewModelCommandSerializer : DomainClassXmlSerializer
	{
		#region Constructor

		/// <summary>
		/// ViewModelCommandSerializer Constructor
		/// </summary>
		public ViewModelCommandSerializer()
		{
		}

		/// <summary>
		/// Resets the serializer
		/// </summary>
		public override void Reset()
		{
			// Clears the cached tag lookup tables so they are rebuilt on the next read that needs
			// them.
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		#endregion // Constructor

		#region Read Methods

		/// <summary>
		/// The xml tag name created by this serializer.
		/// </summary>
		public override string XmlTagName
		{
			// This tag is written by Write and matched first in TryCreateInstance. Changing it
			// breaks reading files written with the old tag.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "viewModelCommand"; }
		}

		/// <summary>
		/// Read this element from the XML.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to be restored.</param>
		/// <param name="reader">The XmlReader opened to the element XML.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			// Attributes are read first because SkipToFirstChild below moves the reader off this
			// element's attributes.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Process inner elements
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Extension elements come right after the start tag and are read before any domain
				// child elements.
				SerializationUtilities.SkipToFirstChild(reader);
				ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

				// The loop ends on failure, at end of input, or at the first non-element node,
				// such as this element's end tag.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);

					// Any element ReadElements leaves unread is reported and skipped. Skipping
					// guarantees the loop advances, so it cannot spin on one element.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Moves past the end of this element in every case, including after a failure, so the
			// caller continues at the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read custom attributes of the element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to be restored.</param>
		/// <param name="reader">The XmlReader opened to the element XML.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Callers pass a ViewModelCommand here. The cast result is used without a null check.
			ViewModelCommand modelElement = element as ViewModelCommand;

			// Handle attribute 'Name' which refers to property Name.
			if (!serializationContext.Result.Failed)
			{
				string attribute = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "name");
				// A null result means the attribute is absent. The property then keeps the value
				// it already holds, normally the field default.
				if (attribute != null)
				{
					string newValue;
					if (SerializationUtilities.TryGetValue(serializationContext, attribute, out newValue))
					{
						modelElement.Name = newValue;
					}
					else
					{
						// A value that cannot be converted is reported as ignored, and the
						// property keeps its previous value.
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), attribute);
					}
				}
			}

			// Handle attribute 'ParameterType' which refers to property ParameterType.
			if (!serializationContext.Result.Failed)
			{
				string attribute = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "parameterType");
				if (attribute != null)
				{
					string newValue;
					if (SerializationUtilities.TryGetValue(serializationContext, attribute, out newValue))
					{
						modelElement.ParameterType = newValue;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "parameterType", typeof(string), attribute);
					}
				}
			}

			// Handle attribute 'Comment' which refers to property Comment.
			if (!serializationContext.Result.Failed)
			{
				string attribute = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "comment");
				if (attribute != null)
				{
					string newValue;
					if (SerializationUtilities.TryGetValue(serializationContext, attribute, out newValue))
					{
						modelElement.Comment = newValue;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "comment", typeof(string), attribute);
					}
				}
			}

			// Handle attribute 'NeedsInitialize' which refers to property NeedsInitialize.
			if (!serializationContext.Result.Failed)
			{
				string attribute = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "needsInitialize");
				if (attribute != null)
				{
					Boolean newValue;
					// The text must convert to a Boolean. Anything else is ignored with a message,
					// and NeedsInitialize stays as it was.
					if (SerializationUtilities.TryGetValue(serializationContext, attribute, out newValue))
					{
						modelElement.NeedsInitialize = newValue;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "needsInitialize", typeof(Boolean), attribute);
					}
				}
			}

			// Handle attribute 'NeedsCleanup' which refers to property NeedsCleanup.
			if (!serializationContext.Result.Failed)
			{
				string attribute = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "needsCleanup");
				if (attribute != null)
				{
					Boolean newValue;
					// Unconvertible text leaves NeedsCleanup unchanged and is reported as an
					// ignored value.
					if (SerializationUtilities.TryGetValue(serializationContext, attribute, out newValue))
					{
						modelElement.NeedsCleanup = newValue;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "needsCleanup", typeof(Boolean), attribute);
					}
				}
			}
		}

		/// <summary>
		/// Read custom elements
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to be restored.</param>
		/// <param name="reader">The XmlReader opened to the element XML.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Lazy caches mapping tag names of descendant classes to their class info. They are built
		/// on first use and cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Instantiates the appropriate element and restores its properties from the xml stream.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader opened to the element XML.</param>
		/// <param name="partition">The partition where the element to be created belongs.</param>
		/// <returns>An instance of the serialized model element, or null if the element could not be created.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// First, check the most common case in which we create an instance for this serializer
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Check the local name using a lookup based on the derived classes derived from this class
					if (derivedClasses == null)
					{
						// The table is built once, from the directory of the partition in the
						// first call that misses, and reused until Reset.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					// An unknown tag leaves element null, which tells the caller this serializer
					// cannot create it.
					if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// The descendant's serializer must derive from ViewModelCommandSerializer,
						// because the cast result is used without a null check.
						ViewModelCommandSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ViewModelCommandSerializer;
						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		#endregion // Read Methods

		#region CreateInstance Methods

		/// <summary>
		/// Create an instance of the element that this serializer handles,
		/// based on the current element being parsed.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader opened to the element XML.</param>
		/// <param name="partition">The partition where the element to be created belongs.</param>
		/// <returns>The newly created element, or null if an element could not be created.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// A missing or empty Id gets a fresh Guid plus a warning. A malformed Id is reported
			// and the method returns null.
			string id = reader.GetAttribute("Id");
			try
			{
				Guid newId;
				if (string.IsNullOrEmpty(id))
				{
					newId = Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, newId);
				}
				else
				{
					// The Guid string constructor throws FormatException or OverflowException on
					// bad text; both are caught below.
					newId = new Guid(id);
				}

				// Creating the element with the Id from the file keeps its identity, so monikers
				// that refer to that Id can resolve.
				return new ViewModelCommand(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, newId));
			}
			catch (ArgumentNullException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			catch (FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			catch (OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			return null;
		}

		/// <summary>
		/// Create a lookup table with domain class xml tag name/DomainClassInfo pairs.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory for this domain model.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Only non-abstract descendants with a serializer and a non-empty tag are entered. Add
			// throws if two descendants share a tag.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ViewModelCommand.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = domainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					Type derivedType = derivedClass.ImplementationClass;
					// Abstract classes are skipped because no instance of them can be created.
					if (!derivedType.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedClassSerializer != null)
						{
							string xmlTagName = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		#endregion // CreateInstance Methods

		#region Reference Methods

		/// <summary>
		/// The reference tag name created by this serializer.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "viewModelCommandMoniker"; }
		}

		/// <summary>
		/// The reference attribute containing the Guid of the model element 
		/// this serializer creates a reference for.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "Id"; }
		}

		/// <summary>
		/// Instantiates the appropriate moniker and restores its properties from the xml stream.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader opened to the element XML.</param>
		/// <param name="sourceRolePlayer">The element that is the source role player for the relationship being deserialized.</param>
		/// <param name="relDomainClassId">The DomainClassId of the relationship being deserialized.</param>
		/// <param name="partition">The partition where the element to be created belongs.</param>
		/// <returns>An instance of the serialized moniker, or null if the moniker could not be created.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// First, check the most common case in which we create an instance for this serializer
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Check the local name using a lookup based on the domain classes derived from this domain class
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						ViewModelCommandSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ViewModelCommandSerializer;
						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create an instance of the element moniker that this serializer handles,
		/// based on the current element being parsed.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader opened to the element XML.</param>
		/// <param name="sourceRolePlayer">The element that is the source role player for the relationship being deserialized.</param>
		/// <param name="relDomainClassId">The DomainClassId of the relationship being deserialized.</param>
		/// <param name="partition">The partition where the element to be created belongs.</param>
		/// <returns>The newly created element moniker, or null if an element moniker could not be created.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The moniker key is read from the Id attribute. An empty or missing key is reported
			// and yields no moniker.
			string monikerKey = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerKey))
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			try
			{
				// The key is normalized to the hyphenated "D" form, so a Guid written with braces
				// or without hyphens matches the Id text produced by CalculateQualifiedName.
				Guid monikerKeyGuid = new Guid(monikerKey);
				monikerKey = monikerKeyGuid.ToString("D", CultureInfo.CurrentCulture);
				// The moniker records the relationship class and this domain class, for resolution
				// once the whole file has been read.
				Moniker newMoniker = new Moniker(new MonikerKey(monikerKey, relDomainClassId, ViewModelCommand.DomainClassId, partition.Store), partition.Store);

				// Save deserialization location.
				newMoniker.Location = serializationContext.Location;

				// Save line info
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				// Line and column are kept only when the reader supplies line info. They place
				// later resolution errors in the file.
				if (lineInfo != null)
				{
					newMoniker.Line = lineInfo.LineNumber;
					newMoniker.Column = lineInfo.LinePosition;
				}

				return newMoniker;
			}
			catch (FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerKey);
				return null;
			}
			catch (OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerKey);
				return null;
			}
		}

		/// <summary>
		/// Create a lookup table with domain class moniker tag name/DomainClassInfo pairs.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory for this domain model.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike ConstructDerivedClassesLookupTable, abstract descendants are included,
			// because a moniker creates no instance. Add throws on a duplicate moniker tag.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ViewModelCommand.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = domainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedClassSerializer != null)
					{
						string monikerTagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}

		#endregion // Reference Methods

		#region Write Methods

		/// <summary>
		/// Write the moniker portion of the ViewModelCommand.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element that has its moniker to be serialized.</param>
		/// <param name="writer">The XmlWriter positioned to write your element contents.</param>
		/// <param name="sourceRolePlayer">The source role player for the relationship being serialized.</param>
		/// <param name="relSerializer">The XmlSerializer that created this relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new ArgumentNullException("relSerializer");
			}

			// The moniker key is the element's Id in "D" form, the same form CreateMonikerInstance
			// normalizes incoming keys to.
			string monikerKey = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(this.MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, monikerKey);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write this root new element to the xml.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element that has been serialized.</param>
		/// <param name="writer">The XmlWriter positioned to write your element contents.</param>
		/// <param name="rootElementSettings">Information about this element being written as a root model element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new System.ArgumentNullException("writer");
			}

			// Namespace declarations are written only when the element is a root and a target
			// namespace is set.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// ToString(4) requires all four Version components to be defined, otherwise it
				// throws.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// The Id is always written, so CreateInstance can restore the element's identity on
			// read.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only for root elements, matching ReadExtensions on read.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write the properties of the element that are marked as serialized as attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element that will have its properties written.</param>
		/// <param name="writer">The XmlWriter positioned to write your element contents.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			ViewModelCommand modelElement = element as ViewModelCommand;

			if (!serializationContext.Result.Failed)
			{
				string attribute = modelElement.Name;
				if (!serializationContext.Result.Failed && attribute != null)
				{
					// Name is omitted when it equals the "Command" default unless optional
					// defaults are requested. This literal must match the field initializer.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(attribute, "Command") != 0)
					{
						ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", attribute);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string attribute = modelElement.ParameterType;
				if (!serializationContext.Result.Failed && attribute != null)
				{
					// ParameterType is omitted when empty unless optional defaults are requested.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(attribute, global::System.String.Empty) != 0)
					{
						ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "parameterType", attribute);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string attribute = modelElement.Comment;
				// Comment is omitted whenever it is null or empty, regardless of
				// WriteOptionalPropertiesWithDefaultValue.
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(attribute))
				{
					ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "comment", attribute);
				}
			}

			if (!serializationContext.Result.Failed)
			{
				Boolean value = modelElement.NeedsInitialize;
				string attribute = SerializationUtilities.GetString(serializationContext, value);
				// The value is omitted when its text equals "true", the field default, unless
				// optional defaults are requested.
				if (!serializationContext.Result.Failed && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(attribute, "true") != 0))
				{
					ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "needsInitialize", attribute);
				}
			}

			if (!serializationContext.Result.Failed)
			{
				Boolean value = modelElement.NeedsCleanup;
				string attribute = SerializationUtilities.GetString(serializationContext, value);
				// Same rule as needsInitialize: "true" is written only when optional defaults are
				// requested.
				if (!serializationContext.Result.Failed && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(attribute, "true") != 0))
				{
					ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "needsCleanup", attribute);
				}
			}
		}

		/// <summary>
		/// Write custom elements.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element whose child elements are written.</param>
		/// <param name="writer">The XmlWriter positioned to write your element contents.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Determine the qualified name for the given element.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory in which the serializer resides.</param>
		/// <param name="element">The element for which the qualified key should be computed.</param>
		/// <returns>The qualified key for the element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			ViewModelCommand modelElement = element as ViewModelCommand;
			// The qualified name is the Id in "D" form, which is also what WriteMoniker writes as
			// the moniker key.
			return modelElement.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Gets the qualifier (if any) of the moniker for an element.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory in which the serializer resides.</param>
		/// <param name="element">The element to be serialized.</param>
		/// <returns>A string qualifier instance, or empty string.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			// Monikers for this class carry no qualifier.
			return string.Empty;
		}

		#endregion // Write Methods
	}
}
