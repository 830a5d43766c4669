using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{	
	/// <summary>
	/// Serializer ViewModelHasViewModelNamespaceSerializer for DomainRelationship ViewModelHasViewModelNamespace.
	/// </summary>
	public class ViewModelHasViewModelNamespaceSerializer : DslModeling::DomainRelationshipXmlSerializer
	{
		#region Constructor, domain-specific state
		/// <summary>
		/// Lookup from the XML tag name of each concrete descendant of
		/// ViewModelHasViewModelNamespace to its class info. It is built lazily on the first tag
		/// that is not this class's own, and Reset clears it.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, DslModeling::DomainClassInfo> derivedClasses;
		/// <summary>
		/// Same kind of lookup, keyed by moniker tag name, and used only when reading monikers.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, DslModeling::DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// ViewModelHasViewModelNamespaceSerializer Constructor
		/// </summary>
		public ViewModelHasViewModelNamespaceSerializer()
		{
		}
		/// <summary>
		/// Resets cached serialization information. Called when the directory is being reset.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Nulling both tables makes the next read rebuild them against the current directory.
			// Stale entries could otherwise point at serializers that are no longer registered.
			derivedClasses = null;
			derivedClassMonikers = null;
		}
		#endregion

		#region Schema names, et cetera
		/// <summary>
		/// Returns the Xml tag name used to serialize instances of domain class ViewModelHasViewModelNamespace.
		/// </summary>
		public override string XmlTagName { [System.Diagnostics.DebuggerStepThrough] get { return "viewModelHasViewModelNamespace"; } }
		
		/// <summary>
		/// Returns the Xml tag name used to serialize monikers for domain class ViewModelHasViewModelNamespace.
		/// </summary>
		public override string MonikerTagName { [System.Diagnostics.DebuggerStepThrough] get { return "viewModelHasViewModelNamespaceMoniker"; } }
		
		/// <summary>
		/// Returns the name of the attribute containing the moniker in moniker serialization for
		/// the domain class ViewModelHasViewModelNamespace.
		/// </summary>
		public override string MonikerAttributeName { [System.Diagnostics.DebuggerStepThrough] get { return "Id"; } }
		#endregion

		#region Deserialization methods
		/// <summary>
		/// Reads the attributes, child elements, and properties required to deserialize an instance of
		/// ViewModelHasViewModelNamespace.
		/// </summary>
		/// <param name="serializationContext">SerializationContext of the deserialization.</param>
		/// <param name="element">Element to deserialize into.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <exception cref="ArgumentNullException">If any parameter is null.</exception>
		public override void Read(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, global::System.Xml.XmlReader reader)
		{
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			if (element == null)
				throw new global::System.ArgumentNullException("element");
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");
			// Attributes must be read while the reader still sits on the start tag.
			// SkipToFirstChild moves it off that tag.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// On failure the children are not read at all. The Skip at the end still moves past
			// the whole element.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// From here the reader is on the first child, so extensions and the target
					// role player are read from child content.
					DslModeling::SerializationUtilities.SkipToFirstChild(reader);
			
					//extended serializer support
					ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// The target role player must come before any other child element, because
					// this call consumes leading elements until one matches.
					ReadTargetRolePlayer(serializationContext, element, reader);
					// This stops at the end tag, at EOF, or once a failure is recorded. The
					// relationship has no child elements of its own, so anything left here is
					// reported as unexpected and skipped.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							DslModeling::SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element cannot hold the nested target role player, so the link
					// would have no target.
					ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ViewModelHasViewModelNamespace");
				}
			}
			// Runs on every path, so the caller always resumes after this relationship's end tag,
			// even after a failure.
			DslModeling::SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Deserialize target role player from child element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext of the deserialization.</param>
		/// <param name="element">Element to deserialize into.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <exception cref="ArgumentNullException">If any parameter is null.</exception>
		protected virtual void ReadTargetRolePlayer(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, global::System.Xml.XmlReader reader)
		{
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			if (element == null)
				throw new global::System.ArgumentNullException("element");
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");
			
			DslModeling::ModelElement targetRolePlayer = null;
			// This is the serializer for the ViewModelNamespace base class. Its TryCreateInstance
			// also resolves tags of derived namespace classes.
			DslModeling::DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(ViewModelNamespace.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				// Returns null for any element that is not a ViewModelNamespace or derived tag.
				// Such elements are reported and skipped until one matches.
				targetRolePlayer = targetRolePlayerSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// The link was created with placeholder roles, so the target is assigned here
					// before its content is read.
					DslModeling::DomainRoleInfo.SetRolePlayer(element as global::Microsoft.VisualStudio.Modeling.ElementLink, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace.ViewModelNamespaceDomainRoleId, targetRolePlayer);
					// The serializer is looked up by the actual class created, so a derived target
					// reads its own properties.
					DslModeling::DomainClassXmlSerializer nestedTargetRolePlayerSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					
					nestedTargetRolePlayerSerializer.Read(serializationContext, targetRolePlayer, reader);
					// Only the first matching element becomes the target. Later child elements
					// fall to the loop in Read, which reports them as unexpected.
					break;
				}

				ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				DslModeling::SerializationUtilities.Skip(reader);
			}
			
			// Null means no child element produced a target, including when every child was
			// skipped.
			if (targetRolePlayer == null)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ViewModelHasViewModelNamespace");
			}
		}
		/// <summary>
		/// Reads the attributes required to deserialize an instance of
		/// ViewModelHasViewModelNamespace from serialized XML data.
		/// </summary>
		/// <param name="serializationContext">SerializationContext of the deserialization.</param>
		/// <param name="element">Element to deserialize into.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <exception cref="ArgumentNullException">If any parameter is null.</exception>
		protected override void ReadPropertiesFromAttributes(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, global::System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		
		/// <summary>
		/// Reads child elements required to deserialize an instance of
		/// ViewModelHasViewModelNamespace from serialized XML data.
		/// </summary>
		/// <param name="serializationContext">SerializationContext of the deserialization.</param>
		/// <param name="element">Element to deserialize into.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <exception cref="ArgumentNullException">If any parameter is null.</exception>
		protected override void ReadElements(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, global::System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			
			// no child elements
		}
		
		/// <summary>
		/// Tests candidate XmlReader element to see if it is a new instance of
		/// ViewModelHasViewModelNamespace, and creates
		/// an instance if so.
		/// </summary>
		/// <param name="serializationContext">SerializationContext of the deserialization.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="partition">Partition in which to create the instance.</param>
		/// <returns>ModelElement representing the newly created ViewModelHasViewModelNamespace instance, or null if unable to create an instance.</returns>
		/// <exception cref="ArgumentNullException">If any parameter is null.</exception>
		public override DslModeling::ModelElement TryCreateInstance(DslModeling::SerializationContext serializationContext, global::System.Xml.XmlReader reader, DslModeling::Partition partition)
		{
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		
		/// <summary>
		/// If the reader is currently at a valid ViewModelHasViewModelNamespace instance element, is a derived class of ViewModelHasViewModelNamespace, creates a new instance of that derived class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="partition">Partition in which to create the instance.</param>
		/// <returns>the newly created derived class instance of ViewModelHasViewModelNamespace, or null if unable to create an instance.</returns>
		/// <exception cref="ArgumentNullException">If any parameter is null.</exception>
		public override DslModeling::ElementLink TryCreateDerivedInstance(DslModeling::SerializationContext serializationContext, global::System.Xml.XmlReader reader, DslModeling::Partition partition)
		{
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");
			// Derived-only mode ignores this class's own tag. This lets a caller ask specifically
			// for a subclass instance.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as DslModeling::ElementLink;
		}
		
		private DslModeling::ModelElement InternalTryCreateInstance(DslModeling::SerializationContext serializationContext, global::System.Xml.XmlReader reader, DslModeling::Partition partition, bool derivedTypesOnly)
		{
			DslModeling::ModelElement element = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string readerLocalName = reader.LocalName;
				// The tag comparison is ordinal only in effect. It uses the current culture, and
				// the lookup table uses the same comparer so both agree.
				if (!derivedTypesOnly && string.Compare(readerLocalName, XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
					{
						// The table is built from the partition's domain directory on first use
						// and kept until Reset.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DslModeling::DomainClassInfo derivedDomainClass = null;
					if (derivedClasses.TryGetValue(readerLocalName, out derivedDomainClass) && derivedDomainClass != null)
					{
						// Dispatch goes to the derived class's own serializer so that its
						// CreateInstance builds the right concrete type.
						ViewModelHasViewModelNamespaceSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as ViewModelHasViewModelNamespaceSerializer;
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			
			return element;
		}
		
		/// <summary>
		/// Creates a new instance of ViewModelHasViewModelNamespace from the current reader position. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="partition">Partition in which to create the instance.</param>
		/// <returns>the newly created instance, or null if unable to create.</returns>
		protected override DslModeling::ModelElement CreateInstance(DslModeling::SerializationContext serializationContext, global::System.Xml.XmlReader reader, DslModeling::Partition partition)
		{
			string attr;
			attr = reader.GetAttribute("Id");
			global::System.Guid id;
			try
			{
				// A missing Id does not fail the load. A fresh GUID is used and a message is
				// recorded, so references to the old identity will not resolve.
				if (string.IsNullOrEmpty(attr))
				{
					id = global::System.Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// A malformed string makes the Guid constructor throw. The catches below turn
					// that into an InvalidPropertyValue message and a null result.
					id = new global::System.Guid(attr);
				}
				
				// Both roles start as placeholders because the role players are not known yet. The
				// target is set later in ReadTargetRolePlayer, and the source is bound by the
				// caller.
				DslModeling::RoleAssignment[] roleAssignments = new DslModeling::RoleAssignment[]
				{
					DslModeling::RoleAssignment.CreatePlaceholderRoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace.ViewModelDomainRoleId), 
					DslModeling::RoleAssignment.CreatePlaceholderRoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace.ViewModelNamespaceDomainRoleId), 
				};
				return new global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace(partition, roleAssignments, new DslModeling::PropertyAssignment[]{new DslModeling::PropertyAssignment(DslModeling::ElementFactory.IdPropertyAssignment, id)});
			}
			catch (global::System.ArgumentNullException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), attr);
			}
			catch (global::System.FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), attr);
			}
			catch (global::System.OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), attr);
			}
			// Reached only after one of the catches has recorded a message. The caller treats null
			// as "no instance".
			return null;
		}
		
		/// <summary>
		/// Construct lookup table for all derived classes of ViewModelHasViewModelNamespace.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">domainDataDirectory to build lookup table from.</param>
		private void ConstructDerivedClassesLookupTable(DslModeling::SerializationContext serializationContext, DslModeling::DomainDataDirectory domainDataDirectory)
		{
			// The comparer must match the StringComparison used in InternalTryCreateInstance, or
			// lookups could miss tags that compare equal there.
			derivedClasses = new global::System.Collections.Generic.Dictionary<string, DslModeling::DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			DslModeling::DomainClassInfo rootDomainClassInfo = domainDataDirectory.GetDomainClass(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<DslModeling::DomainClassInfo> descendants = rootDomainClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DslModeling::DomainClassInfo dci in descendants)
				{
					global::System.Type domainClassType = dci.ImplementationClass;
					
					// Abstract classes are left out because this table is used to construct
					// instances, and an abstract type cannot be instantiated.
					if (!domainClassType.IsAbstract)
					{
						DslModeling::DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(dci.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							// Dictionary.Add throws if two descendants share a tag name, so tag
							// names must be unique across the hierarchy.
							if (!string.IsNullOrEmpty(tagName))
								derivedClasses.Add(tagName, dci);
						}
					}
				}
			}
		}
		#endregion

		#region Moniker serialization methods
		/// <summary>
		/// Check the current XmlReader position to see if represents a new moniker for Viewmodel namespace
		/// in the source role of ViewModelHasViewModelNamespace, and creates
		/// an instance if so.
		/// </summary>
		/// <param name="serializationContext">SerializationContext of the deserialization.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="sourceRolePlayer">Existing instance of source domain role player.</param>
		/// <param name="relDomainClassId">DomainClass ID of the relationship being serialized.</param>
		/// <param name="partition">Partition in which to create the instance.</param>
		/// <returns>Moniker representing the moniked instance, or null if unable to create an instance.</returns>
		/// <exception cref="ArgumentNullException">If any parameter is null.</exception>
		public override DslModeling::Moniker TryCreateMonikerInstance(DslModeling::SerializationContext serializationContext, global::System.Xml.XmlReader reader, DslModeling::ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, DslModeling::Partition partition)
		{
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");
			if (sourceRolePlayer == null)
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");
			
			DslModeling::Moniker moniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string readerLocalName = reader.LocalName;
				// Only moniker tags are accepted here, never the full element tag.
				if (string.Compare(readerLocalName, MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						// Unlike the instance table, this one keeps abstract classes, because
						// building a moniker constructs no element of the class.
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					
					DslModeling::DomainClassInfo derivedDomainClass = null;
					if (derivedClassMonikers.TryGetValue(readerLocalName, out derivedDomainClass) && derivedDomainClass != null)
					{
						ViewModelHasViewModelNamespaceSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as ViewModelHasViewModelNamespaceSerializer;
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			
			return moniker;
		}
		
		/// <summary>
		/// Creates a Moniker from the data in the XmlReader.
		/// </summary>
		/// <param name="serializationContext">SerializationContext of the deserialization.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="sourceRolePlayer">Existing instance of source domain role player.</param>
		/// <param name="relDomainClassId">DomainClass ID of the relationship being serialized.</param>
		/// <param name="partition">Partition in which to create the instance.</param>
		/// <returns>Moniker representing the moniked instance, or null if unable to create an instance.</returns>
		protected override DslModeling::Moniker CreateMonikerInstance(DslModeling::SerializationContext serializationContext, global::System.Xml.XmlReader reader, DslModeling::ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, DslModeling::Partition partition)
		{
			// The attribute is read through the serialization helper rather than straight from the
			// reader, so any customization there applies to moniker ids too.
			string attr = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// An empty or missing Id is treated as missing, not as invalid.
			if (string.IsNullOrEmpty(attr))
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			try
			{
				global::System.Guid monikerId = new global::System.Guid(attr);
				// The Id is re-formatted in "D" form so that the key matches what
				// CalculateQualifiedName writes. For example, "0123456789ABCDEF0123456789ABCDEF"
				// becomes "01234567-89ab-cdef-0123-456789abcdef".
				attr = monikerId.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
			
				// The key combines the id, the relationship class, this class and the store. The
				// same id under another relationship therefore yields a different key.
				DslModeling::Moniker moniker = new DslModeling::Moniker(new DslModeling::MonikerKey(attr, relDomainClassId, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace.DomainClassId, partition.Store), partition.Store);
				// Location, line and column are stored so that a moniker which later fails to
				// resolve can be reported at its place in the file.
				moniker.Location = serializationContext.Location;
			
				global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
			
				return moniker;
			}
			catch (global::System.FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(global::System.Guid), attr);
				return null;
			}
			catch (global::System.OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(global::System.Guid), attr);
				return null;
			}
		}
		
		private void ConstructDerivedClassMonikersLookupTable(DslModeling::SerializationContext serializationContext, DslModeling::DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, DslModeling::DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			DslModeling::DomainClassInfo rootDomainClassInfo = domainDataDirectory.GetDomainClass(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<DslModeling::DomainClassInfo> descendants = rootDomainClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DslModeling::DomainClassInfo dci in descendants)
				{
					DslModeling::DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(dci.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
							derivedClassMonikers.Add(monikerTagName, dci);
					}
				}
			}
		}

		/// <summary>
		/// Serializes a moniker for ViewModelHasViewModelNamespace using an XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Controls how the moniker is written, as well as collecting error messages.</param>
		/// <param name="element">ViewModelHasViewModelNamespace instance to serialize.</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
		/// <param name="sourceRolePlayer">Current ViewModel instance to serialize in the relationship.</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer with serializer information about the 
		/// relationship being serialized.</param>
		/// <exception cref="ArgumentNullException">If any parameter is null.</exception>
		public override void WriteMoniker(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, global::System.Xml.XmlWriter writer, DslModeling::ModelElement sourceRolePlayer, DslModeling::DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			if (element == null)
				throw new global::System.ArgumentNullException("element");
			if (writer == null)
				throw new global::System.ArgumentNullException("writer");
			if (sourceRolePlayer == null)
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null)
				throw new global::System.ArgumentNullException("relSerializer");
			
			// The qualified name is the link's own Id in "D" form, the same form
			// CreateMonikerInstance normalizes to on reading.
			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		#endregion

		#region Serialization methods
		/// <summary>
		/// Serializes an instance of ViewModelHasViewModelNamespace
		/// using an XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Controls how the relationship is written, as well as collecting error messages.</param>
		/// <param name="element">ViewModelHasViewModelNamespace instance to serialize.</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
		/// <param name="rootElementSettings">Serialization settings for the root element.</param>
		/// <exception cref="ArgumentNullException">If any parameter except <paramref name="rootElementSettings"/> is null.</exception>
		public override void Write(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, global::System.Xml.XmlWriter writer, DslModeling::RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			if (element == null)
				throw new global::System.ArgumentNullException("element");
			if (writer == null)
				throw new global::System.ArgumentNullException("writer");

			// The schema namespace and domain model namespace declarations are emitted only when
			// root settings supply a target namespace. Otherwise the element is written
			// unqualified.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				DslModeling::SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			
			// The Id is always written, which matches SerializesId, and in "D" form so that
			// monikers written elsewhere resolve to it.
			writer.WriteAttributeString("Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));

			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only when root settings are given, which is the case for
			// root-element serialization.
			if (rootElementSettings != null) //Only write extensions on an actual root element serialization
			{
				if (!serializationContext.Result.Failed)
				{
					//extended serializer support
					ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
				}
			}
			
			// Precondition: element is a ViewModelHasViewModelNamespace and has a target. The cast
			// result and the target are dereferenced without a check.
			var targetRolePlayer = (element as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace).ViewModelNamespace;
			// The serializer is chosen by the target's actual class, so a derived namespace writes
			// its own tag, which ReadTargetRolePlayer can then resolve.
			DslModeling::DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
			// The target is written in full as the first child. Read relies on this order.
			targetSerializer.Write(serializationContext, targetRolePlayer, writer);

			// Child elements are skipped after a failure, but the end tag below is still written
			// so the XML stays balanced.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			 
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serializes the properties of an ViewModelHasViewModelNamespace instance as attributes.
		/// </summary>
		/// <param name="serializationContext">Controls how the relationship is written, as well as collecting error messages.</param>
		/// <param name="element">ViewModelHasViewModelNamespace instance to write.</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
		/// <exception cref="ArgumentNullException">If any parameter is null.</exception>
		protected override void WritePropertiesAsAttributes(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, global::System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		
		/// <summary>
		/// Serializes the child elements of an ViewModelHasViewModelNamespace instance.
		/// </summary>
		/// <param name="serializationContext">Controls how the relationship is written, as well as collecting error messages.</param>
		/// <param name="element">ViewModelHasViewModelNamespace instance to write.</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
		/// <exception cref="ArgumentNullException">If any parameter is null.</exception>
		protected override void WriteElements(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, global::System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			
			// no child elements
		}		

		/// <summary>
		/// Returns the qualified name used to uniquely refer to a
		/// ViewModelHasViewModelNamespace at the document level.
		/// </summary>
		/// <param name="directory">Current domain data directory. Used to resolve element tag names and schema namespaces.</param>
		/// <param name="element">ViewModelHasViewModelNamespace instance to serialize.</param>
		/// <returns>String to be serialized.</returns>
		/// <exception cref="ArgumentNullException">If any parameter is null.</exception>
		public override string CalculateQualifiedName(DslModeling::DomainXmlSerializerDirectory directory, DslModeling::ModelElement element)
		{
			if (directory == null)
				throw new global::System.ArgumentNullException("directory");
			if (element == null)
				throw new global::System.ArgumentNullException("element");
			// Precondition: element is a ViewModelHasViewModelNamespace, since the cast result is
			// dereferenced directly.
			var instance = element as  global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace;
			return instance.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns the qualifier for the moniker tag.
		/// </summary>
		/// <param name="directory">Current domain data directory. Used to resolve element tag names and schema namespaces.</param>
		/// <param name="element">ViewModelHasViewModelNamespace instance to serialize.</param>
		/// <returns>String to be serialized.</returns>
		/// <exception cref="ArgumentNullException">If any parameter is null.</exception>
		public override string GetMonikerQualifier(DslModeling::DomainXmlSerializerDirectory directory, DslModeling::ModelElement element)
		{
			if (directory == null)
				throw new global::System.ArgumentNullException("directory");
			if (element == null)
				throw new global::System.ArgumentNullException("element");
 
			// No qualifier is used. The "D"-form Id alone identifies the link, which fits
			// UsesFullForm returning true.
			return string.Empty;
		}
		#endregion

		#region Domain-specific
		
		/// <summary>
		/// Returns whether the serializer serializes an Id attribute.
		/// </summary>
		public override bool SerializesId { get { return true; } }
		
		/// <summary>
		/// Returns whether the qualified name of the element is full (namespace + element identifier), or
		/// a relative (target namespace + element identifier) name. 
		/// </summary>
		public override bool UsesFullForm { get { return true; } }
		#endregion
	}
}
