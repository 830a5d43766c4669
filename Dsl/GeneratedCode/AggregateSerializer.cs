namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Globalization;
    using Microsoft.VisualStudio.Modeling;
    
    
    /// <summary>
    /// Serializer AggregateSerializer for DomainRelationship Aggregate.
    /// </summary>
    public class AggregateSerializer : DomainRelationshipXmlSerializer
    {
        
        /// <summary>
        /// Maps from descendant element tag, and from descendant moniker tag, to class info. Both
        /// are null until first needed and are cleared by Reset.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;
        
        /// <summary>
        /// The default constructor for AggregateSerializer.
        /// </summary>
        public AggregateSerializer()
        {
        }
        
        /// <summary>
        /// Resets all serializer runtime information.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Dropping the tables makes the next lookup rebuild them from the directory in use at
            // that time.
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }
        
        /// <summary>
        /// Tag name to use when serializing an element of this class.
        /// </summary>
        public override string XmlTagName
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // The element tag is part of the file format; files written under another name are
                // not recognized.
                return "aggregate";
            }
        }
        
        /// <summary>
        /// Tag name to use when serializing a moniker for an element of this class.
        /// </summary>
        public override string MonikerTagName
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // The moniker tag is part of the file format as well; TryCreateMonikerInstance
                // matches against it.
                return "aggregateMoniker";
            }
        }
        
        /// <summary>
        /// Name of the attribute to use for serializing the id of an element of this class.
        /// </summary>
        public override string MonikerAttributeName
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // This must stay "Id" to match the literal "Id" that Write and CreateInstance use
                // for the link's own Id, because WriteMoniker emits that same value.
                return "Id";
            }
        }
        
        /// <summary>
        /// Read the ModelElement from the passed xml node.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="element">Partially initialized element. Attributes have been set, but references with other elements have not.</param>
        /// <param name="reader">XmlReader containing the serialized data.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            if ((serializationContext == null))
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            if ((element == null))
            {
                throw new System.ArgumentNullException("element");
            }
            if ((reader == null))
            {
                throw new System.ArgumentNullException("reader");
            }
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);
            if ((serializationContext.Result.Failed == false))
            {
                if ((reader.IsEmptyElement == false))
                {
                    // Order matters. After moving to the first child, extensions are read first,
                    // then the target role player moniker, then the remaining children. Write
                    // emits them in the same order, so changing either side breaks round-tripping.
                    SerializationUtilities.SkipToFirstChild(reader);
                    ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
                    this.ReadTargetRolePlayer(serializationContext, element, reader);
                    // Each pass either lets ReadElements consume children or skips one unexpected
                    // element, so the loop always advances. It stops at the end tag, at EOF, or
                    // once the context has failed.
                    while (((serializationContext.Result.Failed == false) 
                                && ((reader.EOF == false) 
                                && (reader.NodeType == XmlNodeType.Element))))
                    {
                        this.ReadElements(serializationContext, element, reader);
                        if ((serializationContext.Result.Failed == false))
                        {
                            if (((reader.EOF == false) 
                                        && (reader.NodeType == XmlNodeType.Element)))
                            {
                                // Anything still at an element after ReadElements was not
                                // understood; it is reported and skipped so the loop moves on.
                                ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                                SerializationUtilities.Skip(reader);
                            }
                        }
                    }
                }
                else
                {
                    // A self-closing element has no children, so it cannot carry the target
                    // moniker; the link is reported as dangling.
                    ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Aggregate");
                }
            }
            // Runs whether reading succeeded or not, so the reader always ends past this element.
            SerializationUtilities.Skip(reader);
        }
        
        /// <summary>
        /// Read target DomainRole RolePlayer as a child of relationship element.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="element">Partially initialized element. Attributes have been set, but references with other elements have not.</param>
        /// <param name="reader">XmlReader containing the serialized data.</param>
        protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            if ((serializationContext == null))
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            if ((element == null))
            {
                throw new System.ArgumentNullException("element");
            }
            if ((reader == null))
            {
                throw new System.ArgumentNullException("reader");
            }
            Moniker moniker = null;
            DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(ViewModel.DomainClassId);
            while (((serializationContext.Result.Failed == false) 
                        && ((reader.EOF == false) 
                        && (reader.NodeType == XmlNodeType.Element))))
            {
                // The first child that the ViewModel serializer accepts as a moniker becomes the
                // target role player, with the source role player passed as context. The cast
                // requires element to be an Aggregate.
                moniker = classSerializer.TryCreateMonikerInstance(serializationContext, reader, ((Aggregate)(element)).SourceViewModel, Aggregate.DomainClassId, element.Partition);
                if ((moniker != null))
                {
                    DomainRoleInfo.SetRolePlayerMoniker((element as ElementLink), Aggregate.TargetViewModelDomainRoleId, moniker);
                    // The moniker element itself is skipped and the search stops, so only one
                    // target is ever taken.
                    SerializationUtilities.Skip(reader);
                    break;
                }
                // Children before the moniker that are not a recognized moniker are reported and
                // skipped.
                ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                SerializationUtilities.Skip(reader);
            }
            // If no moniker was found before the children ran out or the context failed, the link
            // has no target and is reported as dangling.
            if ((moniker == null))
            {
                ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Aggregate");
            }
        }
        
        /// <summary>
        /// Reads element properties from xml attributes.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="element">Partially initialized element. Attributes have been set, but references with other elements have not.</param>
        /// <param name="reader">XmlReader containing the serialized data.</param>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
            // element must be an Aggregate; otherwise classInstance is null and the first property
            // assignment throws.
            Aggregate classInstance = (element as Aggregate);
            if ((serializationContext.Result.Failed == false))
            {
                // Each attribute is optional. An absent attribute leaves the property as it is,
                // and an unparseable value is reported as ignored and also leaves it unchanged.
                // Each step is skipped once the context has failed.
                string valueString = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "multiplicity");
                if ((valueString != null))
                {
                    Multiplicty value;
                    if (SerializationUtilities.TryGetValue<Multiplicty>(serializationContext, valueString, out value))
                    {
                        classInstance.Multiplicity = value;
                    }
                    else
                    {
                        ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "multiplicity", typeof(Multiplicty), valueString);
                    }
                }
            }
            if ((serializationContext.Result.Failed == false))
            {
                string valueString = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "name");
                if ((valueString != null))
                {
                    string value;
                    if (SerializationUtilities.TryGetValue<string>(serializationContext, valueString, out value))
                    {
                        classInstance.Name = value;
                    }
                    else
                    {
                        ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), valueString);
                    }
                }
            }
            if ((serializationContext.Result.Failed == false))
            {
                string valueString = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "needsInitialize");
                if ((valueString != null))
                {
                    bool value;
                    if (SerializationUtilities.TryGetValue<bool>(serializationContext, valueString, out value))
                    {
                        classInstance.NeedsInitialize = value;
                    }
                    else
                    {
                        ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "needsInitialize", typeof(bool), valueString);
                    }
                }
            }
            if ((serializationContext.Result.Failed == false))
            {
                string valueString = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "needsCleanup");
                if ((valueString != null))
                {
                    bool value;
                    if (SerializationUtilities.TryGetValue<bool>(serializationContext, valueString, out value))
                    {
                        classInstance.NeedsCleanup = value;
                    }
                    else
                    {
                        ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "needsCleanup", typeof(bool), valueString);
                    }
                }
            }
            if ((serializationContext.Result.Failed == false))
            {
                string valueString = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "needsLocator");
                if ((valueString != null))
                {
                    bool value;
                    if (SerializationUtilities.TryGetValue<bool>(serializationContext, valueString, out value))
                    {
                        classInstance.NeedsLocator = value;
                    }
                    else
                    {
                        ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "needsLocator", typeof(bool), valueString);
                    }
                }
            }
            if ((serializationContext.Result.Failed == false))
            {
                string valueString = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "propertyName");
                if ((valueString != null))
                {
                    string value;
                    if (SerializationUtilities.TryGetValue<string>(serializationContext, valueString, out value))
                    {
                        classInstance.PropertyName = value;
                        // Returning on success and reporting afterwards behaves the same as the
                        // if/else used for the other attributes.
                        return;
                    }
                    ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "propertyName", typeof(string), valueString);
                }
            }
        }
        
        /// <summary>
        /// Reads child elements
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="element">Partially initialized element.</param>
        /// <param name="reader">XmlReader containing the serialized data.</param>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);
        }

        /// <summary>
        /// Returns element instance if readerContents is an xml element representing element instance or a moniker
        /// to element instance.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="reader">XmlReader containing the serialized data.</param>
        /// <param name="partition">Partition to be used for creating element instance.</param>
        /// <returns>New instance of Aggregate if element representing an instance was read.</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            if ((serializationContext == null))
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            if ((reader == null))
            {
                throw new System.ArgumentNullException("reader");
            }
            if ((partition == null))
            {
                throw new System.ArgumentNullException("partition");
            }
            return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
        }
        
        /// <summary>
        /// Returns element instance if readerContents is an xml element representing an instnce of a derived class
        /// that implements IUsesSerializerHelper interface.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="reader">XmlReader containing the serialized data.</param>
        /// <param name="partition">Partition to be used for creating element instance.</param>
        /// <returns>New instance of Aggregate if element representing an instance was read.</returns>
        public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            if ((serializationContext == null))
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            if ((reader == null))
            {
                throw new System.ArgumentNullException("reader");
            }
            if ((partition == null))
            {
                throw new System.ArgumentNullException("partition");
            }
            return (this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink);
        }
        
        /// <summary>
        /// Returns element instance if readerContents is an xml element representing element instance.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="reader">XmlReader containing the serialized data.</param>
        /// <param name="partition">Partition to be used for creating element instance.</param>
        /// <returns>New instance of Aggregate if element representing an instance was read.</returns>
        private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
        {
            ModelElement result = null;
            // Check for an empty or unknown xml node
            if (((serializationContext.Result.Failed == false) 
                        && ((reader.EOF == false) 
                        && (reader.NodeType == XmlNodeType.Element))))
            {
                // Get local / end of tag name
                // GetLocalName can be costlt, so we cache the string locally
                string localName = reader.LocalName;
                // With derivedTypesOnly set, an exact match on this class's own tag is ignored and
                // only descendant tags are accepted.
                if (((derivedTypesOnly == false) 
                            && (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)))
                {
                    result = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The tag wasn't the name of the current instance. Check to see if it
                    // matches an instance of a derived class.
                    if ((this.derivedClasses == null))
                    {
                        // Built on the first tag that is not this class's own, and kept until
                        // Reset.
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo domainClassInfo = null;
                    if ((this.derivedClasses.TryGetValue(localName, out domainClassInfo) 
                                && (domainClassInfo != null)))
                    {
                        // Every serializer registered for a descendant in the table must derive
                        // from AggregateSerializer; otherwise the cast gives null and the next
                        // call throws.
                        AggregateSerializer relationshipSerializer = (serializationContext.Directory.GetSerializer(domainClassInfo.Id) as AggregateSerializer);
                        result = relationshipSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            // Null means the node is not an element, the context has already failed, the tag names
            // neither this class nor a concrete descendant, or the Id was invalid.
            return result;
        }
        
        /// <summary>
        /// Create a relationship link.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="reader">XmlReader containing the serialized data.</param>
        /// <param name="partition">Partition to be used for creating element instance.</param>
        /// <returns>New relationship link.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Read the id value.
            string idString = reader.GetAttribute("Id");
            try
            {
                Guid instanceId;
                // A missing or empty Id is not fatal. A new Guid is generated and a MissingId
                // message is recorded, so such a link gets a different identity on every load.
                if (String.IsNullOrEmpty(idString))
                {
                    instanceId = Guid.NewGuid();
                    ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, instanceId);
                }
                else
                {
                    instanceId = new Guid(idString);
                }
                // Both role players start as placeholders; the target is set from the moniker that
                // ReadTargetRolePlayer reads.
                return new Aggregate(partition, new RoleAssignment[] {
                        RoleAssignment.CreatePlaceholderRoleAssignment(Aggregate.SourceViewModelDomainRoleId),
                        RoleAssignment.CreatePlaceholderRoleAssignment(Aggregate.TargetViewModelDomainRoleId)}, new PropertyAssignment[] {
                        new PropertyAssignment(ElementFactory.IdPropertyAssignment, instanceId)});
            }
            catch (ArgumentNullException)
            {
                ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idString);
            }
            catch (FormatException)
            {
                ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idString);
            }
            catch (OverflowException)
            {
                ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idString);
            }
            // Reached only after an invalid Id has been reported; no link is created.
            return null;
        }
        
        /// <summary>
        /// The method will construct a lookup table of descendent tags and their class infos.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="domainDataDirectory">Directory for getting the domain class meta data.</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Tags are matched with a culture-sensitive comparer, the same comparison used for
            // this class's own tag.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = classInfo.AllDescendants;
            if ((allDescendants != null))
            {
                foreach (DomainClassInfo descendantInfo in allDescendants)
                {
                    Type implType = descendantInfo.ImplementationClass;
                    // Abstract descendants are left out because no instance of them can be
                    // created. The moniker table below keeps them, since a moniker only refers to
                    // an element.
                    if ((implType.IsAbstract == false))
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendantInfo.Id);
                        if ((serializer != null))
                        {
                            string tag = serializer.XmlTagName;
                            if ((String.IsNullOrEmpty(tag) == false))
                            {
                                // Only descendants with a registered serializer and a non-empty
                                // tag are entered. Add throws ArgumentException if two descendants
                                // share a tag, so tags must be unique across the hierarchy.
                                this.derivedClasses.Add(tag, descendantInfo);
                            }
                        }
                    }
                }
            }
        }
        
        #region Moniker Serialization/Deserialization
        
        /// <summary>
        /// Returns moniker if readerContents is an xml element representing element moniker.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="reader">XmlReader containing the serialized data.</param>
        /// <param name="sourceRolePlayer">Parent object of the instance this moniker represents.</param>
        /// <param name="relDomainClassId">The Id of the direct serializer class.</param>
        /// <param name="partition">Partition to use.</param>
        /// <returns>New moniker if reader contains moniker element.</returns>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            if ((serializationContext == null))
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            if ((reader == null))
            {
                throw new System.ArgumentNullException("reader");
            }
            if ((sourceRolePlayer == null))
            {
                throw new System.ArgumentNullException("sourceRolePlayer");
            }
            if ((partition == null))
            {
                throw new System.ArgumentNullException("partition");
            }
            Moniker result = null;
            // Check for an empty or unknown xml node
            if (((serializationContext.Result.Failed == false) 
                        && ((reader.EOF == false) 
                        && (reader.NodeType == XmlNodeType.Element))))
            {
                // Get local / end of tag name
                string localName = reader.LocalName;
                // Compared with the current culture, like the element tag in
                // InternalTryCreateInstance.
                if ((string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0))
                {
                    result = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // The tag wasn't the name of the current instance. Check to see if it
                    // matches an instance of a derived class.
                    if ((this.derivedClassMonikers == null))
                    {
                        this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    DomainClassInfo domainClassInfo = null;
                    if ((this.derivedClassMonikers.TryGetValue(localName, out domainClassInfo) 
                                && (domainClassInfo != null)))
                    {
                        AggregateSerializer relationshipSerializer = (serializationContext.Directory.GetSerializer(domainClassInfo.Id) as AggregateSerializer);
                        result = relationshipSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Create a moniker to identify an instance of Aggregate.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="reader">XmlReader containing the serialized data.</param>
        /// <param name="sourceRolePlayer">Parent object of the instance this moniker represents.</param>
        /// <param name="relDomainClassId">The Id of the direct serializer class.</param>
        /// <param name="partition">Partition to be used for creating moniker instance.</param>
        /// <returns>New moniker instance.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            string instanceIdString = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
            // A missing or empty Id yields no moniker and only a MissingMoniker message.
            if (String.IsNullOrEmpty(instanceIdString))
            {
                ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                return null;
            }
            try
            {
                Guid instanceGuid = new Guid(instanceIdString);
                // The parsed Guid is rewritten in "D" form: 32 lowercase hex digits in 8-4-4-4-12
                // groups with hyphens and no braces. Braced or uppercase spellings of the same Id
                // therefore give the same key, and it matches the text WriteMoniker emits.
                instanceIdString = instanceGuid.ToString("D", CultureInfo.CurrentCulture);
                Moniker result = new Moniker(new MonikerKey(instanceIdString, relDomainClassId, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.DomainClassId, partition.Store), partition.Store);
                result.Location = serializationContext.Location;
                // Line and column are recorded only when the reader implements IXmlLineInfo, so
                // later messages can point at the moniker; with other readers they stay unset.
                IXmlLineInfo info = (reader as IXmlLineInfo);
                if ((info != null))
                {
                    result.Line = info.LineNumber;
                    result.Column = info.LinePosition;
                }
                return result;
            }
            catch (FormatException)
            {
                // An unparseable Id is reported and gives null instead of an exception.
                ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), instanceIdString);
                return null;
            }
            catch (OverflowException)
            {
                ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), instanceIdString);
                return null;
            }
        }
        
        /// <summary>
        /// The method will construct a lookup table of descendent monikers and their class infos.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="domainDataDirectory">Directory for getting the domain class meta data.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.DomainClassId);
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = classInfo.AllDescendants;
            if ((allDescendants != null))
            {
                foreach (DomainClassInfo descendantInfo in allDescendants)
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendantInfo.Id);
                    if ((serializer != null))
                    {
                        string monikerTag = serializer.MonikerTagName;
                        if ((String.IsNullOrEmpty(monikerTag) == false))
                        {
                            // The same uniqueness rule applies to moniker tags: a duplicate makes
                            // Add throw.
                            this.derivedClassMonikers.Add(monikerTag, descendantInfo);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes a moniker representing an instance of Aggregate to the specified writer.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="element">Relationship link whose element to write as a moniker.</param>
        /// <param name="writer">XmlWriter to write to.</param>
        /// <param name="sourceRolePlayer">Parent object of the instance this moniker represents.</param>
        /// <param name="relSerializer">Relationship serializer for element.</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            if ((serializationContext == null))
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            if ((element == null))
            {
                throw new System.ArgumentNullException("element");
            }
            if ((writer == null))
            {
                throw new System.ArgumentNullException("writer");
            }
            if ((sourceRolePlayer == null))
            {
                throw new System.ArgumentNullException("sourceRolePlayer");
            }
            if ((relSerializer == null))
            {
                throw new System.ArgumentNullException("relSerializer");
            }
            // The moniker carries the link's Id in "D" form, the same text CreateMonikerInstance
            // turns parsed Ids into.
            string instanceIdAsString = this.CalculateQualifiedName(serializationContext.Directory, element);
            writer.WriteStartElement(this.MonikerTagName);
            ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, instanceIdAsString);
            writer.WriteEndElement();
        }
        #endregion
        
        #region Write
        /// <summary>
        /// Write element as xml tag.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="element">Relationship link whose element to write as an xml element.</param>
        /// <param name="writer">XmlWriter to write to.</param>
        /// <param name="rootElementSettings">Settings for the top level element each plug-in (reload, language) serialization should write. If this parameter is null then the object will be serialized like a sub-element (no owning document).</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            if ((serializationContext == null))
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            if ((element == null))
            {
                throw new System.ArgumentNullException("element");
            }
            if ((writer == null))
            {
                throw new System.ArgumentNullException("writer");
            }
            // Namespace declarations, dslVersion and extensions are written only when this link is
            // a document root. As a sub-element it writes just the tag, Id, attributes, target
            // moniker and children.
            if (((rootElementSettings != null) 
                        && (string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace) == false)))
            {
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(this.XmlTagName);
            }
            if (((rootElementSettings != null) 
                        && (rootElementSettings.Version != null)))
            {
                // Version.ToString(4) throws ArgumentException unless all four components are
                // defined, so a two-part version such as 1.0 fails here.
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            }
            writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
            // Attributes must be written before any child content, because XmlWriter cannot add
            // attributes to an element once its content has started.
            this.WritePropertiesAsAttributes(serializationContext, element, writer);
            if (((rootElementSettings != null) 
                        && (serializationContext.Result.Failed == false)))
            {
                ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }
            Aggregate classInstance = (element as Aggregate);
            // TargetViewModel must be set. Its own serializer writes the moniker with the source
            // role player as context, and ReadTargetRolePlayer reads it back.
            ModelElement targetRolePlayer = classInstance.TargetViewModel;
            DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
            classSerializer.WriteMoniker(serializationContext, targetRolePlayer, writer, classInstance.SourceViewModel, this);
            // Child elements are skipped once the context has failed, but the end tag is always
            // written so the XML stays well formed.
            if ((serializationContext.Result.Failed == false))
            {
                this.WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }
        
        /// <summary>
        /// Writes properties as xml attributes.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="element">Relationship link with properties to write.</param>
        /// <param name="writer">XmlWriter to write to.</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
            Aggregate classInstance = (element as Aggregate);
            if ((serializationContext.Result.Failed == false))
            {
                Multiplicty value = classInstance.Multiplicity;
                string valueString = SerializationUtilities.GetString<Multiplicty>(serializationContext, value);
                if ((serializationContext.Result.Failed == false))
                {
                    // A value equal to the default literal is omitted unless
                    // WriteOptionalPropertiesWithDefaultValue is set. On read, an absent attribute
                    // leaves the property untouched, so "One", "" and "true" must match the
                    // properties' defaults for an omitted value to come back the same.
                    if ((serializationContext.WriteOptionalPropertiesWithDefaultValue 
                                || (string.CompareOrdinal(valueString, "One") != 0)))
                    {
                        ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "multiplicity", valueString);
                    }
                }
            }
            if ((serializationContext.Result.Failed == false))
            {
                string value = classInstance.Name;
                // A null Name is never written, even when defaults are requested.
                if (((serializationContext.Result.Failed == false) 
                            && (value != null)))
                {
                    if ((serializationContext.WriteOptionalPropertiesWithDefaultValue 
                                || (string.CompareOrdinal(value, string.Empty) != 0)))
                    {
                        ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", value);
                    }
                }
            }
            if ((serializationContext.Result.Failed == false))
            {
                bool value = classInstance.NeedsInitialize;
                string valueString = SerializationUtilities.GetString<bool>(serializationContext, value);
                if ((serializationContext.Result.Failed == false))
                {
                    if ((serializationContext.WriteOptionalPropertiesWithDefaultValue 
                                || (string.CompareOrdinal(valueString, "true") != 0)))
                    {
                        ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "needsInitialize", valueString);
                    }
                }
            }
            if ((serializationContext.Result.Failed == false))
            {
                bool value = classInstance.NeedsCleanup;
                string valueString = SerializationUtilities.GetString<bool>(serializationContext, value);
                if ((serializationContext.Result.Failed == false))
                {
                    if ((serializationContext.WriteOptionalPropertiesWithDefaultValue 
                                || (string.CompareOrdinal(valueString, "true") != 0)))
                    {
                        ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "needsCleanup", valueString);
                    }
                }
            }
            if ((serializationContext.Result.Failed == false))
            {
                bool value = classInstance.NeedsLocator;
                string valueString = SerializationUtilities.GetString<bool>(serializationContext, value);
                if ((serializationContext.Result.Failed == false))
                {
                    if ((serializationContext.WriteOptionalPropertiesWithDefaultValue 
                                || (string.CompareOrdinal(valueString, "true") != 0)))
                    {
                        ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "needsLocator", valueString);
                    }
                }
            }
            if ((serializationContext.Result.Failed == false))
            {
                string value = classInstance.PropertyName;
                // PropertyName is written only when non-empty;
                // WriteOptionalPropertiesWithDefaultValue has no effect on it.
                if (((serializationContext.Result.Failed == false) 
                            && (string.IsNullOrEmpty(value) == false)))
                {
                    ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "propertyName", value);
                }
            }
        }
        
        /// <summary>
        /// Write child elements.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="element">Element to write child elements for.</param>
        /// <param name="writer">XmlWriter to write to.</param>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);
        }
        #endregion
        
        #region Helpers
        /// <summary>
        /// Serializes an id of the relationship. Returns "" if there is no id.
        /// </summary>
        /// <param name="directory">Directory for resolving dependencies.</param>
        /// <param name="element">Relationship whose id to serialize.</param>
        /// <returns>"" if there is no id, otherwise returns a string representing the id.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if ((directory == null))
            {
                throw new System.ArgumentNullException("directory");
            }
            if ((element == null))
            {
                throw new System.ArgumentNullException("element");
            }
            Aggregate classInstance = (element as Aggregate);
            // Always the Id as a 36-character "D" string; this never returns an empty string.
            return classInstance.Id.ToString("D", CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Gets the porfix which represents the resolution context needed to resolve the element.
        /// </summary>
        /// <param name="directory">Directory used to get the appropriate serialier.</param>
        /// <param name="element">Element whose qualifier to get.</param>
        /// <returns>Qualifier string.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            if ((directory == null))
            {
                throw new System.ArgumentNullException("directory");
            }
            if ((element == null))
            {
                throw new System.ArgumentNullException("element");
            }
            // Always empty, so relationship monikers carry no prefix.
            return String.Empty;
        }
        
        /// <summary>
        /// Creates a relationship moniker from a string according to the rules for resolving references on an element.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="sourceElement">Element whose reference we're fixing up.</param>
        /// <param name="domainClassId">Guid of the expected domain class (can only be used for optimization - not for actual correctness.</param>
        /// <param name="monikerString">String reference to convert to a moniker.</param>
        /// <param name="store">Store to use to create the instance.</param>
        /// <returns>The corresponding Moniker.</returns>
        public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
        {
            if ((serializationContext == null))
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            if ((sourceElement == null))
            {
                throw new System.ArgumentNullException("sourceElement");
            }
            // An empty string is rejected along with null, and both throw ArgumentNullException.
            if (string.IsNullOrEmpty(monikerString))
            {
                throw new System.ArgumentNullException("monikerString");
            }
            if ((store == null))
            {
                throw new System.ArgumentNullException("store");
            }
            MonikerKey key = null;
            if (SimpleMonikerResolver.IsFullyQualified(monikerString))
            {
                // A fully qualified string is used as the key unchanged.
                key = new MonikerKey(monikerString, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.DomainClassId, domainClassId, store);
            }
            else
            {
                DomainClassXmlSerializer thisClassSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
                string prefix = thisClassSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
                // Unqualified references get the source element's qualifier and a slash in front:
                // qualifier "Q" and reference "x" give the key "Q/x". An empty qualifier gives
                // "/x".
                key = new MonikerKey(string.Format(CultureInfo.CurrentCulture, "{0}/{1}", prefix, monikerString), global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.DomainClassId, domainClassId, store);
            }
            return new Moniker(key, store);
        }
        
        /// <summary>
        /// Serializes an element, representing the target of a domain relationship,
        /// to its qualified name.
        /// </summary>
        /// <param name="serializationContext">Container for serialization context.</param>
        /// <param name="sourceElement">Element of the source domain class acting as reference source.</param>
        /// <param name="targetElement">Element representing the target of the domain relationship.</param>
        /// <returns>String formatted as an element's qualified name.</returns>
        public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
        {
            if ((serializationContext == null))
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            if ((sourceElement == null))
            {
                throw new System.ArgumentNullException("sourceElement");
            }
            if ((targetElement == null))
            {
                throw new System.ArgumentNullException("targetElement");
            }
            string result;
            DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
            result = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
            string targetQualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
            if (String.IsNullOrEmpty(targetQualifier) == false)
            {
                DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
                string sourceQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
                // The shortening happens only when source and target share the same qualifier,
                // compared with the current culture.
                if ((string.Compare(targetQualifier, sourceQualifier, StringComparison.CurrentCulture) == 0))
                {
                    // The qualifier and the one-character separator after it are cut off, so a
                    // result of "Q/x" with qualifier "Q" leaves "x". Substring throws
                    // ArgumentOutOfRangeException if result is shorter than the qualifier plus one
                    // character.
                    string localName = result.Substring((targetQualifier.Length + 1));
                    // The local name replaces the full result only if it no longer looks fully
                    // qualified; otherwise the full form is kept.
                    if (SimpleMonikerResolver.IsFullyQualified(localName) == false)
                    {
                        result = localName;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// This serializer is serializes the element Id as an attribute.
        /// </summary>
        public override bool SerializesId
        {
            get
            {
                // Write always emits the Id attribute.
                return true;
            }
        }
        
        /// <summary>
        /// This serializer will use the full form when serializing the element Id.
        /// NOTE: The ability for a serializer to use the simple form when serializing its element Id exists
        /// in the runtime, but is not currently supported in the MSBuild task.
        /// </summary>
        public override bool UsesFullForm
        {
            get
            {
                // The Id is always written as the full Guid.
                return true;
            }
        }
        #endregion
    }
}
