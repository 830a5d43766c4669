using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	/// <summary>
	/// XML serializer for DomainRelationship ViewModelHasViewModelProperty.
	/// </summary>
	public class ViewModelHasViewModelPropertySerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Lookup from a derived class's element tag to its domain class. It is built the first
		/// time a tag does not match XmlTagName and is cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Same lookup keyed by moniker tag instead of element tag. It is filled separately because
		/// the two tables admit different classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Initializes a new instance of the ViewModelHasViewModelPropertySerializer class.
		/// </summary>
		public ViewModelHasViewModelPropertySerializer()
		{
		}

		/// <summary>
		/// Reset the serializer.
		/// </summary>
		public override void Reset()
		{
			// Dropping both tables makes them rebuild on next use, against the directory and
			// domain data then in effect.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#region Properties

		/// <summary>
		/// Gets the name of the XmlTag.
		/// </summary>
		/// <value>The name of the XmlTag.</value>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "viewModelHasViewModelProperty";
			}
		}

		/// <summary>
		/// Gets the name of the XmlTag for the moniker.
		/// </summary>
		/// <value>The name of the Moniker XmlTag.</value>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "viewModelHasViewModelPropertyMoniker";
			}
		}

		/// <summary>
		/// Gets the name of the XmlAttribute for the moniker.
		/// </summary>
		/// <value>The name of the Moniker XmlAttribute.</value>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "Id";
			}
		}
		#endregion // Properties
		#region Read

		/// <summary>
		/// Reads a the XmlNode representing the relationship instance, and initializes its properties.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Link instance to deserialize.</param>
		/// <param name="reader">A reader positioned on the node to deserialize.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			#region Parameter validation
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
			#endregion // Parameter validation

			// Attributes are read while the reader is still on the link's start tag, before it
			// moves to any child.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// On an earlier failure nothing more is parsed, and the Skip at the end still moves
			// past this element.
			if (!serializationContext.Result.Failed)
			{
				// A self-closing link element cannot contain its target role player, so it is
				// reported as dangling.
				if (!reader.IsEmptyElement)
				{

					// Children are read in the order Write emits them: extensions, then the target
					// role player, then other elements. Keep both sides in step.
					SerializationUtilities.SkipToFirstChild(reader);

					// Read extensions
					ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// Read TargetRolePlayer
					ReadTargetRolePlayer(serializationContext, element, reader);

					// ReadElements consumes only what it recognises. Any element still current
					// afterwards is warned about and skipped, so each pass advances the reader and
					// the loop ends.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							#region Unexpected node; warn and skip
							ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
							#endregion // Unexpected node; warn and skip
						}
					}
				}
				else
				{
					#region Handle error: dangling relationship
					ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ViewModelHasViewModelProperty");
					#endregion // Handle error: dangling relationship
				}
			}
			// Runs on every path, including failure, so the reader ends up past this link's
			// element for the caller.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads an xml containing a TargetRolePlayer element, and returns an instance of the target domain class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Link instance to deserialize.</param>
		/// <param name="reader">A reader positioned on the node to deserialize.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			#region Parameter validation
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
			#endregion // Parameter validation

			// Read the TargetRolePlayer

			ModelElement targetRolePlayer = null;
			// The serializer for ViewModelProperty decides whether the current child tag is a
			// target. A null from TryCreateInstance means the tag was not recognised.
			DomainClassXmlSerializer domainSerializer = serializationContext.Directory.GetSerializer(ViewModelProperty.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				targetRolePlayer = domainSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// Replaces the placeholder that CreateInstance put in the ViewModelProperty
					// role.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ViewModelHasViewModelProperty.ViewModelPropertyDomainRoleId, targetRolePlayer);
					
					// Load the target instance.
					DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					xmlSerializer.Read(serializationContext, targetRolePlayer, reader);
					// Only the first recognised child becomes the target. Later children are left
					// for the ReadElements loop in Read.
					break;
				}
				#region Unexpected node; warn and skip
				// Elements before the target that are not recognised are warned about and skipped
				// one at a time.
				ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
				#endregion // Unexpected node; warn and skip
			}

			// Report dangling relationship if we have no TargetRolePlayer.
			if (targetRolePlayer == null)
			{
				#region Handle error: dangling relationship
				ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ViewModelHasViewModelProperty");
				#endregion // Handle error: dangling relationship
			}
		}

		/// <summary>
		/// Reads properties from XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Link instance to deserialize.</param>
		/// <param name="reader">A reader positioned at the Properties element.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Reads an xml containing a collection of child elements of a link instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Link instance to deserialize.</param>
		/// <param name="reader">A reader positioned at the parent element.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion // Read
		#region TryCreateInstance

		/// <summary>
		/// Creates a new instance on the passed in partition, if the reader is correctly positioned to load an element with this serializer.
		/// Returns Null if not.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">A reader positioned at the serialized element.</param>
		/// <param name="partition">Partition to load the element into.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			#region Parameter validation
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
			#endregion // Parameter validation

			// Passing false lets an exact match on this class's own tag create an instance;
			// derived tags are checked otherwise.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Creates a new instance on the passed in partition, if the reader is correctly positioned to load an element with this serializer.
		/// Returns Null if not.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">A reader positioned at the serialized element.</param>
		/// <param name="partition">Partition to load the element into.</param>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			#region Parameter validation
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
			#endregion // Parameter validation

			// Passing true skips this class's own tag, so only descendants' tags can produce a
			// link.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement obj = null;

			// Returns null unless the reader is on an element and no failure has been recorded.
			// Callers treat null as "not mine".
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// First check the current type.
				// And then check all derived types.
				if (!derivedTypesOnly && String.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					obj = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// If this isn't our tag, we need to check all the derived ones.
					// Create the DerivedClasses dictionary once - 1st time it's needed.
					if (this.derivedClasses == null)
					{
						// Built once per serializer instance until Reset.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// Get the DomainClass for this tag.
					DomainClassInfo classInfo = null;
					// A tag belonging to no concrete descendant yields null.
					if (derivedClasses.TryGetValue(localName, out classInfo) && classInfo != null)
					{
						// Each derived serializer's own CreateInstance is used so the derived link
						// type is the one instantiated.
						ViewModelHasViewModelPropertySerializer derivedSerializer = serializationContext.Directory.GetSerializer(classInfo.Id) as ViewModelHasViewModelPropertySerializer;
						obj = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return obj;
		}

		/// <summary>
		/// Creates a new instance on the passed in partition, if the reader is correctly positioned to load an element with this serializer.
		/// Returns Null if not.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">A reader positioned at the serialized element.</param>
		/// <param name="partition">Partition to load the element into.</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// A missing or empty Id does not stop loading. A fresh Guid is generated and a
			// MissingId message is recorded.
			string idAttr = reader.GetAttribute("Id");
			try 
			{
				Guid guid;

				if (string.IsNullOrEmpty(idAttr))
				{
					guid = Guid.NewGuid();
					#region Handle error: missing id
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guid);
					#endregion // Handle error: missing id
				}
				else
				{
					// Malformed text throws FormatException or OverflowException. These are
					// reported as an invalid Id, and null is returned.
					guid = new Guid(idAttr);
				}

				// Both roles start as placeholders. The ViewModelProperty role is set by
				// ReadTargetRolePlayer once the nested target is read. The Id comes from the file
				// so monikers naming this link can resolve to it.
				return new ViewModelHasViewModelProperty(partition, 
				new RoleAssignment[] {RoleAssignment.CreatePlaceholderRoleAssignment(ViewModelHasViewModelProperty.ViewModelDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ViewModelHasViewModelProperty.ViewModelPropertyDomainRoleId)}, 
				new PropertyAssignment[] {new PropertyAssignment(Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, guid)}
				);
			}
			catch (ArgumentNullException) 
			{
				#region Handle error: Id attribute has a bad value
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttr);
				#endregion // Handle error: Id attribute has a bad value
			}
			catch (FormatException) 
			{
				#region Handle error: Id attribute has a bad value
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttr);
				#endregion // Handle error: Id attribute has a bad value
			}
			catch (OverflowException) 
			{
				#region Handle error: Id attribute has a bad value
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttr);
				#endregion // Handle error: Id attribute has a bad value
			}

			return null;
		}

		/// <summary>
		/// Only concrete descendants are listed, since abstract classes cannot be instantiated. A
		/// descendant with no serializer or an empty tag is left out. Two descendants sharing a tag
		/// would make Dictionary.Add throw ArgumentException.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Create dictionary
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Process 
			DomainClassInfo rootClassInfo = domainDataDirectory.GetDomainClass(ViewModelHasViewModelProperty.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allSubClassInfos = rootClassInfo.AllDescendants;
			if (allSubClassInfos != null)
			{
				foreach (DomainClassInfo classInfo in allSubClassInfos)
				{
					Type classType = classInfo.ImplementationClass;
					if (!classType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								derivedClasses.Add(tagName, classInfo);
							}
						}
					}
				}
			}
		}
		#endregion // TryCreateInstance
		#region TryCreateMonikerInstance

		/// <summary>
		/// Creates a new moniker instance, if the reader is correctly positioned to load a moniker with this serializer.
		/// Returns Null if not.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">A reader positioned at the serialized element.</param>
		/// <param name="sourceRolePlayer">source RolePlayer</param>
		/// <param name="relDomainClassId">DomainClassId of the Relationship</param>
		/// <param name="partition">Partition to load the element into.</param>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Parameter validation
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
			#endregion // Parameter validation

			Moniker obj = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// First check the current type
				if (String.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					obj = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// If this isn't our tag, we need to check all the derived ones.
					// Create DerivedClassMonikers the 1st time through.
					if (this.derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					DomainClassInfo classInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out classInfo) && classInfo != null)
					{
						ViewModelHasViewModelPropertySerializer derivedSerializer = serializationContext.Directory.GetSerializer(classInfo.Id) as ViewModelHasViewModelPropertySerializer;
						obj = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return obj;
		}

		/// <summary>
		/// Create moniker instance
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">A reader positioned at the serialized element.</param>
		/// <param name="sourceRolePlayer">source RolePlayer</param>
		/// <param name="relDomainClassId">DomainClassId of the Relationship</param>
		/// <param name="partition">Partition to load the element into.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The Id is read through the helper, not straight from the reader. An empty result is
			// reported as a missing moniker.
			string id = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(id))
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			try
			{
				// Parsing and re-printing in "D" form normalises the key. For example, a braced
				// Guid "{xxxxxxxx-...}" becomes the bare 36-character hyphenated form. This
				// matches what CalculateQualifiedName writes, so keys from either spelling compare
				// equal.
				Guid guid = new Guid(id);
				id = guid.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

				// The key combines the Id, the relationship that holds the reference, and this
				// link's class. The moniker is resolved against it later.
				Moniker resultMoniker = new Moniker(new MonikerKey(id, relDomainClassId, ViewModelHasViewModelProperty.DomainClassId, partition.Store), partition.Store);
				// Location, line and column are kept so an unresolved moniker can be reported at
				// its place in the file. Line info is only available when the reader implements
				// IXmlLineInfo.
				resultMoniker.Location = serializationContext.Location;
				System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
				if (lineInfo != null)
				{
					resultMoniker.Line = lineInfo.LineNumber;
					resultMoniker.Column = lineInfo.LinePosition;
				}
				return resultMoniker;
			}
			catch (FormatException)
			{
				#region Handle error: moniker attribute has a bad value
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), id);
				#endregion // Handle error: moniker attribute has a bad value
			}
			catch (OverflowException)
			{
				#region Handle error: moniker attribute has a bad value
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), id);
				#endregion // Handle error: moniker attribute has a bad value
			}
			return null;
		}

		/// <summary>
		/// Unlike the element table, this one includes abstract descendants, because a reference
		/// does not create an instance.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Create dictionary
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Process 
			DomainClassInfo rootClassInfo = domainDataDirectory.GetDomainClass(ViewModelHasViewModelProperty.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allSubClassInfos = rootClassInfo.AllDescendants;
			if (allSubClassInfos != null)
			{
				foreach (DomainClassInfo classInfo in allSubClassInfos)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							derivedClassMonikers.Add(tagName, classInfo);
						}
					}
				}
			}
		}
		#endregion // TryCreateMonikerInstance
		#region WriteMoniker

		/// <summary>
		/// Writes a moniker to the current XmlNode.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Link instance.</param>
		/// <param name="writer">An initialized XmlWriter to be positioned inside the relationship element.</param>
		/// <param name="sourceRolePlayer">source RolePlayer</param>
		/// <param name="relSerializer">The serializer of this relationship</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Parameter validation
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
			#endregion // Parameter validation

			// Compute the QualifiedName for the element
			string qualifiedname = this.CalculateQualifiedName(serializationContext.Directory, element);

			// Write the moniker
			writer.WriteStartElement(this.MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, qualifiedname);
			writer.WriteEndElement();
		}
		#endregion // WriteMoniker
		#region Write

		/// <summary>
		/// Writes the current element into the passed in XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Link instance.</param>
		/// <param name="writer">An open XmlWriter to write into.</param>
		/// <param name="rootElementSettings">RootElementSettings if this is the root element, null otherwise.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Parameter validation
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
			#endregion // Parameter validation

			// The schema namespace and domain model namespace declarations are only written when
			// this link is the root element.
			if ((rootElementSettings != null) && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			// Write version information
			if ((rootElementSettings != null) && (rootElementSettings.Version != null))
			{
				// Version.ToString(4) throws ArgumentException unless all four version components
				// are defined.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Write the Id
			writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));

			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only for the root element, yet Read calls ReadExtensions on
			// every non-empty link.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Write extensions, if any have been requested
				ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// Write the target rolePlayer
			ViewModelHasViewModelProperty instance = element as ViewModelHasViewModelProperty;
			// The target is written as a full nested element, not as a moniker.
			// ReadTargetRolePlayer expects it as the first recognised child.
			ModelElement target = instance.ViewModelProperty;
			DomainClassXmlSerializer domainSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
			domainSerializer.Write(serializationContext, target, writer);

			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			// The end tag is written even after a failure, so the start/end pairing stays
			// balanced.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the current element's properties.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Link instance.</param>
		/// <param name="writer">An open XmlWriter to write into.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Writes the child elements of the current element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Link instance.</param>
		/// <param name="writer">An open XmlWriter to write into.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Computes a unique string that can be used to serialize a reference to an element.
		/// </summary>
		/// <param name="directory">Serializer directory instance.</param>
		/// <param name="element">Link instance.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Parameter validation
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion // Parameter validation

			ViewModelHasViewModelProperty instance = element as ViewModelHasViewModelProperty;
			// The link's Id is its whole identity in references. GetMonikerQualifier adds nothing
			// to it.
			return instance.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}
		#endregion // Write
		#region GetMonikerQualifier

		/// <summary>
		/// Return the qualifier for this relationship's moniker.
		/// </summary>
		/// <param name="directory">Serializer directory instance.</param>
		/// <param name="element">Link instance.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Parameter validation
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			#endregion // Parameter validation

			// No qualifier is used, so a moniker is only the normalised Id.
			return string.Empty;
		}
		#endregion // GetMonikerQualifier
		#region DomainModelSerializer Members

		/// <summary>
		/// Returns whether this serializer serializes ids (v1.0 serializer will not).
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// True means the Id attribute is written by Write and read by CreateInstance.
				return true;
			}
		}

		/// <summary>
		/// Returns whether this is using the full form of serialization.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return true; }
		}

		#endregion
	}
}
