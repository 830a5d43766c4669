namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing.Design;
	using System.Globalization;
	using System.IO;
	using System.Runtime.Versioning;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	#endregion Using Directives

	/// <summary>
	/// Provides methods and properties required for deserialization into or serialization from
	/// a given instance of the ViewModelHasViewModelCommand element.
	/// </summary>
	public class ViewModelHasViewModelCommandSerializer : DomainRelationshipXmlSerializer
	{
		#region Fields and Properties

		/// <summary>
		/// Dictionary containing the derived classes for this relationship.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Dictionary containing the derived class monikers for this relationship.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.Reset"/>.
		/// </summary>
		public override void Reset()
		{
			// Call base method
			base.Reset();

			// Undo optimization
			this.derivedClasses = null;
			// Both lookup tables are rebuilt on next use from the directory current at that time.
			this.derivedClassMonikers = null;
		}

		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.XmlTagName"/>.
		/// </summary>
		public override string XmlTagName
		{
			// Matched against reader.LocalName when loading; changing it leaves files written with
			// the old tag unreadable.
			[DebuggerStepThrough]
			get { return "viewModelHasViewModelCommand"; }
		}

		/// <summary>
		/// See <see cref="DomainRelationshipXmlSerializer.MonikerTagName"/>.
		/// </summary>
		public override string MonikerTagName
		{
			// Matched when reading monikers and written by WriteMoniker, so both ends must agree
			// on it.
			[DebuggerStepThrough]
			get { return "viewModelHasViewModelCommandMoniker"; }
		}

		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.MonikerAttributeName"/>.
		/// </summary>
		public override string MonikerAttributeName
		{
			// Names the moniker attribute only; the full element writes and reads a literal "Id",
			// so the two must be changed together.
			[DebuggerStepThrough]
			get { return "Id"; }
		}

		#endregion Fields and Properties

		#region Read Methods

		/// <summary>
		/// Read in an instance of ViewModelHasViewModelCommand.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to deserialize into.</param>
		/// <param name="reader">XmlReader to read serialized data.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Parameters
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
			#endregion

			// Attributes are read first, while the reader still sits on the start tag; after
			// SkipToFirstChild they can no longer be reached.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// Extensions are read first, then the target role player, then the other
					// nested elements. This matches the order Write emits them in, so reordering
					// either side breaks round-tripping.
					ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					this.ReadTargetRolePlayer(serializationContext, element, reader);
					#region Read nested elements
					// Loops while the reader sits on a sibling element. ReadElements consumes what
					// it recognizes, and anything still on an element afterwards is reported and
					// skipped. That way each pass advances the reader and the loop cannot spin on
					// one node.
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
						{
							ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
					#endregion
				}
				else
				{
					// An empty element has no child to supply the target role player, so the link
					// is reported as dangling.
					ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ViewModelHasViewModelCommand");
				}
			}
			// Runs on every path, including a failed context or an empty element, so the caller
			// always finds the reader past this relationship element.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read the child of the relationship element
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to deserialize into.</param>
		/// <param name="reader">XmlReader to read serialized data.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Parameters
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
			#endregion
			ModelElement targetRolePlayer = null;
			DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(ViewModelCommand.DomainClassId);
			// Elements ahead of the target that the ViewModelCommand serializer cannot create are
			// reported and skipped one at a time.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				targetRolePlayer = childSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// The target is attached to the link before its own content is read, so the
					// nested read sees the link already in place.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ViewModelHasViewModelCommand.ViewModelCommandDomainRoleId, targetRolePlayer);
					DomainClassXmlSerializer nestedSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					nestedSerializer.Read(serializationContext, targetRolePlayer, reader);
					// Only the first recognized child becomes the target; later elements are left
					// for the nested-element loop in Read.
					break;
				}
				else
				{
					ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}

			// Reached with null when the children ran out, or the context failed, before any
			// target was created.
			if (targetRolePlayer == null)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ViewModelHasViewModelCommand");
			}
		}

		/// <summary>
		/// Handle serialized properties stored as XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to deserialize into.</param>
		/// <param name="reader">XmlReader to read serialized data.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Handle serialized properties stored as nested XML elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to deserialize into.</param>
		/// <param name="reader">XmlReader to read serialized data.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		#endregion Read Methods

		#region TryCreateInstance Methods

		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.TryCreateInstance"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data.</param>
		/// <param name="partition">Partition to create instance in.</param>
		/// <returns>A new instance of this domain type, or null if parameters are not recognized as valid type.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check Parameters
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
			#endregion
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// See <see cref="DomainRelationshipXmlSerializer.TryCreateDerivedInstance"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data.</param>
		/// <param name="partition">Partition to create instance in.</param>
		/// <returns>A new instance of a derived type, or null if parameters are not recognized as valid type.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check Parameters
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
			#endregion
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Create a new instance of this type, or a derived type depending on a flag.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data.</param>
		/// <param name="partition">Partition to create instance in.</param>
		/// <param name="derivedTypesOnly">Flag specifying whether to create an instance of this type, or a derived type.</param>
		/// <returns>A new instance of either this domain type (if flag is false) or a derived type (if flag is true). Null if parameters are not recognized as valid type.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string name = reader.LocalName;
				// With derivedTypesOnly set, even an exact match on this tag is ignored, so only
				// descendant tags can produce an element. The comparison is culture-sensitive,
				// like the comparer of the lookup table.
				if (!derivedTypesOnly && 0 == string.Compare(name, this.XmlTagName, StringComparison.CurrentCulture))
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Initialize optimization
					if (this.derivedClasses == null)
					{
						// Built once per serializer and kept until Reset clears it. An empty
						// table, when there are no descendants, still counts as built.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass;
					// An unknown tag yields null rather than an error, leaving the caller to
					// report or skip it.
					if (this.derivedClasses.TryGetValue(name, out derivedClass) && null != derivedClass)
					{
						ViewModelHasViewModelCommandSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ViewModelHasViewModelCommandSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		#endregion TryCreateInstance Methods

		#region CreateInstance Methods

		/// <summary>
		/// Create a new instance of this type in the provided partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data.</param>
		/// <param name="partition">Partition to create instance in.</param>
		/// <returns>A new instance of this domain type.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Checked only in debug builds; the public entry points above already reject nulls.
			Debug.Assert(!Object.ReferenceEquals(null, serializationContext), "serializationContext is null!");
			Debug.Assert(!Object.ReferenceEquals(null, reader), "reader is null!");
			Debug.Assert(!Object.ReferenceEquals(null, partition), "partition is null!");
			string idAttribute = reader.GetAttribute("Id");
			try
			{
				Guid id;
				if (string.IsNullOrEmpty(idAttribute))
				{
					id = Guid.NewGuid();
					// Even if we generate Guid, we still want to report an error, because
					// the model file is broken.
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// A malformed value throws here; it is reported below as an invalid Id, and
					// the method returns null.
					id = new Guid(idAttribute);
				}
				// Both roles start as placeholders so the link can exist before its ends are
				// known; the target is set later in ReadTargetRolePlayer. The id from the file
				// keeps the link's identity, so monikers that name it still resolve.
				return new ViewModelHasViewModelCommand(partition, new RoleAssignment[] { RoleAssignment.CreatePlaceholderRoleAssignment(ViewModelHasViewModelCommand.ViewModelDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ViewModelHasViewModelCommand.ViewModelCommandDomainRoleId) }, new PropertyAssignment[] { new PropertyAssignment(ElementFactory.IdPropertyAssignment, id) });
			}
			catch (ArgumentNullException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttribute);
			}
			catch (FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttribute);
			}
			catch (OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttribute);
			}
			// Reached only after an invalid Id has been reported; no link is created.
			return null;
		}

		/// <summary>
		/// Constructs the lookup table to find appropriate derived class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory of the store.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Uses the same culture-sensitive comparison as the tag test in
			// InternalTryCreateInstance.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ViewModelHasViewModelCommand.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = domainClassInfo.AllDescendants;
			if (null != allDerivedClasses)
			{
				foreach (DomainClassInfo classInfo in allDerivedClasses)
				{
					Type classType = classInfo.ImplementationClass;
					// Abstract classes cannot be instantiated, so their tags are left out and such
					// elements fall through as unknown.
					if (!classType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if (null != serializer)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Add throws if two descendants share a tag name, so tag names
								// must be unique across the hierarchy.
								this.derivedClasses.Add(xmlTagName, classInfo);
							}
						}
					}
				}
			}
		}
		#endregion CreateInstance Methods

		#region TryCreateMonikerInstance

		/// <summary>
		/// Create an instance of a Moniker based on the xml node the reader is positioned at.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data.</param>
		/// <param name="sourceRolePlayer">Source role player element for the role being serialized.</param>
		/// <param name="relDomainClassId">Domain class id for ViewModelHasViewModelCommand.</param>
		/// <param name="partition">Partition to create instance in.</param>
		/// <returns>Instance of a ViewModelHasViewModelCommand moniker, null if parameters are not recognized as valid moniker.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check Parameters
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
			#endregion
			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string name = reader.LocalName;
				// Same culture-sensitive comparison as the moniker lookup table.
				if (0 == string.Compare(name, this.MonikerTagName, StringComparison.CurrentCulture))
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built once and kept until Reset, like the element lookup table.
					if (this.derivedClassMonikers == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClass;
					if (this.derivedClassMonikers.TryGetValue(name, out derivedClass) && null != derivedClass)
					{
						ViewModelHasViewModelCommandSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ViewModelHasViewModelCommandSerializer;
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Extracts attribute_id, finds and creates moniker
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data.</param>
		/// <param name="sourceRolePlayer">Source role player element for the role being serialized.</param>
		/// <param name="relDomainClassId">Domain class id for ViewModelHasViewModelCommand.</param>
		/// <param name="partition">Partition to create instance in.</param>
		/// <returns>A new instance of the moniker corresponding to the serialized attribute value, null if parameters are not recognized as valid moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerString = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty attribute is reported and yields no moniker.
			if (string.IsNullOrEmpty(monikerString))
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			try
			{
				Guid id = new Guid(monikerString);
				// Normalizing gives every spelling the parser accepts one key. Braces or letter
				// case make no difference, and a 32-digit value without hyphens becomes 8-4-4-4-12
				// groups joined by hyphens, so all spellings resolve to the same element.
				string normalizedId = id.ToString("D", CultureInfo.CurrentCulture);

				// The key pairs the id with both the relationship class passed in and this
				// relationship's class, within the element's store.
				Moniker moniker = new Moniker(new MonikerKey(normalizedId, relDomainClassId, ViewModelHasViewModelCommand.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;

				// Line and column are recorded only when the reader tracks them, so an unresolved
				// moniker can be reported at its position in the file.
				IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
				if (xmlLineInfo != null)
				{
					moniker.Line = xmlLineInfo.LineNumber;
					moniker.Column = xmlLineInfo.LinePosition;
				}

				return moniker;
			}
			catch (FormatException)
			{
				// A malformed Id is reported and the moniker is skipped instead of aborting the
				// load.
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerString);
				return null;
			}
			catch (OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerString);
				return null;
			}
		}

		/// <summary>
		/// Constructs the lookup table to find appropriate derived class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory for the store.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ViewModelHasViewModelCommand.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = domainClassInfo.AllDescendants;
			if (null != allDerivedClasses)
			{
				foreach (DomainClassInfo classInfo in allDerivedClasses)
				{
					// Every descendant with a serializer and a non-empty moniker tag is listed,
					// abstract ones included. Duplicate moniker tags make Add throw.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (null != serializer)
					{
						string xmlTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlTagName))
						{
							this.derivedClassMonikers.Add(xmlTagName, classInfo);
						}
					}
				}
			}
		}
		#endregion TryCreateMonikerInstance

		#region Write Methods

		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.WriteMoniker"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to write a moniker for.</param>
		/// <param name="writer">XmlWriter to write serialized data.</param>
		/// <param name="sourceRolePlayer">Source role player element for the role being serialized.</param>
		/// <param name="relSerializer">Serializer for the relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Check Parameters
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
			#endregion
			// The moniker value is the link's Id in D format, the same text CreateMonikerInstance
			// parses back.
			string value = this.CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(this.MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, value);
			writer.WriteEndElement();
		}
		/// <summary>
		/// Write a ViewModelHasViewModelCommand element to the provided
		/// XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized data.</param>
		/// <param name="rootElementSettings">Root Element serialization settings.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Check Parameters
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
			#endregion

			// Serialize the element
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// Namespace declarations are written only when a root target namespace is given.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer,
					rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// ToString(4) needs all four version components; a version built from only two or
				// three parts throws here.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			// An XmlWriter needs attributes before any child content, so Id and properties go out
			// before extensions and the target element. Read takes the Id from this literal
			// attribute name.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));

			// Write the set of properties served by this element
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Extensions are written only when root settings are supplied, whereas Read always
				// attempts to read them.
				ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			ViewModelHasViewModelCommand relationship = element as ViewModelHasViewModelCommand;

			ModelElement roleTarget = relationship.ViewModelCommand;
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(roleTarget.GetDomainClass().Id);
			// The target is written in full inside the link element; it is the child
			// ReadTargetRolePlayer expects first after the extensions.
			targetSerializer.Write(serializationContext, roleTarget, writer);

			// Serialize nested elements
			if (!serializationContext.Result.Failed)
			{
				// Skipped once the context has failed, but the end tag below is still written so
				// the element is closed.
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write all the properties of the given element as XmlAttributes on the current element. This method should not write child nodes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized data.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Write any child elements (eg. properties stored as nested elements) or nested serializable elements for this
		/// element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized data.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion Write Methods

		#region CalculateQualifiedName Methods
		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.CalculateQualifiedName"/>.
		/// </summary>
		/// <param name="directory">Model element serialization directory.</param>
		/// <param name="element">Model element to calculate the name for.</param>
		/// <returns>The serialized value of the given model element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion
			ViewModelHasViewModelCommand relationship = element as ViewModelHasViewModelCommand;

			// The qualified name depends only on the Id, so it is stable while role players
			// change.
			return relationship.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// See <see cref="DomainClassXmlSerializer.GetMonikerQualifier"/>.
		/// </summary>
		/// <param name="directory">Model element serialization directory.</param>
		/// <param name="element">Model element to get the qualifier for.</param>
		/// <returns>The moniker qualifier, always empty.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion

			// Monikers here are bare Ids with nothing to qualify them, so the qualifier is always
			// empty.
			return string.Empty;
		}
		#endregion

		#region Properties

		/// <summary>
		/// See <see cref="DomainRelationshipXmlSerializer.SerializesId"/>.
		/// </summary>
		public override bool SerializesId { get { return true; } }

		/// <summary>
		/// See <see cref="DomainRelationshipXmlSerializer.UsesFullForm"/>.
		/// </summary>
		public override bool UsesFullForm { get { return true; } }

		#endregion Properties
	}
}
