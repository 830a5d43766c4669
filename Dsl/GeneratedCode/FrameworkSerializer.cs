using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Globalization;
using System.Resources;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;

#pragma warning disable 1591

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region FrameworkSerializer

	/// <summary>
	/// Serializer FrameworkSerializer for DomainClass Framework.
	/// </summary>
	public class FrameworkSerializer : DomainClassXmlSerializer
	{
		#region Private fields

		/// <summary>
		/// Maps the XML tag of a concrete derived class to its domain class; null until first
		/// needed.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps the moniker tag of a derived class to its domain class; null until first needed.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Constructor

		/// <summary>
		/// FrameworkSerializer Constructor.
		/// </summary>
		public FrameworkSerializer()
		{
		}
		#endregion

		#region Overidden methods

		/// <summary>
		/// Resets the serializer.
		/// Overriding Reset method to perform cleanup operations when serializer is deactivated/activated for a partition during deserialization and when complete store serialization/deserialization is complete.
		/// </summary>
		public override void Reset()
		{
			// The tables hold descendants taken from one domain directory, so they are dropped
			// after each load or save and rebuilt on demand.
			base.Reset();
			// Reseting the derived classes cached in this serializer
			// The cached derived classes must be created per load/save operation on a model
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		#endregion

		#region Abstract methods implementation

		/// <summary>
		/// XML Tag for DomainClass Framework.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough()]
			get
			{
				// Tag names are part of the file format; changing any of them stops existing files
				// from loading.
				return "framework";
			}
		}

		/// <summary>
		/// Returns the Xml element associated to the moniker for DomainClass Framework.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough()]
			get
			{
				return "frameworkMoniker";
			}
		}

		/// <summary>
		/// Returns the Xml attribute name associated to the moniker for DomainClass Framework.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough()]
			get
			{
				// The same attribute holds the element Id on the full element and the Guid on a
				// moniker.
				return "Id";
			}
		}

		/// <summary>
		/// Drives the process of reading the serialized data within the current reader scope.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="element">The element or partition associated to this reader context. Must not be null.</param>
		/// <param name="reader">The Xml reader to use. Must not be null.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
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

			// Attributes are read first, while the reader is still on the framework start tag.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// An empty framework element has no children, and after a failed read nothing more is
			// attempted.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// Extension data is read ahead of the known child elements.
				ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

				// ReadElements consumes the children it knows. If the reader still sits on an
				// element afterwards, that element is unknown, so it is reported and skipped,
				// which also keeps the loop advancing.
				while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
				{
					this.ReadElements(serializationContext, element, reader);

					// Skip Unknown child elements if the current child element is still the same. Break the loop otherwise
					if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Moves past this element's end tag, leaving the reader on the next sibling for the
			// caller, whether or not the children were read.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads properties from XmlReader attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="element">The element or partition associated to this reader context. Must not be null.</param>
		/// <param name="reader">XmlReader to be used. Must not be null.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			Framework instance = element as Framework;

			if (!serializationContext.Result.Failed)
			{
				string valueOfFrameworkName = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "frameworkName");
				// A missing attribute leaves the property as it was on the new element.
				if (valueOfFrameworkName != null)
				{
					FrameworkType valueOfFrameworkNameAsFrameworkType;

					// A value that does not parse as a FrameworkType is reported as ignored and
					// the current value is kept; loading continues.
					if (SerializationUtilities.TryGetValue<FrameworkType>(serializationContext, valueOfFrameworkName, out valueOfFrameworkNameAsFrameworkType))
					{
						instance.FrameworkName = valueOfFrameworkNameAsFrameworkType;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "frameworkName", typeof(FrameworkType), valueOfFrameworkName);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string valueOfName = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "name");
				if (valueOfName != null)
				{
					string valueOfNameAsString;

					if (SerializationUtilities.TryGetValue<string>(serializationContext, valueOfName, out valueOfNameAsString))
					{
						instance.Name = valueOfNameAsString;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), valueOfName);
					}
				}
			}
		}

		/// <summary>
		/// Reads child elements from the current XmlReader position.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="element">The element or partition associated to this reader context. Must not be null.</param>
		/// <param name="reader">XmlReader to be used. Must not be null.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);

			Framework instance = element as Framework;

			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				ReadChildElements(serializationContext, instance, reader);
			}
		}

		private static void ReadChildElements(SerializationContext serializationContext, Framework element, System.Xml.XmlReader reader)
		{
			// Only a viewModel child is recognized; any other tag is left to the loop in Read.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element) && (string.Compare(reader.LocalName, "viewModel", StringComparison.CurrentCulture) == 0))
			{
				// An empty viewModel element carries no link.
				if (reader.IsEmptyElement)
				{
					SerializationUtilities.Skip(reader);
					return;
				}

				SerializationUtilities.SkipToFirstChild(reader);

				ReadLocateInstance(serializationContext, element, reader);

				SerializationUtilities.Skip(reader);
			}
		}

		private static void ReadLocateInstance(SerializationContext serializationContext, Framework element, System.Xml.XmlReader reader)
		{
			// The role has already been read - skipping this element.
			if (DomainRoleInfo.GetElementLinks<Locate>(element, Locate.FrameworkDomainRoleId).Count > 0)
			{
				// Only one Locate link per Framework is read. When a link already exists, this
				// viewModel element is skipped whole, so a later duplicate is dropped without a
				// message.
				SerializationUtilities.Skip(reader);
				return;
			}

			// Each child is tried first as a full Locate element, then as a ViewModel moniker.
			// Anything else is skipped and the next sibling is tried.
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Locate.DomainClassId);
				Locate childElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Locate;
				if (childElement != null)
				{
					// The Framework end of the link is set before the link's own serializer reads
					// the rest of it.
					DomainRoleInfo.SetRolePlayer(childElement, Locate.FrameworkDomainRoleId, element);
					// The serializer is fetched again for the link's actual class, because
					// TryCreateInstance may have created a class derived from Locate.
					serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
					serializer.Read(serializationContext, childElement, reader);
					// Only the first recognized child is read. The caller's Skip passes over any
					// remaining siblings and the closing viewModel tag.
					return;
				}

				DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(ViewModel.DomainClassId);
				Moniker viewModelMoniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Locate.DomainClassId, element.Partition);
				if (viewModelMoniker != null)
				{
					// A bare ViewModel moniker is accepted but reported, since the full link form
					// is expected. The link is created with its ViewModel end left as a moniker,
					// to be bound once monikers are resolved.
					ViewModelDiagramSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Locate));

					new Locate(element.Partition,
						new RoleAssignment(Locate.FrameworkDomainRoleId, element),
						new RoleAssignment(Locate.ViewModelDomainRoleId, viewModelMoniker)
					);

					SerializationUtilities.Skip(reader);
					return;
				}

				SerializationUtilities.Skip(reader);
			}
		}
		#endregion

		#region Instance creation methods

		/// <summary>
		/// Uses the serializer to create an instance of a DomainClass.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="reader">Reader to use for creating the model element.</param>
		/// <param name="partition">Target partition for the model element.</param>
		/// <returns>ModelElement instance.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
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
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string tagName = reader.LocalName;
				// Tags are compared with culture-sensitive, case-sensitive rules. A tag matching
				// neither framework nor a derived class gives null, so the caller can try another
				// serializer.
				if (string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (this.derivedClasses == null)
					{
						// The derived-class table is built on the first tag that does not match
						// framework and reused until Reset clears it.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClass = null;
					if (this.derivedClasses.TryGetValue(tagName, out derivedClass) && (derivedClass != null))
					{
						// A derived class has been found with a corresponding Xml schema
						FrameworkSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FrameworkSerializer;

						// Serializers of classes derived from Framework are expected to derive
						// from FrameworkSerializer.
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Creates an instance of type Framework based on the reader information provided.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="reader">Reader to use for creating the model element.</param>
		/// <param name="partition">Target partition for the model element.</param>
		/// <returns>ModelElement instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			string valueOfId = reader.GetAttribute(MonikerAttributeName);
			try
			{
				Guid idValue;
				if (string.IsNullOrEmpty(valueOfId))
				{
					// A missing Id is replaced with a fresh Guid and reported. Moniker references
					// in the file cannot match that new Id.
					idValue = Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idValue);
				}
				else
				{
					// A malformed Id throws FormatException or OverflowException here. Each catch
					// reports the bad value and the method returns null, so no element is created.
					idValue = new Guid(valueOfId);
				}
				return new Framework(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, idValue));
			}
			catch (System.ArgumentNullException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), valueOfId);
			}
			catch (FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), valueOfId);
			}
			catch (OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), valueOfId);
			}

			return null;
		}

		/// <summary>
		/// Constructs a Dictionary of derived classes looked up by their Xml tag names
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Add below throws ArgumentException if two concrete descendants share an XML tag
			// name, since dictionary keys must be unique.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(Framework.DomainClassId);

			// Iterate through all classes derived from the current class and cache their information
			ReadOnlyCollection<DomainClassInfo> allDescendants = classInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClass in allDescendants)
				{
					Type derivedClassType = derivedClass.ImplementationClass;

					// Include only concrete instances in the cache
					if (!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);

						if (derivedClassSerializer != null)
						{
							string xmlTagName = derivedClassSerializer.XmlTagName;

							if (!string.IsNullOrEmpty(xmlTagName))
							{
								this.derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion

		#region Moniker methods

		/// <summary>
		/// Uses the corresponding serializer to create an instance of type Moniker based on the reader information provided
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="reader">Reader to use for creating the model element.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer of the relationship which is the container of this serializer</param>
		/// <param name="relDomainClassId">Relationship domain Id of the relationship which is the container of this serializer</param>
		/// <param name="partition">Target partition for the model element.</param>
		/// <returns>ModelElement instance.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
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
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string tagName = reader.LocalName;
				if (string.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(tagName, out derivedClass) && (derivedClass != null))
					{
						// A derived class has been found whose moniker tag matches the Xml schema.
						FrameworkSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FrameworkSerializer;

						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Uses the serializer to create an instance of a Moniker
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="reader">Reader to use for creating the model element.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer of the relationship which is the container of this serializer</param>
		/// <param name="relDomainClassId">Relationship domain Id of the relationship which is the container of this serializer</param>
		/// <param name="partition">Target partition for the model element.</param>
		/// <returns>ModelElement instance.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string valueOfMoniker = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (!string.IsNullOrEmpty(valueOfMoniker))
			{
				try
				{
					Guid idValue = new Guid(valueOfMoniker);
					// The parsed Guid is rewritten in "D" form so every spelling of the same Id
					// yields the same moniker key. For example,
					// "{D0FDEBC1-847D-4D57-9651-636742C8AEE3}" becomes
					// "d0fdebc1-847d-4d57-9651-636742c8aee3", which is also the form
					// CalculateQualifiedName writes.
					valueOfMoniker = idValue.ToString("D", CultureInfo.CurrentCulture);
					// The key pairs the Id with the relationship and the Framework class, scoped
					// to this store.
					Moniker theMoniker = new Moniker(new MonikerKey(valueOfMoniker, relDomainClassId, Framework.DomainClassId, partition.Store), partition.Store);
					theMoniker.Location = serializationContext.Location;
					// Line and column are kept so a moniker that fails to resolve can be reported
					// at its place in the file.
					IXmlLineInfo lineInfoProvider = reader as IXmlLineInfo;
					if (lineInfoProvider != null)
					{
						theMoniker.Line = lineInfoProvider.LineNumber;
						theMoniker.Column = lineInfoProvider.LinePosition;
					}
					return theMoniker;
				}
				catch (FormatException)
				{
					ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), valueOfMoniker);
					return null;
				}
				catch (OverflowException)
				{
					ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), valueOfMoniker);
					return null;
				}
			}
			else
			{
				// An absent or empty Id attribute is reported and yields no moniker.
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);

				return null;
			}
		}

		/// <summary>
		/// Constructs a Dictionary of derived classes looked up by their Moniker Xml tag names
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(Framework.DomainClassId);

			// Iterate through all classes derived from the current class and cache their information
			ReadOnlyCollection<DomainClassInfo> allDescendants = classInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClass in allDescendants)
				{
					// Unlike the instance table, abstract descendants are kept here, since only
					// the moniker tag is mapped and no element is created.
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);

					if (derivedClassSerializer != null)
					{
						string monikerXmlTagName = derivedClassSerializer.MonikerTagName;

						if (!string.IsNullOrEmpty(monikerXmlTagName))
						{
							this.derivedClassMonikers.Add(monikerXmlTagName, derivedClass);
						}
					}
				}
			}
		}

		#endregion

		#region Serialization methods

		/// <summary>
		/// Drives the process of writing moniker for the instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="element">Element being serialized. Must not be null.</param>
		/// <param name="writer">Xml Writer to use. Must not be null.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer of the relationship which is the container of this serializer</param>
		/// <param name="relSerializer">Relationship serializer for the relationship in which this object is serialized as the moniker</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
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

			// The relationship instance that uses this serializer decides whether or not to serialize as a full element or a moniker
			// We should create and serialize a moniker directly if relSerializer decides to serialize as moniker
			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);
			// Written as a frameworkMoniker element with an Id attribute, in the "D" form that
			// CreateMonikerInstance normalizes to.
			writer.WriteStartElement(MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Drives the process of writing the instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="element">Element being serialized. Must not be null.</param>
		/// <param name="writer">Xml Writer to use. Must not be null.</param>
		/// <param name="rootElementSettings">Settings associated with the root element. Can be null when instance being serialized is not a root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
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

			// The schema namespace and the domain model namespaces are written only when this
			// element is the document root.
			if ((rootElementSettings != null) && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			if ((rootElementSettings != null) && (rootElementSettings.Version != null))
			{
				// Version.ToString(4) requires all four components to be set; a Version built from
				// fewer throws ArgumentException.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			// The Id is always written, and CreateInstance reads it back under the same attribute
			// name.
			writer.WriteAttributeString(MonikerAttributeName, element.Id.ToString("D", CultureInfo.CurrentCulture));

			WritePropertiesAsAttributes(serializationContext, element, writer);
			if ((rootElementSettings != null) && !serializationContext.Result.Failed)
			{
				// Extensions are written only for the root element, and only if nothing has failed
				// so far.
				ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes element properties as attributes of the current element.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="element">Element being serialized. Must not be null.</param>
		/// <param name="writer">Xml Writer to use. Must not be null.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			Framework instance = element as Framework;

			if (!serializationContext.Result.Failed)
			{
				FrameworkType valueOfFrameworkName = instance.FrameworkName;
				string valueOfFrameworkNameAsString = SerializationUtilities.GetString<FrameworkType>(serializationContext, valueOfFrameworkName);

				if (!serializationContext.Result.Failed)
				{
					// Omitted values are not set on load, so a new Framework must start as
					// "MVVMToolkit" for a saved default to come back unchanged. The option forces
					// the attribute to be written anyway.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || (string.CompareOrdinal(valueOfFrameworkNameAsString, "MVVMToolkit") != 0))
					{
						ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "frameworkName", valueOfFrameworkNameAsString);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string valueOfName = instance.Name;
				if (!serializationContext.Result.Failed)
				{
					// A null Name writes no attribute and so loads back as the initial
					// "Framework".
					if (valueOfName != null)
					{
						// "Framework" must stay in step with the field initializer and the
						// DefaultValue attribute on Name.
						if (serializationContext.WriteOptionalPropertiesWithDefaultValue || (string.CompareOrdinal(valueOfName, "Framework") != 0))
						{
							ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", valueOfName);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes child elements to the current XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Must not be null.</param>
		/// <param name="element">Element being serialized. Must not be null.</param>
		/// <param name="writer">Xml Writer to use. Must not be null.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);

			Framework instance = element as Framework;

			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, instance, writer);
			}
		}

		private static void WriteChildElements(SerializationContext serializationContext, Framework element, System.Xml.XmlWriter writer)
		{
			// At most one link is written, wrapped in viewModel, which is the shape
			// ReadChildElements expects.
			Locate linkToViewModel = Locate.GetLinkToViewModel(element);
			if (!serializationContext.Result.Failed && (linkToViewModel != null))
			{
				writer.WriteStartElement("viewModel");
				
				// The serializer is chosen by the link's actual class, so a derived link type
				// writes its own form.
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(linkToViewModel.GetDomainClass().Id);
				serializer.Write(serializationContext, linkToViewModel, writer);
				
				writer.WriteEndElement();
			}
		}
		#endregion

		#region Qualification methods

		/// <summary>
		/// Returns the qualified name for the specific element, this would also be the value of the Moniker attribute, if the element needs to be serialized as a moniker.
		/// </summary>
		/// <param name="directory">Serializer directory. Must not be null.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <returns>Qualified Name</returns>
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

			Framework instance = element as Framework;

			// Guid "D" formatting is not affected by culture, so the qualified name stays the same
			// across machines.
			return instance.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns the qualifier to use while resolving elements of this type when the encounter as a moniker.
		/// </summary>
		/// <param name="directory">Serializer directory. Must not be null.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <returns>Qualifier</returns>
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

			// Return an empty string means we don't need a secondary qualifier.
			return string.Empty;
		}
		#endregion
	}
	#endregion
}
#pragma warning restore 1591
