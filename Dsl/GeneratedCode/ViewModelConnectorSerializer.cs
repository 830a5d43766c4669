#pragma warning disable 1591
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram {
	/// <summary>
	/// Class to deserialize ViewModelConnector instances.
	/// </summary>
	public class ViewModelConnectorSerializer : Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShapeSerializer {
		// Table used to lookup serializers for derived classes based on the XML element being processed.
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		// Table used to lookup serializers based on the moniker element being processed.
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public ViewModelConnectorSerializer():base() 
		{
		}
		
		/// <summary>
		/// Reset the serializer after a deserialization operation is complete.
		/// </summary>
		public override void Reset() {
			// Clearing both tables makes the next TryCreateInstance or TryCreateMonikerInstance
			// rebuild them from the domain data directory of the partition it is given, so a
			// reused serializer never keeps lookups from an earlier load.
			base.Reset();
			derivedClasses = null; // Construct these lazily
			derivedClassMonikers = null; // Construct these lazily
		}
		
		/// <summary>
		/// The XmlTagName property indicates the XML tag used to serialize instances of the corresponding type.
		/// </summary>
		public override string XmlTagName {
			// Changing this tag makes files written earlier unreadable, because TryCreateInstance
			// compares the element name against it with a current-culture comparison.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "viewModelConnector"; }
		}
		
		/// <summary>
		/// The MonikerTagName property indicates the XML tag used to serialize monikers for the corresponding type.
		/// </summary>
		public override string MonikerTagName {
			// TryCreateMonikerInstance matches reference elements against this tag, and
			// WriteMoniker writes it, so both sides of a round trip depend on it.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "viewModelConnectorMoniker"; }
		}
		
		/// <summary>
		/// The MonikerAttributeName property indicates the attribute name used to serialize the referenced instance with a moniker. (Default is "Id")
		/// </summary>
		public override string MonikerAttributeName {
			// Write emits the element identity under the literal "Id" and CreateInstance reads the
			// literal "Id", so this property only governs moniker references.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "Id"; }
		}

		#region Deserialization Methods

		/// <summary>
		/// Read a ViewModelConnector instance from an XmlReader
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to be deserialized.</param>
		/// <param name="reader">XmlReader to read from.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			if (serializationContext == null) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null) {
				throw new System.ArgumentNullException("element");
			}
			if (reader == null) {
				throw new System.ArgumentNullException("reader");
			}

			// Attributes must be read while the reader still sits on the start tag; once it moves
			// to the first child they are no longer reachable.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// An empty element has no children and no end tag, so it goes straight to the final
			// Skip. A failure while reading the attributes also stops all child processing.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement) {
				Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
				// Extensions are read before the loop, so they are consumed ahead of the regular
				// child elements.
				ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

				// The loop ends on the parent's end tag, at end of file, or as soon as the context
				// records a failure.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
					base.ReadElements(serializationContext, element, reader);

					// If the reader still sits on an element after the base read, no known child
					// matched it. It is reported and skipped, because otherwise the loop would see
					// the same element again and never advance.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
						ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                    }
				}
			}

			// This runs on every path, including after a failure, and moves past this element's
			// end tag (or the empty element) so the caller continues at the next sibling.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Try to create a (derived class) instance from an XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context giving the directory of serializers and an error reporting mechanism.</param>
		/// <param name="reader">The Xml stream being read from.</param>
		/// <param name="partition">The partition to create the instance in.</param>
		/// <returns>ModelElement instance that was created or null if unsuccessful.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null) {
				throw new System.ArgumentNullException("reader");
			}
			if (partition == null) {
				throw new System.ArgumentNullException("partition");
			}

			// Serializing an abstract class as an element?
			Microsoft.VisualStudio.Modeling.ModelElement instance = null;
			// Nothing is created unless the reader is positioned on an element and no earlier
			// failure is recorded. The method then returns null and leaves the reader where it is.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				string localName = reader.LocalName;
				// An element carrying this class's own tag is created directly, without consulting
				// the lookup table.
				if (string.Compare(localName, XmlTagName, System.StringComparison.CurrentCulture) == 0) {
					instance = CreateInstance(serializationContext, reader, partition);
				} else {
					// Lazily construct a lookup table for determining which serializer to use when we encounter an element.
					if (derivedClasses == null)
					{
						// The table is built at most once between resets, from the directory of
						// the first partition seen.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					Microsoft.VisualStudio.Modeling.DomainClassInfo targetClassInfo = null;
					// A tag that no concrete descendant claims yields null, so the caller can
					// offer the element to another serializer.
					if (derivedClasses.TryGetValue(localName, out targetClassInfo) && targetClassInfo != null) 
					{
                        // The cast is needed because C# only allows the protected CreateInstance
                        // to be called through an instance of this class or a subclass. The
                        // serializer registered for a descendant is expected to derive from this
                        // one.
                        ViewModelConnectorSerializer serializer = serializationContext.Directory.GetSerializer(targetClassInfo.Id) as ViewModelConnectorSerializer;
						instance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return instance;
		}
		
		/// <summary>
		/// Create a ViewModelConnector instance using an XmlReader
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">An XmlReader to read from.</param>
		/// <param name="partition">The partition to create the instance in.</param>
		/// <returns>ViewModelConnector instance that was created.</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// A missing attribute returns null, which is handled together with an empty value.
			string idString = reader.GetAttribute("Id");
			try {
				System.Guid instanceId;
				// A missing or empty Id still produces an element, with a fresh Guid and a
				// MissingId message. Its identity then differs from anything recorded before.
				if (string.IsNullOrEmpty(idString))
				{
					instanceId = System.Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, instanceId);
				}
				else
				{
					// Guid parsing accepts the standard text forms, with or without hyphens,
					// braces or parentheses, and throws FormatException for anything else.
					instanceId = new System.Guid(idString);
				}
				// The Id is passed as a property assignment at construction because the element's
				// identity is fixed when it is created.
				return new ViewModelConnector(
					partition,
					new Microsoft.VisualStudio.Modeling.PropertyAssignment(Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, instanceId));
			}
			catch (System.ArgumentNullException) {
				// if value (the guid string content) is null but "null" is checked before, so this should never happen
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), idString);
			}
			catch (System.FormatException) {
				// Invalid Guid format
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), idString);
			}
			catch (System.OverflowException) {
				// if Guid string is too large (larger than 32 chars) but regular checks seems to catch this above, so this should never happen
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), idString);
			}
			// Every parse failure has already been reported to the context. No element is created
			// and the caller receives null.
			return null;
		}
		
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Keys use the same current-culture comparison that TryCreateInstance applies to its
			// own tag.
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo sourceClassInfo = domainDataDirectory.GetDomainClass(ViewModelConnector.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfos = sourceClassInfo.AllDescendants;
			if( derivedClassInfos != null)
			{
				foreach(Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					// Don't include abstract classes in this table.
					System.Type classType = derivedClassInfo.ImplementationClass;
					// Abstract descendants are left out because CreateInstance could never
					// construct them.
					if(  !classType.IsAbstract)
					{
						// Descendants without a registered serializer, or with an empty tag, are
						// left out, so their elements fall through to a null result.
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if( serializer != null)
						{
							string derivedSerializerTagName = serializer.XmlTagName;
							if( !string.IsNullOrEmpty( derivedSerializerTagName))
							{
								// Add throws ArgumentException if two concrete descendants report
								// the same tag name.
								derivedClasses.Add( derivedSerializerTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Try to create a (derived class) instance from an XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context giving the directory of serializers and an error reporting mechanism.</param>
		/// <param name="reader">The Xml stream being read from.</param>
		/// <param name="sourceRolePlayer">The model element acting as a role player for the relationship being constructed. Use this as needed to read contextual information about the context in which the deserialized element is being created.</param>
		/// <param name="relDomainClassId">The DomainClass Id corresponding to the relationship being deserialized.</param>
		/// <param name="partition">The partition to create the instance in.</param>
		/// <returns>ModelElement instance that was created or null if unsuccessful.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null) {
				throw new System.ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null) {
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null) {
				throw new System.ArgumentNullException("partition");
			}

			// Serializing an abstract class as a moniker?
			Microsoft.VisualStudio.Modeling.Moniker instance = null;
			// Same preconditions as TryCreateInstance: no failure and the reader on an element,
			// otherwise null.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element) {
				string localName = reader.LocalName;
				if (string.Compare(localName, MonikerTagName, System.StringComparison.CurrentCulture) == 0) {
					instance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				} else {
					// Lazily construct a lookup table for determining which serializer to use when we encounter an element.
					if (derivedClassMonikers == null)
					{
						// Built at most once between resets, from the directory of the first
						// partition seen.
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					Microsoft.VisualStudio.Modeling.DomainClassInfo targetClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out targetClassInfo) && targetClassInfo != null) 
					{
                        // The cast gives access to the protected CreateMonikerInstance, which C#
                        // only allows through an instance of this class or a subclass.
                        ViewModelConnectorSerializer serializer = serializationContext.Directory.GetSerializer(targetClassInfo.Id) as ViewModelConnectorSerializer;
						instance = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return instance;
		}

		/// <summary>
		/// Create an instance of ViewModelConnector using an XmlReader
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">An XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">The element on the source side of this relationship. This is supplied in case you need it in order to calculate the moniker.</param>
		/// <param name="relDomainClassId">The DomainClass Id corresponding to the relationship being deserialized.</param>
		/// <param name="partition">The partition to create the instance in.</param>
		/// <returns>ViewModelConnector instance that was created.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, 
			Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The attribute is read through the helper with the source role player, so the helper
			// can see the context of the reference.
			string monikerString = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// A reference without an id resolves to nothing. It is reported as a missing moniker
			// and null is returned.
			if (string.IsNullOrEmpty( monikerString)) {
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			// NOTE: this code assumes that monikers are strictly local to the current partition!!!
			try {
				// Convert the moniker string to the actual Guid so we can re-format it using the invariant "D" format 
				// specifier to produce a consistent string representation.
				System.Guid monikerGuid = new System.Guid(monikerString);
				// Parsing and reformatting with "D" turns every accepted spelling of one Guid,
				// such as braced or unhyphenated, into the same 36-character hyphenated form. That
				// is also the form CalculateQualifiedName writes, so both sides produce equal
				// keys.
				monikerString = monikerGuid.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
				// We need to ensure that this is thread-safe! So don't create a moniker via a static method.
				Microsoft.VisualStudio.Modeling.Moniker result = new Microsoft.VisualStudio.Modeling.Moniker(new Microsoft.VisualStudio.Modeling.MonikerKey( monikerString, relDomainClassId, ViewModelConnector.DomainClassId, partition.Store), partition.Store);
				// File location, line and column give later messages about this reference a
				// position in the source. Line and column are only set when the reader supports
				// IXmlLineInfo.
				result.Location = serializationContext.Location;
				System.Xml.IXmlLineInfo xmlLineInfo = reader as System.Xml.IXmlLineInfo;
				if (xmlLineInfo != null) {
					result.Line = xmlLineInfo.LineNumber;
					result.Column = xmlLineInfo.LinePosition;
				}
				return result;
			}
			catch (System.FormatException)
			{
                // Invalid Guid format
                ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), monikerString);
				// The bad text is reported as the attribute's value and the reference is dropped.
				return null;
			}
			catch (System.OverflowException)
			{
				// if Guid string is too large (larger than 32 chars) but regular checks seems to catch this above, so this should never happen
                ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), monikerString);
				return null;
			}
		}
		
		/// <summary>
		/// Unlike the element table, this table keeps abstract descendants, because a moniker only
		/// refers to an existing element and constructs nothing.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo sourceClassInfo = domainDataDirectory.GetDomainClass(ViewModelConnector.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfos = sourceClassInfo.AllDescendants;
			if( derivedClassInfos != null)
			{
				foreach(Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if( serializer != null)
					{
						string derivedSerializerMonikerTagName = serializer.MonikerTagName;
						if( !string.IsNullOrEmpty(derivedSerializerMonikerTagName))
						{
							// Add throws ArgumentException if two descendants report the same
							// moniker tag name.
							derivedClassMonikers.Add( derivedSerializerMonikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		
		#endregion // Deserialization Methods

		#region Serialization Methods

		/// <summary>
		/// Default moniker serialization method - ovveride if you want to control how monikers are written for references
		/// to ViewModelConnector.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The model element to serialize.</param>
		/// <param name="writer">An XmlWriter to write serialized data to.</param>
		/// <param name="sourceRolePlayer">The element on the source side of the relationship being serialized. This is supplied in case it is needed to construct the moniker.</param>
		/// <param name="relSerializer">The serializer for the embedded relationship being serialized.</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, 
			Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null) {
				throw new System.ArgumentNullException("element");
			}
			if (writer == null) {
				throw new System.ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null) {
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null) {
				throw new System.ArgumentNullException("relSerializer");
			}

			// Use moniker tag and a moniker string obtained from CalculateQualifiedName.
			string monikerString = CalculateQualifiedName(serializationContext.Directory, element);
			// The reference is written as an empty element whose only attribute is the id.
			writer.WriteStartElement(MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serialize a ViewModelConnector instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">An XmlWriter to write serialized data to.</param>
		/// <param name="rootElementSettings">Reference to RootElementSettings object describing what the root element should look like. This determines if we are serializing a root element or being driven from some other context in which case this value is null.</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			if (serializationContext == null) {
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null) {
				throw new System.ArgumentNullException("element");
			}
			if (writer == null) {
				throw new System.ArgumentNullException("writer");
			}

			// A namespace is written only when this element is the root and settings provide a
			// target namespace. A nested element inherits its parent's namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)) {
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				// The domain model namespace declarations go on the root start tag, so descendants
				// can use their prefixes.
				Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			} else {
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null) {
				if (rootElementSettings.Version != null) {
					writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
				}
			}
			// Id and the other attributes must be written before any child element, since
			// XmlWriter cannot add attributes after content starts.
			writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only for the root element and only if no failure has been
			// recorded.
			if (rootElementSettings != null && !serializationContext.Result.Failed) {
				ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// After a failure, child elements are skipped, but the end tag below is still written
			// so the writer's element nesting stays balanced.
			if (!serializationContext.Result.Failed) {
				base.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Calculate a qualified name for referencing this class in a moniker.
		/// </summary>
		/// <param name="directory">The directory class determines which classes and properties are defined in this model.</param>
		/// <param name="element">The element being serialized.</param>
		/// <returns>A string which specifies a unique moniker.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null) {
				throw new System.ArgumentNullException("directory");
			}
			if (element == null) {
				throw new System.ArgumentNullException("element");
			}
			ViewModelConnector instance = element as ViewModelConnector;
			// The moniker is the Id alone, with no parent qualifier. This is why
			// GetMonikerQualifier can return an empty string.
			return instance.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}
		
		/// <summary>
		/// Gets a string containing an element qualifier for a ViewModelConnector which
		/// looks like <Parent Moniker="...">. This could return the empty string if no qualifier is appropriate.
		/// </summary>
		/// <param name="directory">The directory class determines which classes and properties are defined in this model.</param>
		/// <param name="element">The element being serialized.</param>
		/// <returns>String containing an element qualifier or empty string.</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null) {
				throw new System.ArgumentNullException("directory");
			}
			if (element == null) {
				throw new System.ArgumentNullException("element");
			}
			// CalculateQualifiedName calculates a moniker corresponding to the element without any qualifiers specified, so we don't have to return one
			// here, but we could.
			return string.Empty;
		}

		#endregion // Serialization Methods
		
	}
	
}
#pragma warning restore 1591
