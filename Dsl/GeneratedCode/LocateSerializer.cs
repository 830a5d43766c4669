using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{

	/// <summary>
	/// The DomainRelationship XML serializer for the Locate domain relationship.
	/// </summary>
	public partial class LocateSerializer : DomainRelationshipXmlSerializer
	{
		#region Fields

		/// <summary>
		/// A lookup from XML tag name to derived relationship class. It is built on first use, when
		/// a tag does not exactly match "locate", and cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// The same kind of lookup, keyed by moniker tag name. It is built lazily in
		/// TryCreateMonikerInstance and also cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor for LocateSerializer.
		/// </summary>
		public LocateSerializer()
		{

		}
		#endregion

		#region Methods

		/// <summary>
		/// Resets the state of the XML serializer, which allows the serializer to be reused between runs.
		/// The derivedClasses, derivedClassMonikers HashTables are reset.
		/// </summary>
		public override void Reset()
		{

			// Reset the base class
			base.Reset();

			// If the element tag lookup table has been built, clear it since
			// the domain data directory in the serialization context could
			// be different the next run.
			this.derivedClasses = null;

			// If the moniker tag lookup table has been built, clear it since
			// the domain data directory in the serialization context could
			// be different the next run.
			this.derivedClassMonikers = null;
		}

		#region Read routines

		/// <summary>
		/// The XML element tag name for instances of this domain relationship.
		/// </summary>
		public override string XmlTagName
		{
			// Reading compares tags with a culture-sensitive comparison. Changing "locate" stops
			// existing files from being recognised.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{

				// Use the xml element name specified in the domain model
				return "locate";

			}
		}

		/// <summary>
		/// The XML element tag name for the role player moniker for instances of this
		/// domain relationship.
		/// </summary>
		public override string MonikerTagName
		{
			// Element name for a reference to a Locate link. ReadTargetRolePlayer and WriteMoniker
			// both depend on it.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{

				// Use the generated tag since no xml element name is specified
				// for either of the role players.
				return "locateMoniker";

			}
		}

		/// <summary>
		/// The name of the attribute used in the XML element encoding that
		/// corresponds to the moniker for the domain relationship instance.
		/// </summary>
		public override string MonikerAttributeName
		{
			// CreateMonikerInstance reads this attribute and WriteMoniker writes it.
			// CreateInstance and Write use the literal "Id", so all of them must stay in step.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{

				// Use the default attribute name
				return "Id";

			}
		}

		/// <summary>
		/// Read an instance of this domain relationship, and add it to the specified partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be deserialized.</param>
		/// <param name="reader"><see cref="System.Xml.XmlReader"/> to read serialized data from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{

			// Validate the serializationContext, element and reader parameters
			if (serializationContext == null)
			{
				// All three arguments are required. Null raises ArgumentNullException before any
				// reading starts.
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

			// Read the property attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read element attributes
			if (!serializationContext.Result.Failed)
			{
				// An element-only relationship element must have child elements
				if (!reader.IsEmptyElement)
				{
					// Move to the first child element
					SerializationUtilities.SkipToFirstChild(reader);

					// Read any extensions
					ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// Read the target role player
					this.ReadTargetRolePlayer(serializationContext, element, reader);

					// Read remaining, embedded element items
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						// Delegate the read for this element item
						this.ReadElements(serializationContext, element, reader);

						// Anything ReadElements left unconsumed is unexpected. Skipping it moves
						// the reader on, so the loop does not see the same element again forever.
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
						{
							// Reports the unknown child but keeps reading the rest of the link.
							ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Moves past the unknown element and its subtree.
							SerializationUtilities.Skip(reader);
						}
					}

				}
				else
				{
					// A self-closing link element has no role player moniker, so the link is
					// reported as dangling.
					ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Locate");
				}
			}

			// Skip to the next XML element
			// If there was an error reading in the model, go back to the document root to stop
			// processing more elements.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read the role player element for the target role.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be deserialized.</param>
		/// <param name="reader"><see cref="System.Xml.XmlReader"/> to read serialized data from.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{

			// Validate the serializationContext, element and reader parameters
			if (serializationContext == null)
			{
				// Null arguments are rejected before any reading starts.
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
			// Stays null unless some child produces a moniker. The check after the loop reports
			// that case.
			Moniker rolePlayerMoniker = null;
			// Scans sibling elements until a moniker is made, an error occurs, or a non-element
			// node ends the run.
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// Get the serializer for the class that will create instances of the
				// required domain class for the target role.
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ViewModel.DomainClassId);

				// Try to create a role player moniker of a type derived from ViewModel
				rolePlayerMoniker = serializer.TryCreateMonikerInstance(serializationContext, reader, ((Locate)element).Framework, Locate.DomainClassId, element.Partition);

				// If a moniker was created, then stop looking
				if (rolePlayerMoniker != null)
				{
					// Set the role player moniker on the domain relationship element
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Locate.ViewModelDomainRoleId, rolePlayerMoniker);

					// If the moniker was read successfully, the XmlReader will be
					// positioned at an element one past the containing element, so
					// we should stop looking for more monikers.
					SerializationUtilities.Skip(reader);
					// Only the first moniker child is used for the single target end.
					break;
				}

				// Nothing read out, so report and skip past the element
				ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				// A child that yields no moniker is reported and skipped, and the loop tries the
				// next sibling.
				SerializationUtilities.Skip(reader);
			}

			// If no role player moniker was read out, log an error
			if (rolePlayerMoniker == null)
			{
				// No child produced a ViewModel moniker, so the link has no target.
				ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Locate");
			}
		}

		/// <summary>
		/// Read all properties that are serialized as XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be deserialized.</param>
		/// <param name="reader"><see cref="System.Xml.XmlReader"/> to read serialized data from.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{

			// Read the base class properties first so that any default
			// implied properties can be overridden
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Base properties are read first, so the value read here overrides any default applied
			// there.
			Locate targetInstance = element as Locate;

			if (!serializationContext.Result.Failed)
			{
				string valueToRead;
				bool valueToSet;

				// Read Locate domain property "IsLocate"
				valueToRead = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "isLocate");
				// When the attribute is absent, IsLocate keeps its field default of true. This
				// matches the writer, which omits true.
				if (valueToRead != null)
				{
					// Parses the text as bool. If parsing fails, the value is reported and
					// ignored, and the property keeps its current value.
					if (SerializationUtilities.TryGetValue(serializationContext, valueToRead, out valueToSet))
					{
						// Assigning through the property routes the value via the handler, with
						// change events.
						targetInstance.IsLocate = valueToSet;
					}
					else
					{
						// The bad value is logged and reading continues, so the load is not
						// aborted.
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "isLocate", typeof(bool), valueToRead);
					}

				}
			}
		}

		/// <summary>
		/// Read instance elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to be deserialized.</param>
		/// <param name="reader"><see cref="System.Xml.XmlReader"/> to read serialized data from.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{

			// Read the base class elements first
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion

		#region TryCreateInstance routines

		/// <summary>
		/// Tries to create an instance of the target class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="System.Xml.XmlReader"/> to read serialized model data from.</param>
		/// <param name="partition">A <see cref="Microsoft.VisualStudio.Modeling.Partition"/> to create the instance in.</param>
		/// <returns>If an instance of this domain class is successfully created, a <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> instance; otherwise null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// All three arguments are required. Null raises ArgumentNullException.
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
			// Passing false means the "locate" tag itself also matches, not only tags of derived
			// relationships.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Tries to create a DomainRelationshipInstance based under the assumption that it
		/// might be a derived type. This does a deep search of the domain relationship
		/// hierarchy for any domain relationship types that can handle the element name.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="System.Xml.XmlReader"/> to read serialized model data from.</param>
		/// <param name="partition">A <see cref="Microsoft.VisualStudio.Modeling.Partition"/> to create the instance in.</param>
		/// <returns>If an instance of a derived domain relationship is successfully created, a <see cref="Microsoft.VisualStudio.Modeling.ElementLink"/> instance; otherwise null.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// All three arguments are required. Null raises ArgumentNullException.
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
			// Passing true matches only tags of derived relationships. A non-link result becomes
			// null.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Called to internally handle TryCreateInstance and TryCreateDerivedInstance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="System.Xml.XmlReader"/> to read serialized model data from.</param>
		/// <param name="partition">A <see cref="Microsoft.VisualStudio.Modeling.Partition"/> to create the instance in.</param>
		/// <param name="derivedTypesOnly">Indicates whether to allow only serializer for derived domain types or also consider the class for which the serializer is for.</param>
		/// <returns>If an instance of this serializer or derived instance is successfully created, a <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> instance; otherwise null.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			// Stays null when the node is not a usable element or no serializer claims its tag.
			ModelElement newInstance = null;

			// Only create an instance if the serialization is proceeding without error and the node is an element node
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// LocalName ignores any namespace prefix, so prefixed and unprefixed tags match
				// alike.
				string tagName = reader.LocalName;

				// Is this relationship class an exact match?
				if (!derivedTypesOnly && (string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0))
				{
					// The exact tag creates a plain Locate.
					newInstance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Need to see if there is a serializer derived from this serializer that
					// uses the tag name. To speed the search up, first build a lookup table
					// hashed by tag name of all serializers in the domain model hierarchy.
					if (this.derivedClasses == null)
					{
						// The table is built from the partition's domain data directory once, then
						// reused until Reset.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Try and find a serializer for the given tag name
					DomainClassInfo targetClassInfo = null;
					// Unknown tags leave newInstance null, so the caller can try another
					// serializer.
					if (this.derivedClasses.TryGetValue(tagName, out targetClassInfo) && (targetClassInfo != null))
					{
						// A serializer was found with the given tag name, so create an instance of this
						LocateSerializer serializer = serializationContext.Directory.GetSerializer(targetClassInfo.Id) as LocateSerializer;
						// Delegates to the derived class's serializer, so the instance created is
						// of that derived type.
						newInstance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			// A null return means this serializer does not handle the node.
			return newInstance;
		}

		/// <summary>
		/// Create a new instance of the domain relationship <see cref="Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="System.Xml.XmlReader"/> to read serialized model data from.</param>
		/// <param name="partition">A <see cref="Microsoft.VisualStudio.Modeling.Partition"/> to create the instance in.</param>
		/// <returns>An instance of <see cref="Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate"/> if an instance could be successfully created; otherwise null.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{

			// Reads the literal "Id" attribute. A missing attribute gives null.
			string idString = reader.GetAttribute("Id");
			// Both role ends start as placeholders and are filled in later from monikers. Any Guid
			// parse error below is reported against "Id" and returns null, so no link is created.
			try
			{
				Guid elemId;
				// A missing or empty Id does not reject the link. It gets a fresh Guid and a
				// warning instead.
				if (string.IsNullOrEmpty(idString))
				{
					// The new Guid differs on every load, so references to this link's old id
					// cannot resolve.
					elemId = Guid.NewGuid();
					// The message carries the generated Guid so the warning can show which id was
					// assigned.
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, elemId);
				}
				else
				{
					// Convert the moniker string into a GUID
					elemId = new Guid(idString);
				}

				// Create a new instance in the given partition, assigning the role players
				return new Locate(partition,
					new RoleAssignment[] {
								RoleAssignment.CreatePlaceholderRoleAssignment(Locate.FrameworkDomainRoleId),
								RoleAssignment.CreatePlaceholderRoleAssignment(Locate.ViewModelDomainRoleId)
										  },
					new[] { new PropertyAssignment(ElementFactory.IdPropertyAssignment, elemId) });

			}
			catch (ArgumentNullException)
			{
				// Reports the Id as invalid, and no link is created.
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idString);
			}
			catch (FormatException)
			{
				// Malformed Guid text, such as the wrong length or non-hex characters, ends up
				// here.
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idString);
			}
			catch (OverflowException)
			{
				// Reported the same way as a format error.
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idString);
			}
			// Reached only after a caught parse error.
			return null;
		}

		/// <summary>
		/// Construct a hash table of all derived classes of this domain relationship
		/// where the classes can provide a tag name for their XML encoding.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory containing domain class to serialize.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Uses the culture-sensitive comparer, matching the string.Compare with CurrentCulture
			// used for the exact-tag check.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Iterate over all derived classes
			DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(Locate.DomainClassId);
			// The lookup covers every descendant of Locate known to the directory.
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassInfos = baseClassInfo.AllDescendants;
			// A null descendant list leaves the table empty, so later lookups simply miss.
			if (derivedClassInfos != null)
			{
				System.Type elementType;
				DomainClassXmlSerializer classSerializer;
				string tagName;
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					// Ignore abstract classes
					elementType = derivedClassInfo.ImplementationClass;
					// Abstract classes cannot be instantiated, so their tags are never registered.
					if (!elementType.IsAbstract)
					{
						// Get the serializer associated with this class
						classSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						// Classes without a registered serializer are left out.
						if (classSerializer != null)
						{
							// If a valid XML element tag is provided by the serializer, add it to
							// the hash table.
							tagName = classSerializer.XmlTagName;
							// Classes with no XML tag are left out.
							if (!string.IsNullOrEmpty(tagName))
							{
								// Dictionary.Add throws ArgumentException if two derived classes
								// share a tag name.
								derivedClasses.Add(tagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Tries to create a <see cref="Microsoft.VisualStudio.Modeling.Moniker"/> instance for the XML element data provided.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="System.Xml.XmlReader"/> to read serialized model data from.</param>
		/// <param name="sourceRolePlayer">The role player for the source role.</param>
		/// <param name="relDomainClassId">An optional id for the relationship linking these moniker instances.</param>
		/// <param name="partition">A <see cref="Microsoft.VisualStudio.Modeling.Partition"/> to create the instance in.</param>
		/// <returns>If a moniker instance is successfully created, a <see cref="Microsoft.VisualStudio.Modeling.Moniker"/> instance; otherwise null.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// All four arguments are required. Null raises ArgumentNullException.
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
			// Stays null when the node is not a usable element or its tag is not a known moniker
			// tag.
			Moniker monikerInstance = null;

			// Only create a moniker instance if the serialization is proceeding
			// without error and we are on an element node.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// LocalName ignores namespace prefixes.
				string tagName = reader.LocalName;

				// Is this relationship class an exact match?
				if (string.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// The exact moniker tag is handled by this serializer itself.
					monikerInstance = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Need to see if there is a serializer derived from this serializer that
					// uses the tag name. To speed the search up, first build a lookup table
					// hashed by tag name of all serializers in the domain model hierarchy.
					if (this.derivedClassMonikers == null)
					{
						// Built once per run from the partition's directory and cleared by Reset.
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Try and find a serializer for the given tag name
					DomainClassInfo targetClassInfo = null;
					// Unknown moniker tags yield null, and the caller reports them.
					if (this.derivedClassMonikers.TryGetValue(tagName, out targetClassInfo) && (targetClassInfo != null))
					{
						// A serializer was found with the given tag name, so create an instance of this
						LocateSerializer serializer = serializationContext.Directory.GetSerializer(targetClassInfo.Id) as LocateSerializer;
						// A derived serializer builds monikers for its own relationship class.
						monikerInstance = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			// Null tells ReadTargetRolePlayer to report and skip this child.
			return monikerInstance;
		}

		/// <summary>
		/// Called to create a new instance of this serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="System.Xml.XmlReader"/> to read serialized model data from.</param>
		/// <param name="sourceRolePlayer">The role player for the source role.</param>
		/// <param name="relDomainClassId">An optional id for the relationship linking these moniker instances.</param>
		/// <param name="partition">A <see cref="Microsoft.VisualStudio.Modeling.Partition"/> to create the instance in.</param>
		/// <returns>If a moniker instance is successfully created, a <see cref="Microsoft.VisualStudio.Modeling.Moniker"/> instance; otherwise null.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The moniker text comes from the "Id" attribute named by MonikerAttributeName.
			string monikerString = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// A missing or empty moniker is reported and gives null, so the end stays unresolved.
			if (string.IsNullOrEmpty(monikerString))
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			// Only the Guid conversion can fail here. Its exceptions are caught and reported.
			try
			{

				// Convert the moniker string into a GUID
				Guid monikerGuid = new Guid(monikerString);
				// Normalises the text to the "D" form, xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx in
				// lower case. A braced or upper-case id in the file then gives the same key as the
				// id CalculateQualifiedName produces.
				monikerString = monikerGuid.ToString("D", CultureInfo.CurrentCulture);

				// The key records the referring relationship and Locate as the target class, so
				// resolution looks only among Locate links.
				Moniker monikerInstance = new Moniker(new MonikerKey(monikerString, relDomainClassId, Locate.DomainClassId, partition.Store), partition.Store);
				// File location, line and column let later resolution errors point at this
				// element.
				monikerInstance.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				// Readers without line info leave line and column unset.
				if (lineInfo != null)
				{
					monikerInstance.Line = lineInfo.LineNumber;
					monikerInstance.Column = lineInfo.LinePosition;
				}
				return monikerInstance;
			}
			catch (FormatException)
			{
				// Malformed moniker text is reported and gives null.
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerString);
				return null;
			}
			catch (OverflowException)
			{
				// Reported the same way as a format error.
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerString);
				return null;
			}
		}

		/// <summary>
		/// Construct a hash table of all derived classes of this domain relationship
		/// where the classes can provide a moniker tag name for their XML encoding.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory containing domain class to serialize.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the element table, abstract classes are not skipped here.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Iterate over all derived classes
			DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(Locate.DomainClassId);
			// Built from all descendants of Locate.
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassInfos = baseClassInfo.AllDescendants;
			if (derivedClassInfos != null)
			{
				DomainClassXmlSerializer classSerializer;
				string tagName;
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					// Get the serializer associated with this class
					classSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					// Classes without a serializer are left out.
					if (classSerializer != null)
					{
						// If a valid XML element tag is provided by the serializer, add it to
						// the hash table.
						tagName = classSerializer.MonikerTagName;
						// Empty moniker tags are left out. Dictionary.Add below throws
						// ArgumentException on duplicate tag names.
						if (!string.IsNullOrEmpty(tagName))
						{
							// Since the domain relationship is externally serialized, the
							// moniker tag name of these moniker instances can not match
							// the moniker tag name of the domain relationship serializer.
							// Hence, add the derived moniker tag names to the list of serializers
							// to read from.
							derivedClassMonikers.Add(tagName, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion

		#region Write routines

		/// <summary>
		/// Writes the content of a moniker instance into an element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being serialized.</param>
		/// <param name="writer"><see cref="System.Xml.XmlWriter"/> to write serialized data to.</param>
		/// <param name="sourceRolePlayer">The source role player.</param>
		/// <param name="relSerializer">The serializer that serializes the moniker set for the role.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// All five arguments are required. Null raises ArgumentNullException.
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

			// Write a moniker out for an element

			string monikerString = this.CalculateQualifiedName(serializationContext.Directory, element);

			// Write out the element node
			writer.WriteStartElement(this.MonikerTagName);
			// Writes the link's id under MonikerAttributeName, where CreateMonikerInstance reads
			// it back.
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerString);
			// The moniker element has no children.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the specified element instance as XML nodes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being serialized.</param>
		/// <param name="writer"><see cref="System.Xml.XmlWriter"/> to write serialized data to.</param>
		/// <param name="rootElementSettings">Optional settings when the target element instance is the root element of the serialization unit.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{

			// Null arguments raise ArgumentNullException before anything is written.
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

			// Write the root element node if this is the root element of the serialization
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// Write the element node with its namespace information because
				// the domain model unit uses a namespace.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);

				// In addition to writing the root element namespace, also write
				// the root elements namespaces for the domain model.
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				// Write the element node without explicitly writing any XML
				// namespace information for the element.
				writer.WriteStartElement(this.XmlTagName);
			}

			// If the current instance element is the root element and the caller supplied a serialization settings
			// object, then write out the domain model version of the grammar associated with this instance element.
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// Writes four components, as in 1.0.0.0. Version.ToString(4) needs all four to be
				// defined.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Write the anchor instance Id for this element instance
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));

			// Serialize all the properties that are serialized as attributes
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Serialize any extensions
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Extensions are written only for a root element and only while no error has
				// occurred.
				ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			// The element is expected to be a Locate.
			Locate targetInstance = element as Locate;
			ModelElement targetRolePlayer;
			DomainClassXmlSerializer targetRoleSerializer;

			// Serialize the target role player.
			targetRolePlayer = targetInstance.ViewModel;
			// The serializer is chosen by the player's actual class, so a derived ViewModel writes
			// its own moniker form.
			targetRoleSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
			// The Framework is passed as the source role player, and this serializer as the
			// relationship serializer.
			targetRoleSerializer.WriteMoniker(serializationContext, targetRolePlayer, writer, targetInstance.Framework, this);

			// Serialize instance elements as elements only if the write has not failed
			if (!serializationContext.Result.Failed)
			{
				// Child elements are skipped once an earlier step has failed.
				this.WriteElements(serializationContext, element, writer);
			}

			// Close this element node
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes all properties that are serialized in the XML element attributes for the specified element instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being serialized.</param>
		/// <param name="writer"><see cref="System.Xml.XmlWriter"/> to write serialized data to.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{

			// First serialize the properties that are serialized as XML element attributes in base class
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Get the concrete element type
			Locate targetInstance = element as Locate;

			// Write the value of property "IsLocate" defined on this domain relationship
			if (!serializationContext.Result.Failed)
			{
				// Runs only while no error has been recorded.
				bool currentValue = targetInstance.IsLocate;

				// Convert the current value to a string
				string serializedValue = SerializationUtilities.GetString(serializationContext, currentValue);

				// Write the attribute
				if (!serializationContext.Result.Failed && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(serializedValue, "true") != 0))
				{
					// With the default option, true is omitted and false is written as
					// isLocate="false". The reader restores true from the field default.
					ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "isLocate", serializedValue);
				}
			}
		}

		/// <summary>
		/// Writes the specified element instance's elements as XML nodes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element being serialized.</param>
		/// <param name="writer"><see cref="System.Xml.XmlWriter"/> to write serialized data to.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{

			// First serialize the instance elements in base class
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion

		#region MonikerResolver routines

		/// <summary>
		/// Calculates the moniker for the specified element instance.
		/// </summary>
		/// <param name="directory">Directory for serialization.</param>
		/// <param name="element">Instance to calculate the moniker for.</param>
		/// <returns>The moniker that represents the specified element. The value cannot be null or empty.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Both arguments are required. Null raises ArgumentNullException.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			// The link's own id in "D" form, the same form CreateMonikerInstance normalises to.
			Locate targetInstance = element as Locate;

			// Being a link there is no partition qualifier
			// Serializing the instance id here for qualifying this link monikers
			// Every link must have a id defined in its model        
			return targetInstance.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns the portion before the "/" special character in a moniker.
		/// </summary>
		/// <param name="directory">Domain xml serializer directory.</param>
		/// <param name="element">The element for which the qualifier is required.</param>
		/// <returns>The moniker qualifier string</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Both arguments are required.
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			// Links carry no qualifier, so their monikers never get a "prefix/" part.
			return string.Empty;
		}

		/// <summary>
		/// Converts a string to a domain class Moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">Source element where the moniker was referenced.</param>        
		/// <param name="domainClassId">Target domain class id.</param>
		/// <param name="monikerString">String representation of the moniker.</param>
		/// <param name="store">Store the moniker is in.</param>
		/// <returns>Moniker for the specified moniker string</returns>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			// An empty monikerString is also rejected with ArgumentNullException.
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new ArgumentNullException("monikerString");
			}
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			// Set in exactly one branch below.
			MonikerKey monikerKey = null;

			// Is the moniker already fully qualified with an guid?
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				// The source is already a GUID without any
				// prefix as this relationship has no name
				// so create a moniker key with the source Guid
				monikerKey = new MonikerKey(monikerString, Locate.DomainClassId, domainClassId, store);
			}
			else
			{
				// Get a moniker prefix from the source element in case the source element reference the target by its moniker, or
				// otherwise get empty string in case the source element reference the target by its embedded anchor id.
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				// The prefix may be empty. The formatted key is then "/c3" for a moniker "c3".
				string sourceElementPrefix = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);

				// Get the prefix for the target element and then use that to fully
				// qualify the target element instance id.
				monikerKey = new MonikerKey(String.Format(CultureInfo.CurrentCulture, "{0}/{1}", sourceElementPrefix, monikerString), Locate.DomainClassId, domainClassId, store);
			}
			// The moniker is created in the given store, keyed as built above.
			return new Moniker(monikerKey, store);
		}

		/// <summary>
		/// Serializes a reference to another element in the model in a form that can be deserialized by the serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">Source element where the reference to target element is being serialized.</param>
		/// <param name="targetElement">Target element.</param>
		/// <returns>String form of the moniker that references the target element.</returns>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			// All three arguments are required.
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			if (targetElement == null)
			{
				throw new ArgumentNullException("targetElement");
			}

			// Figure out the serializer for the target element's domain class
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);

			// Calculate the target element's moniker.
			// The target element's prefix or qualifier for its moniker is always a guid string if defined for embedded.
			// However, if the target element is stored in a separate model file, the moniker calculated could possibly
			// be a name-based path starting at the model element, that is "model/.../...". 
			string monikerString = serializer.CalculateQualifiedName(serializationContext.Directory, targetElement);

			// Figure out the target element's prefix or qualifier for constructing monikers
			string targetElementPrefix = serializer.GetMonikerQualifier(serializationContext.Directory, targetElement);

			// If the serializer has a prefix for given target element instance, check to see if the calculated target element
			// moniker shares the same prefix in which case, it is necessary to have the source element's corresponding serializer
			// to provide the correct moniker string to serialize.
			if (!string.IsNullOrEmpty(targetElementPrefix))
			{
				// Figure out the serializer for the source element's domain class
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);

				// Figure out the source element's prefix or qualifier for constructing monikers
				string sourceElementPrefix = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// Uses the same culture-sensitive comparison as the tag lookups. A different
				// source prefix keeps the full moniker.
				if (string.Compare(targetElementPrefix, sourceElementPrefix, StringComparison.CurrentCulture) == 0)
				{
					// The target element's moniker shares the same prefix with the source element's moniker. However, we
					// must make sure the target element's moniker does not have the customized moniker between the source
					// element and its prefix. For example, if we have source element's moniker as "root/c1/c2" and the target
					// element's moniker as "root/c1/c2/c3" in which case the prefix is "root/c1/c2", there is no need to qualify
					// the target element using the prefix. The moniker can be specified as just "c3"
					string moniker = monikerString.Substring(targetElementPrefix.Length + 1);
					// Example: prefix "a/b", length 3, and monikerString "a/b/x" give the
					// substring from index 4, "x". A remainder that already counts as fully
					// qualified is not used as the shortened form.
					if (!SimpleMonikerResolver.IsFullyQualified(moniker))
					{
						// If we got control here, we have Finally found the
						// moniker that needs to be stripped out of its prefix
						monikerString = moniker;
					}
				}
			}
			// This is the full qualified name unless a shorter relative form was found above.
			return monikerString;
		}
		#endregion

		#region Shared properties

		/// <summary>
		/// Indicates whether the serializer will write or read an id attribute to or from the serialized model element instance.
		/// </summary>
		/// <returns>True indicates the serializer will write or read an id attribute to or from the serialized model element instance; otherwise false.</returns>
		public override bool SerializesId
		{
			// CreateInstance reads the "Id" attribute and WriteMoniker uses the link id, so this
			// must stay true.
			get
			{

				// DSL relationship element instances always serialize their instance ids
				return true;
			}
		}

		/// <summary>
		/// Indicates whether the relationship can be serialized using a full form in which the 
		/// partition name appears as part of the role player monikers.
		/// </summary>
		/// <returns>True if the serializer allows file name to appear as part of the role player monikers; otherwise false.</returns>
		public override bool UsesFullForm
		{
			// This is always true for this relationship.
			get
			{
				// DSL relationship element instances qualify the partition names with file names for role players so as to 
				// identify role players that reside outside the partition in which the relationship element exists.
				return true;
			}
		}
		
		#endregion

		#endregion
	}
}
