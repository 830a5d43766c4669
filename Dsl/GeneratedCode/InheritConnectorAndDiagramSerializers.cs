using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.TextTemplating;
using System.Xml;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region Connector Xml Serializers
	/// <summary>
	/// Serializes and deserializes shapes for the class
	/// <see cref="InheritConnector"/>.
	/// </summary>
	public class InheritConnectorSerializer : Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShapeSerializer
	{
		/// <summary>
		/// Tag-name lookup tables for derived classes. Each is built on first use, and Reset clears
		/// both so a reused serializer rebuilds them from the directory in the next context.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor, Reset

		/// <summary>
		/// InheritConnectorSerializer Constructor.
		/// </summary>
		public InheritConnectorSerializer() {}

		/// <summary>
		/// Reset.  This may be called by a parent serializer that is
		/// being re-used.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}
		#endregion // Constructor, Reset
		#region XmlTagName/MonikerTagName/MonikerAttributeName

		/// <summary>
		/// Gets the XML tag name for the element being serialized.
		/// </summary>
		/// <value>A string representing the XML tag name.</value>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "inheritConnector"; }
		}

		/// <summary>
		/// Gets the XML tag name for a moniker to the element being
		/// serialized (if any).
		/// </summary>
		/// <value>A string representing the XML tag name.</value>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "inheritConnectorMoniker"; }
		}

		/// <summary>
		/// Gets the XML attribute name for a moniker to this element being serialized.
		/// </summary>
		/// <value>A string representing the XML attribute name.</value>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "Id"; }
		}
		#endregion // XmlTagName/MonikerTagName/MonikerAttributeName
		#region Read

		/// <summary>
		/// Read an element into the existing ModelElement element.
		/// This method cannot be used to deserialize root elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">InheritConnector BinaryLinkShape element.</param>
		/// <param name="reader">Reader from which to read Xml.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (reader == null)
				throw new ArgumentNullException("reader");
			// Attributes are read before any child, so properties are set even when the element is
			// empty.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
					// Moves into the children so that extension data is read before the regular
					// child elements.
					SerializationUtilities.SkipToFirstChild(reader);
					ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				// Stops as soon as the context reports failure. An element still under the reader
				// after the base pass is unexpected: it is reported and skipped, so the next pass
				// starts on a new node.
				while (!serializationContext.Result.Failed && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
				{
					base.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Leaves the reader past this element whether or not its children were read.
			SerializationUtilities.Skip(reader);
		}
		#endregion // Read
		#region TryCreateInstance

		/// <summary>
		/// Check if the element referred to by reader is a serializer for this element and create an instance if it is.
		/// </summary>
		/// <returns>Null if the reader doesn't point to an element of this type.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// An exact tag match creates an InheritConnector. Any other tag is looked up among
				// the derived classes, and a tag found in neither place yields null.
				if (string.Compare(elementName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
					{
						// Built once and reused until Reset clears it.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedInfo = null;
					if (derivedClasses.TryGetValue(elementName, out derivedInfo) && derivedInfo != null)
					{
						// Creation is handed to the derived class's own serializer, so the derived
						// type is what gets instantiated.
						InheritConnectorSerializer serializer = serializationContext.Directory.GetSerializer(derivedInfo.Id) as InheritConnectorSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Create an instance of type InheritConnector.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader from which to read data to create model element.</param>
		/// <param name="partition">Partition into which the newly created element should be placed.</param>
		/// <returns>New model element.</returns>
		/// <remarks>
		/// If this method fails, then an error is logged in the serialization context.
		/// </remarks>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string idStr = reader.GetAttribute("Id");
			try
			{
				Guid idGuid;
				// A missing Id still produces an element: a fresh GUID is used and MissingId is
				// reported. A malformed Id such as "abc" makes new Guid throw FormatException,
				// which is reported through InvalidPropertyValue, and null is returned.
				if (String.IsNullOrEmpty(idStr))
				{
					idGuid = Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idGuid);
				}
				else
				{
					idGuid = new Guid(idStr);
				}

				return new InheritConnector(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, idGuid));
			}
			catch (ArgumentNullException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			catch (System.FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			catch (System.OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}

			// If fails to create new instance.
			return null;
		}

		/// <summary>
		/// Constructs derivedClasses Lookup Table for detemining the right serializer to serialize a link instance.
		/// Only createable classes are loaded. Abstract classes are skipped.
		/// </summary>
		/// <param name="domainDataDirectory"></param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Abstract descendants are skipped because they cannot be instantiated. Descendants
			// with no serializer or with an empty tag are left out. Dictionary.Add throws
			// ArgumentException if two descendants share a tag name.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo targetClass = domainDataDirectory.GetDomainClass(InheritConnector.DomainClassId);
			if (targetClass.AllDescendants != null)
			{
				foreach (DomainClassInfo derivedInfo in targetClass.AllDescendants)
				{
					Type implementationType = derivedInfo.ImplementationClass;
					if (implementationType.IsAbstract)
					{
						continue;
					}

					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
					if (derivedSerializer != null)
					{
						String tagName = derivedSerializer.XmlTagName; 
						if (!String.IsNullOrEmpty(tagName))
						{
							derivedClasses.Add(tagName, derivedInfo);
						}
					}
				}
			}
		}
		#endregion // TryCreateInstance
		#region TryCreateMonikerInstance

		/// <summary>
		/// Check if the element referred to by reader is a moniker serializer for this relationship and create an instance if it is.
		/// </summary>
		/// <returns>Null if the reader doesn't point to a moniker of this type.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (partition == null)
				throw new ArgumentNullException("partition");
			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// Same dispatch as TryCreateInstance, keyed on moniker tag names instead of
				// element tag names.
				if (string.Compare(elementName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedInfo = null;
					if (derivedClassMonikers.TryGetValue(elementName, out derivedInfo) && derivedInfo != null)
					{
						InheritConnectorSerializer serializer = serializationContext.Directory.GetSerializer(derivedInfo.Id) as InheritConnectorSerializer;
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create an instance of type InheritConnector as a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader from which to read data to create model element.</param>
		/// <param name="sourceRolePlayer">Model element to use when resolving relative URI.</param>
		/// <param name="relDomainClassId">Source role player relationship domain class Id.</param>
		/// <param name="partition">Partition into which the newly created element should be placed.</param>
		/// <returns>New model element or moniker.</returns>
		/// <remarks>
		/// If this method fails, then an error is logged in the serialization context.
		/// </remarks>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// An absent Id attribute is reported as MissingMoniker and no moniker is created. This
			// is why only FormatException and OverflowException need catching below.
			string monikerAttributeValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (String.IsNullOrEmpty(monikerAttributeValue))
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			try
			{
				// Reformatting to "D" makes different spellings of one GUID produce the same key.
				// A braced upper-case form and a bare 32-digit form both become lower-case
				// 8-4-4-4-12 with hyphens, the same form that Write and CalculateQualifiedName
				// emit.
				Guid monikerIdGuid = new Guid(monikerAttributeValue);
				monikerAttributeValue = monikerIdGuid.ToString("D", CultureInfo.CurrentCulture);
				Moniker result = new Moniker(new MonikerKey(monikerAttributeValue, relDomainClassId, InheritConnector.DomainClassId, partition.Store), partition.Store);
				// The moniker carries the file location and, when the reader implements
				// IXmlLineInfo, the line and column where it was read.
				result.Location = serializationContext.Location;
				IXmlLineInfo info = reader as IXmlLineInfo;
				if (info != null)
				{
					result.Line = info.LineNumber;
					result.Column = info.LinePosition;
				}
				return result;
			}
			catch (System.FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerAttributeValue);
				return null;
			}
			catch (System.OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerAttributeValue);
				return null;
			}
		}

		/// <summary>
		/// Constructs derivedClassMonikers Lookup Table for detemining the right serializer to serialize a link moniker.
		/// </summary>
		/// <param name="domainDataDirectory"></param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the instance table, this one keeps abstract descendants, because it only maps
			// tag names and nothing is instantiated here. A duplicate moniker tag still makes Add
			// throw.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo targetClass = domainDataDirectory.GetDomainClass(InheritConnector.DomainClassId);
			if (targetClass.AllDescendants != null)
			{
				foreach (DomainClassInfo derivedInfo in targetClass.AllDescendants)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
					if (derivedSerializer != null)
					{
						String tagName = derivedSerializer.MonikerTagName; 
						if (!String.IsNullOrEmpty(tagName))
						{
							derivedClassMonikers.Add(tagName, derivedInfo);
						}
					}
				}
			}
		}
		#endregion // TryCreateMonikerInstance
		#region WriteMoniker

		/// <summary>
		/// Writes a moniker to this element using the specified XML writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement to write.</param>
		/// <param name="writer">Writer to write XML to.</param>
		/// <param name="sourceRolePlayer">Model element to use when calculating relative URI.</param>
		/// <param name="relSerializer">Serializer for relationship elements.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null)
				throw new ArgumentNullException("relSerializer");
			// The written value is the element's Id in "D" form. It matches the key that
			// CreateMonikerInstance builds when the file is read back.
			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		#endregion // WriteMoniker
		#region Write methods

		/// <summary>
		/// Writes an instance of element to the specified XML writer, using the specified
		/// serialization context.
		/// </summary>
		/// <remarks>
		/// If rootElementSettings is non-null, then writes a root xml element, otherwise just writes
		/// the element itself.
		/// <para>
		/// Actually writes data of element: each of the model attributes, then any model elements.
		/// </para>
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element.</param>
		/// <param name="writer">Xml writer to which to write Xml representation of element.</param>
		/// <param name="rootElementSettings">Whether or not to write a root element (i.e. if non-null).</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");
			// Namespace declarations are written only for a root element that has a target
			// namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
				writer.WriteStartElement(this.XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			// Written in "D" form so that CreateInstance parses it back to the same GUID.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extension data is written only for a root element.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// After a failure the child elements are skipped, but the end element is still written
			// so the XML stays balanced.
			if (!serializationContext.Result.Failed)
				base.WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}
		#endregion

		#region CalculateQualifiedName
		/// <summary>
		/// Calculate the fully-qualified name for a moniker in a serialized file.
		/// </summary>
		/// <param name="directory">Directory to use for finding serializers.</param>
		/// <param name="element">Element to serialize as a moniker.</param>
		/// <returns>String representing the qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			// The element must be an InheritConnector. Any other type leaves elementTyped null,
			// and the next line then throws NullReferenceException.
			InheritConnector elementTyped = element as InheritConnector;
			return elementTyped.Id.ToString("D", CultureInfo.CurrentCulture);
		}
		#endregion
		#region GetMonikerQualifier
		/// <summary>
		/// Returns the element's context in which the element moniker must be resolved.
		/// </summary>
		/// <param name="directory">Directory to use for finding serializers.</param>
		/// <param name="element">Element to serialize as a moniker.</param>
		/// <returns>Always an empty string.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");

			// Monikers are resolved by Id alone, with no qualifying context.
			return String.Empty;
		}
		#endregion
	}
	#endregion // Connector Xml Serializers
	#region ViewModelDiagramDiagramSerializer Xml Serializer
	/// <summary>
	/// Serializes and deserializes instances of the class
	/// <see cref="ViewModelDiagramDiagram"/>.
	/// </summary>
	public class ViewModelDiagramDiagramSerializer : Microsoft.VisualStudio.Modeling.Diagrams.DiagramSerializer
	{
		/// <summary>
		/// Same lazy tables as InheritConnectorSerializer, built from the descendants of
		/// ViewModelDiagramDiagram.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor, Reset

		/// <summary>
		/// ViewModelDiagramDiagramSerializer Constructor.
		/// </summary>
		public ViewModelDiagramDiagramSerializer() {}

		/// <summary>
		/// Reset.  This may be called by a parent serializer that is
		/// being re-used.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Cleared so the next lookup rebuilds the tables from the directory it is then given.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion // Constructor, Reset
		#region XmlTagName/MonikerTagName/MonikerAttributeName

		/// <summary>
		/// Gets the XML tag name for the element being serialized.
		/// </summary>
		/// <value>A string representing the XML tag name.</value>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "viewModelDiagramDiagram"; }
		}

		/// <summary>
		/// Gets the XML tag name for a moniker to the element being
		/// serialized (if any).
		/// </summary>
		/// <value>A string representing the XML tag name.</value>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "viewModelDiagramDiagramMoniker"; }
		}

		/// <summary>
		/// Gets the XML attribute name for a moniker to this element being serialized.
		/// </summary>
		/// <value>A string representing the XML attribute name.</value>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "Id"; }
		}
		#endregion // XmlTagName/MonikerTagName/MonikerAttributeName
		#region Read

		/// <summary>
		/// Read an element into the existing ModelElement element.
		/// This method cannot be used to deserialize root elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ViewModelDiagramDiagram element.</param>
		/// <param name="reader">Reader from which to read Xml.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (reader == null)
				throw new ArgumentNullException("reader");
			// All attributes are applied before any child element, including on an empty element.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
					SerializationUtilities.SkipToFirstChild(reader);
					ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				// The loop ends on failure or at the first non-element node. Unknown elements are
				// reported and skipped so reading continues past them.
				while (!serializationContext.Result.Failed && (!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element))
				{
					base.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Positions the reader after this element in every case.
			SerializationUtilities.Skip(reader);
		}
		#endregion // Read
		#region TryCreateInstance

		/// <summary>
		/// Check if the element referred to by reader is a serializer for this element and create an instance if it is.
		/// </summary>
		/// <returns>Null if the reader doesn't point to an element of this type.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (partition == null)
				throw new ArgumentNullException("partition");
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// The exact tag creates a ViewModelDiagramDiagram. Derived diagram tags go through
				// the lookup table, and any unknown tag yields null.
				if (string.Compare(elementName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedInfo = null;
					if (derivedClasses.TryGetValue(elementName, out derivedInfo) && derivedInfo != null)
					{
						// The derived class's serializer creates the instance, so the more
						// specific diagram type is built.
						ViewModelDiagramDiagramSerializer serializer = serializationContext.Directory.GetSerializer(derivedInfo.Id) as ViewModelDiagramDiagramSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Create an instance of type ViewModelDiagramDiagram.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader from which to read data to create model element.</param>
		/// <param name="partition">Partition into which the newly created element should be placed.</param>
		/// <returns>New model element.</returns>
		/// <remarks>
		/// If this method fails, then an error is logged in the serialization context.
		/// </remarks>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string idStr = reader.GetAttribute("Id");
			try
			{
				Guid idGuid;
				// An absent Id gets a new GUID and a MissingId message, so the diagram is still
				// created. A malformed Id is logged as InvalidPropertyValue and null is returned.
				if (String.IsNullOrEmpty(idStr))
				{
					idGuid = Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idGuid);
				}
				else
				{
					idGuid = new Guid(idStr);
				}

				return new ViewModelDiagramDiagram(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, idGuid));
			}
			catch (ArgumentNullException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			catch (System.FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			catch (System.OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}

			// If fails to create new instance.
			return null;
		}

		/// <summary>
		/// Constructs derivedClasses Lookup Table for detemining the right serializer to serialize a diagram instance.
		/// Only creatable classes are loaded. Abstract classes are skipped.
		/// </summary>
		/// <param name="domainDataDirectory"></param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Only concrete descendants with a serializer and a non-empty tag are entered. A tag
			// name used twice makes Add throw ArgumentException.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo targetClass = domainDataDirectory.GetDomainClass(ViewModelDiagramDiagram.DomainClassId);
			if (targetClass.AllDescendants != null)
			{
				foreach (DomainClassInfo derivedInfo in targetClass.AllDescendants)
				{
					Type implementationType = derivedInfo.ImplementationClass;
					if (implementationType.IsAbstract)
					{
						continue;
					}

					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
					if (derivedSerializer != null)
					{
						String tagName = derivedSerializer.XmlTagName; 
						if (!String.IsNullOrEmpty(tagName))
						{
							derivedClasses.Add(tagName, derivedInfo);
						}
					}
				}
			}
		}
		#endregion // TryCreateInstance
		#region TryCreateMonikerInstance

		/// <summary>
		/// Check if the element referred to by reader is a moniker serializer for this relationship and create an instance if it is.
		/// </summary>
		/// <returns>Null if the reader doesn't point to a moniker of this type.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (partition == null)
				throw new ArgumentNullException("partition");
			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// Dispatches on moniker tags, falling back to derived diagram classes.
				if (string.Compare(elementName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedInfo = null;
					if (derivedClassMonikers.TryGetValue(elementName, out derivedInfo) && derivedInfo != null)
					{
						ViewModelDiagramDiagramSerializer serializer = serializationContext.Directory.GetSerializer(derivedInfo.Id) as ViewModelDiagramDiagramSerializer;
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create an instance of type ViewModelDiagramDiagram as a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader from which to read data to create model element.</param>
		/// <param name="sourceRolePlayer">Model element to use when resolving relative URI.</param>
		/// <param name="relDomainClassId">Source role player relationship domain class Id.</param>
		/// <param name="partition">Partition into which the newly created element should be placed.</param>
		/// <returns>New model element or moniker.</returns>
		/// <remarks>
		/// If this method fails, then an error is logged in the serialization context.
		/// </remarks>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerAttributeValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// A missing moniker Id is reported and no moniker is returned.
			if (String.IsNullOrEmpty(monikerAttributeValue))
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			try
			{
				Guid monikerIdGuid = new Guid(monikerAttributeValue);
				// Normalized to lower-case hyphenated "D" form so the key matches what
				// CalculateQualifiedName writes, whatever GUID spelling appeared in the file.
				monikerAttributeValue = monikerIdGuid.ToString("D", CultureInfo.CurrentCulture);
				Moniker result = new Moniker(new MonikerKey(monikerAttributeValue, relDomainClassId, ViewModelDiagramDiagram.DomainClassId, partition.Store), partition.Store);
				result.Location = serializationContext.Location;
				IXmlLineInfo info = reader as IXmlLineInfo;
				if (info != null)
				{
					result.Line = info.LineNumber;
					result.Column = info.LinePosition;
				}
				return result;
			}
			catch (System.FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerAttributeValue);
				return null;
			}
			catch (System.OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerAttributeValue);
				return null;
			}
		}

		/// <summary>
		/// Constructs derivedClassMonikers Lookup Table for detemining the right serializer to serialize a diagram moniker.
		/// </summary>
		/// <param name="domainDataDirectory"></param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Abstract descendants stay in this table, unlike in the instance table.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo targetClass = domainDataDirectory.GetDomainClass(ViewModelDiagramDiagram.DomainClassId);
			if (targetClass.AllDescendants != null)
			{
				foreach (DomainClassInfo derivedInfo in targetClass.AllDescendants)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
					if (derivedSerializer != null)
					{
						String tagName = derivedSerializer.MonikerTagName; 
						if (!String.IsNullOrEmpty(tagName))
						{
							derivedClassMonikers.Add(tagName, derivedInfo);
						}
					}
				}
			}
		}
		#endregion // TryCreateMonikerInstance
		#region WriteMoniker

		/// <summary>
		/// Writes a moniker to this element using the specified XML writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement to write.</param>
		/// <param name="writer">Writer to write XML to.</param>
		/// <param name="sourceRolePlayer">Model element to use when calculating relative URI.</param>
		/// <param name="relSerializer">Serializer for relationship elements.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null)
				throw new ArgumentNullException("relSerializer");
			// The moniker holds the diagram Id in "D" form, read back by CreateMonikerInstance.
			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		#endregion // WriteMoniker
		#region Write methods

		/// <summary>
		/// Writes an instance of element to the specified XML writer, using the specified
		/// serialization context.
		/// </summary>
		/// <remarks>
		/// If rootElementSettings is non-null, then writes a root xml element, otherwise just writes
		/// the element itself.
		/// <para>
		/// Actually writes data of element: each of the model attributes, then any model elements.
		/// </para>
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element.</param>
		/// <param name="writer">Xml writer to which to write Xml representation of element.</param>
		/// <param name="rootElementSettings">Whether or not to write a root element (i.e. if non-null).</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			if (element == null)
				throw new ArgumentNullException("element");
			if (writer == null)
				throw new ArgumentNullException("writer");
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
				writer.WriteStartElement(this.XmlTagName);
			// The dslVersion attribute is written only for a root element. A version with fewer
			// than four parts makes ToString(4) throw.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			// Uses the same "D" form that CreateInstance parses.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// Children are written only while the context has not failed, and the closing tag is
			// always written.
			if (!serializationContext.Result.Failed)
				base.WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}
		#endregion

		#region CalculateQualifiedName
		/// <summary>
		/// Calculate the fully-qualified name for a moniker in a serialized file.
		/// </summary>
		/// <param name="directory">Directory to use for finding serializers.</param>
		/// <param name="element">Element to serialize as a moniker.</param>
		/// <returns>String representing the qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");
			// The element must be a ViewModelDiagramDiagram, or elementTyped is null and reading
			// Id throws.
			ViewModelDiagramDiagram elementTyped = element as ViewModelDiagramDiagram;
			return elementTyped.Id.ToString("D", CultureInfo.CurrentCulture);
		}
		#endregion
		#region GetMonikerQualifier
		/// <summary>
		/// Returns the element's context in which the element moniker must be resolved.
		/// </summary>
		/// <param name="directory">Directory to use for finding serializers.</param>
		/// <param name="element">Element to serialize as a moniker.</param>
		/// <returns>Always an empty string.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
				throw new ArgumentNullException("directory");
			if (element == null)
				throw new ArgumentNullException("element");

			// No qualifier is used, so a diagram moniker is resolved by Id alone.
			return String.Empty;
		}
		#endregion
	}
	#endregion
}
