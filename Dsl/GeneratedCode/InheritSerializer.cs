#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region InheritSerializer
	
	/// <summary>
	/// Inherit serializer.
	/// </summary>
	public partial class InheritSerializer: DomainRelationshipXmlSerializer
	{
		#region Fields

		/// <summary>
		/// Lookup from XML tag name to a non-abstract descendant of Inherit, built on first use and
		/// cleared by Reset so it is rebuilt against the current directory.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Lookup from moniker tag name to a descendant of Inherit; unlike derivedClasses it also
		/// takes abstract descendants, because a moniker only refers to an element and never
		/// instantiates one.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Constructor

		/// <summary>
		/// InheritSerializer Constructor
		/// </summary>
		public InheritSerializer()
		{
		}

		#endregion

		#region Methods

        /// <summary>
		/// Reset the internal state of the serializer
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Clearing both caches forces the next read to rebuild them, so a serializer reused
			// with another directory or domain data never resolves tags through stale entries.
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		#endregion

		#region Properties
		
		/// <summary>
		/// Name of the Xml tag associated with serialization of this relationship type.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "inherit"; }
		}

		/// <summary>
		/// Name of the Xml tag associated with serialization of a moniker for this class.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "inheritMoniker"; }
		}

		/// <summary>
		/// Name of the attribute holding the moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "Id"; }
		}

		#endregion

		#region Deserialization

		/// <summary>
		/// Reads the root XML element directed to this serializer.
		/// Instantiates a new ModelElement and ElementLink instance
		/// based on the Xml element and adds the new object
		/// to the current transaction.
		/// </summary>
		/// <param name="serializationContext">The serialization context to report errors to.</param>
		/// <param name="element">The ModelElement instance to be populated from XML.</param>
		/// <param name="reader">The reader to read from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}

			// Attributes are read first; if that fails the child content is not parsed, but the
			// element is still skipped below so the reader ends up past it.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// An empty element cannot hold the target moniker, so it is reported as a dangling
				// relationship.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// The order matters and mirrors Write: extensions, then the target moniker,
					// then any remaining child elements.
					ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					this.ReadTargetRolePlayer(serializationContext, element, reader);
					// Each element that ReadElements leaves unconsumed is reported and skipped;
					// without the skip the reader would stay on the same node and the loop would
					// never end.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Inherit");
				}
			}
			
			// Moves the reader past this relationship element whatever happened above, so the
			// caller resumes at the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the target role player associated with this relationship instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context to report errors to.</param>
		/// <param name="element">The ModelElement instance to be populated from XML.</param>
		/// <param name="reader">The reader to read from.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			
			Moniker monikerInstance = null;
			// The target is always resolved through the ViewModel serializer, which also handles
			// monikers for ViewModel's derived classes.
			DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(ViewModel.DomainClassId);
			// The first child that yields a moniker wins; every earlier child that does not is
			// reported as unexpected and skipped. Children after the moniker are left for the
			// caller's loop.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// The link's source role player is passed as context for building the moniker key.
				monikerInstance = classSerializer.TryCreateMonikerInstance(serializationContext, reader, ((Inherit)element).InheritSourceViewModel, Inherit.DomainClassId, element.Partition);
				if (monikerInstance != null)
				{
					// Only the target role is bound here; the actual ViewModel is looked up from
					// the moniker later, so the target may appear later in the file.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Inherit.InheritTargetViewModelDomainRoleId, monikerInstance);
					SerializationUtilities.Skip(reader);
					break;
				}
		
				ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			// No recognized moniker was found among the children, so the link has no target.
			if (monikerInstance == null)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Inherit");
			}
		}

		/// <summary>
		///  Reads properties from XML attributes present on the specified XML element and assigns them to the corresponding properties on the new ModelElement.
		///  This includes both domain attributes and non-domain-reserved attributes, such as extensions.
		/// </summary>
		/// <param name="serializationContext">SerializationContext in effect. If errors occur, they are reported back to this context.</param>
		/// <param name="element">The model element on which property values are to be set.</param>
		/// <param name="reader">XmlReader which is positioned on the element for which the ExtensionElementHandler is being invoked.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			Inherit domainElement = element as Inherit;
			if (!serializationContext.Result.Failed)
			{
				string attributeValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "name");
				// A missing name attribute leaves Name at its default; this matches
				// WritePropertiesAsAttributes, which omits an empty name.
				if (attributeValue != null)
				{
					string valueReadFromAttribute;
					// A value that cannot be converted is reported and ignored rather than failing
					// the whole read.
					if (SerializationUtilities.TryGetValue<string>(serializationContext, attributeValue, out valueReadFromAttribute))
					{
						domainElement.Name = valueReadFromAttribute;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), attributeValue);
					}
				}
			}
		}

        /// <summary>
        /// Called if a well-formed Xml child element is detected which is not a property nor a nested relationship, and is also not extensions.
        /// </summary>
        /// <param name="serializationContext">The serialization context to report problems to.</param>
        /// <param name="element">The ModelElement for which child elements are being read.</param>
        /// <param name="reader">A reader positioned on the child element to be handled.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Creates a new link instance based on XML serialization data and inserts that instance into a partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XML reader.</param>
		/// <param name="partition">Partition into which to inserted the new link instance.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException("partition");
			}
			
			// False means the base "inherit" tag is accepted as well as the tags of derived
			// relationships.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		
		/// <summary>
		/// Creates a new link instance based on XML serialization data and inserts that instance into a partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XML reader.</param>
		/// <param name="partition">Partition into which to inserted the new link instance.</param>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException("partition");
			}
			
			// True means only derived relationship tags are accepted here.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Creates a new link instance based on XML serialization data and inserts that instance into a partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XML reader.</param>
		/// <param name="partition">Partition into which to inserted the new link instance.</param>
		/// <param name="derivedTypesOnly">If true, skip the base xml tag for this serializer (this DomainRelationshipinfo), and only support derived type xml tags. 
        /// In this scenario, we do not have information on which derived type, so we can only create the base domain type.</param>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement modelElement = null;
			// Returns null when the context has already failed, the reader is not on an element,
			// or the tag matches neither this relationship nor a known derived one.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;
				// The culture-sensitive comparison matches the comparer of the derivedClasses
				// dictionary, so both paths treat tag names the same way.
				if (!derivedTypesOnly && string.Compare(xmlTagName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					modelElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
					{
						// Built on the first tag that is not the base one and reused until Reset.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(xmlTagName, out derivedClass) && derivedClass != null)
					{
						InheritSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as InheritSerializer;
						// The derived class's own serializer creates the instance so the link gets
						// the concrete derived type.
						modelElement = serializer.CreateInstance(serializationContext, reader, partition);	
					}
				}
			}
			return modelElement;
		}

		/// <summary>
		/// Creates a link instance based on XML serialization data.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XML reader.</param>
		/// <param name="partition">The Partition containing the created object.</param>
		/// <returns>New link instance</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			string valueInXml = reader.GetAttribute("Id");
			try
			{
				Guid newId;
				// A missing or empty Id does not stop loading: a fresh Guid is generated and a
				// message is reported, so the link is still created.
				if (string.IsNullOrEmpty(valueInXml))
				{
					newId = Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, newId);
				}
				else
				{
					// A malformed Id throws FormatException or OverflowException, which is
					// reported below and makes this method return null.
					newId = new Guid(valueInXml);
				}
	
				// Both role players start as placeholders; the target is bound from its moniker in
				// ReadTargetRolePlayer.
				return new Inherit(partition, new RoleAssignment[] { RoleAssignment.CreatePlaceholderRoleAssignment(Inherit.InheritSourceViewModelDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(Inherit.InheritTargetViewModelDomainRoleId) }, new PropertyAssignment[] { new PropertyAssignment(ElementFactory.IdPropertyAssignment, newId) });
			}
			catch (System.ArgumentNullException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), valueInXml);
			}
			catch (System.FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), valueInXml);
			}
			catch (System.OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), valueInXml);
			}
			return null;
		}

		/// <summary>
		/// Constructs the lookup table for derived classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">The directory containing domain class info.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Uses the same culture-sensitive comparison as the tag check in
			// InternalTryCreateInstance.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Inherit.DomainClassId);
            // AllDescendants includes indirect descendants, so tags from every level of the
            // relationship's hierarchy are registered.
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassInfosList = domainClassInfo.AllDescendants;
            if (derivedClassInfosList != null)
            {
                foreach (DomainClassInfo derivedClassInfo in derivedClassInfosList)
                {
                    Type derivedClassInfoType = derivedClassInfo.ImplementationClass;
		            // do not construct derived class table for abstract class, because abstract class should not be
                    // instantiated at deserialization.
                    if (!derivedClassInfoType.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
				        // Descendants with no registered serializer or with an empty tag name are
				        // skipped and cannot be read by tag.
				        if (serializer != null)
				        {
				            string xmlTagName = serializer.XmlTagName;
				            if (!string.IsNullOrEmpty(xmlTagName))
				            {
				                // Dictionary.Add throws ArgumentException if two descendants share
				                // a tag name, so tag names must be unique within the hierarchy.
				                derivedClasses.Add(xmlTagName, derivedClassInfo);
				            }
				        }
				    }
				}
			}
		}

 		/// <summary>
 		/// Instantiates a new Moniker with a Key constructed from this serializer.
 		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XML reader.</param>
		/// <param name="sourceRolePlayer">The source role player for this relationship.</param>
		/// <param name="relDomainClassId">The domain class identifier for this relationship.</param>
		/// <param name="partition">Partition containing the new model element.</param>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException("partition");
			}
			
			Moniker moniker = null;
			// Returns null when the context has already failed, the reader is not on an element,
			// or the tag is neither "inheritMoniker" nor a known derived moniker tag.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string tag = reader.LocalName;
				if (string.Compare(tag, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						// Built on the first moniker tag that is not the base one and reused until
						// Reset.
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(tag, out derivedClass) && derivedClass != null)
					{
						InheritSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as InheritSerializer;
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);	
					}
				}
			}
			return moniker;
		}
		
		/// <summary>
 		/// Instantiates a new Moniker with a Key constructed from the Xml moniker reference.
 		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XML reader.</param>
		/// <param name="sourceRolePlayer">The source role player for this relationship.</param>
		/// <param name="relDomainClassId">The domain class identifier for this relationship.</param>
		/// <param name="partition">Partition containing the new model element.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// An empty attribute is reported here and never reaches the Guid constructor, which is
			// why no ArgumentNullException handler is needed below.
			if (string.IsNullOrEmpty(monikerValue))
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			try
			{	
				// verify this is a Guid
				Guid guid = new Guid(monikerValue);
				
				// always store lower case expanded guid format as key
				monikerValue = guid.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

			    // Normalizing to the "D" form (32 hex digits grouped 8-4-4-4-12 with hyphens, no
			    // braces) makes a braced and an unbraced spelling of the same Guid give the same
			    // key, matching what CalculateQualifiedName writes.
			    Moniker moniker = new Moniker(new MonikerKey(monikerValue, relDomainClassId, Inherit.DomainClassId, partition.Store), partition.Store);
				// File location, line and column are kept on the moniker so a reference that
				// cannot be resolved later is reported at its place in the source.
				moniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (System.FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerValue);
				return null;
			}
			catch (System.OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerValue);
				return null;
			}
		}

		/// <summary>
		/// Constructs the lookup table for derived classes monikers.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">The directory containing domain class info.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Inherit.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassInfosList = domainClassInfo.AllDescendants;
            if (derivedClassInfosList != null)
            {
                foreach (DomainClassInfo derivedClassInfo in derivedClassInfosList)
			    {
				    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
				    if (serializer != null)
				    {
				        string monikerTag = serializer.MonikerTagName;
				        if (!string.IsNullOrEmpty(monikerTag))
				        {
				            derivedClassMonikers.Add(monikerTag, derivedClassInfo);
				        }
				    }
			    }
            }
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Writes the associated xml moniker tag with identifier attributes and values.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="sourceRolePlayer">The source role player for this relationship.</param>
		/// <param name="relSerializer">The relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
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
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new System.ArgumentNullException("relSerializer");
			}
			
			// The Id written here uses the "D" form that CreateMonikerInstance expects when it
			// reads the reference back.
			string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the associated xml tag with attributes and values.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="rootElementSettings">Root XML element settings for this model element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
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
			// The namespace, and the declarations of the domain model namespaces, are written only
			// when root settings carry a schema target namespace.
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
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// The Id is written before the other attributes, in the "D" Guid form.
			writer.WriteAttributeString(System.Xml.XmlConvert.EncodeName("Id"), element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
            // Extensions are written only when root settings are supplied and nothing has failed
            // so far.
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
	            ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }

			Inherit domainElement = element as Inherit;
			ModelElement targetRolePlayer = domainElement.InheritTargetViewModel;
			// The serializer is chosen from the target's actual domain class, so a derived
			// ViewModel writes its own moniker tag.
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
			// The target moniker is written before the other child elements because Read expects
			// it right after the extensions.
			targetSerializer.WriteMoniker(serializationContext, targetRolePlayer, writer, domainElement.InheritSourceViewModel, this);
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Writes out properties that are present as Xml attributes on the given model element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			Inherit domainElement = element as Inherit;
			if (!serializationContext.Result.Failed)
			{
				string valueToWrite = domainElement.Name;
				// An empty or null name is not written; on reading, the absent attribute leaves
				// Name at its default.
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(valueToWrite))
				{
					ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", valueToWrite);
				}
			}
		}
	
		/// <summary>
		/// Called after all properties written.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Returns the calculated qualified name for the given model element, to
		/// be used to represent that element in XML.
		/// </summary>
		/// <param name="directory">The directory from which serializers for domain classes may be obtained.</param>
		/// <param name="element">Element being serialized.</param>
		/// <returns>A string representation of the qualified name of the element, suitable for persistence as an XML attribute value.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			Inherit domainElement = element as Inherit;
			// The link is identified only by its Id in "D" Guid form; the name plays no part in
			// references to it.
			return domainElement.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns the name of the Qualifier associated with this model element.
		/// </summary>
		/// <param name="directory">The directory from which serializers for domain classes may be obtained</param>
		/// <param name="element">Model element being serialized.</param>
		/// <returns>A string representation of the Qualifier for the element, suitable for inclusion as an XML attribute name in a moniker.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			// no qualifier - we have guid format name which is best to use to resolve
			return string.Empty;
		}

		/// <summary>
		/// Given a monikerString for the target class id from this relationship type, return the Moniker to use for that link.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">Source of this relationship.</param>
		/// <param name="domainClassId">Domain class identifier for this relationship.</param>
		/// <param name="monikerString">String representation of Moniker key for the target class.</param>
		/// <param name="store">The store containing this Moniker.</param>
		/// <returns>A moniker to resolve during fixup.</returns>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (sourceElement == null)
			{
				throw new System.ArgumentNullException("sourceElement");
			}
			// An empty moniker string throws the same ArgumentNullException as a null one.
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new System.ArgumentNullException("monikerString");
			}
			if (store == null)
			{
				throw new System.ArgumentNullException("store");
			}

			MonikerKey monikerKey = null;
		    // A fully qualified reference is used as it stands; otherwise it is prefixed with the
		    // source element's qualifier, for example qualifier "Q" and reference "abc" give the
		    // key "Q/abc".
		    if (SimpleMonikerResolver.IsFullyQualified(monikerString))
		    {
			    monikerKey = new MonikerKey(monikerString, Inherit.DomainClassId, domainClassId, store);
		    }
		    else
		    {
				DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string monikerQualifier = classSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
			    monikerKey = new MonikerKey(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", monikerQualifier, monikerString), Inherit.DomainClassId, domainClassId, store);
		    }
			
			return new Moniker(monikerKey, store);
		}

		/// <summary>
		/// Returns the appropriate string representation of a given target element, given this relationship instance and its source element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">Source of this relationship.</param>
		/// <param name="targetElement">Target of this relationship.</param>
		/// <returns>The suggested value for the target element, as part of a moniker.</returns>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (sourceElement == null)
			{
				throw new System.ArgumentNullException("sourceElement");
			}
			if (targetElement == null)
			{
				throw new System.ArgumentNullException("targetElement");
			}
			
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			string targetQualifiedName = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string targetMonikerQualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);	
			// When the target has no qualifier, its full qualified name is returned unchanged.
			if (!string.IsNullOrEmpty(targetMonikerQualifier))
			{
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceMonikerQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);	
				// The qualifier is stripped only when the source and target share it, keeping
				// references within the same scope short.
				if (string.Compare(targetMonikerQualifier, sourceMonikerQualifier, System.StringComparison.CurrentCulture) == 0)
				{
					// Skips the qualifier and the "/" after it, for example "Q/abc" becomes "abc".
					string unQualifiedName = targetQualifiedName.Substring(targetMonikerQualifier.Length + 1);
					// If the remainder would still look fully qualified it is kept in full, since
					// reading it back would not prefix it with the qualifier and would resolve to
					// a different key.
					if (!SimpleMonikerResolver.IsFullyQualified(unQualifiedName))
					{
						targetQualifiedName = unQualifiedName;
					}
				}		
			}
		
			return targetQualifiedName;
		}
		
		/// <summary>
		/// Indicates whether this serializer writes the element Id.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// Write always emits the Id attribute, and CreateInstance reads it back to keep
				// the link's identity.
				return true;
			}
		}

		/// <summary>
		/// Indicates whether references use the fully qualified form.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return true;
			}
		}

		#endregion
	}
	#endregion
}
#pragma warning restore 1591
