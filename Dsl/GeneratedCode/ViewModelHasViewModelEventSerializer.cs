#pragma warning disable 1591

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ViewModelHasViewModelEventSerializer

	/// <summary>
	/// Serializer for ViewModelHasViewModelEvent.
	/// </summary>
	public class ViewModelHasViewModelEventSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Fields
		/// <summary>
		/// Maps an XML tag name to the non-abstract subclass it denotes. A null value means the
		/// table has not been built yet.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a moniker tag name to the subclass it denotes. A null value means the table has not
		/// been built yet.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion

		#region Constructor
		/// <summary>
		/// ViewModelHasViewModelEventSerializer Constructor.
		/// </summary>
		public ViewModelHasViewModelEventSerializer()
			: base()
		{
		}
		#endregion

		#region Deserialization
		#region Public Methods

		/// <summary>
		/// Resets the state of this serializer.
		/// </summary>
		public override void Reset()
		{
			// Clearing the tables forces them to be rebuilt from the directory on the next lookup.
			base.Reset();

			// Class-specific cleanup.
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		/// <summary>
		/// XmlName of the serialized element.
		/// </summary>
		public override string XmlTagName
		{
			// This tag is written by Write and matched on read. Changing it makes previously saved
			// links unreadable.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "viewModelHasViewModelEvent"; }
		}

		/// <summary>
		/// XmlName of the serialized moniker element.
		/// </summary>
		public override string MonikerTagName
		{
			// This tag is written by WriteMoniker and matched in TryCreateMonikerInstance. The two
			// must stay equal.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "viewModelHasViewModelEventMoniker"; }
		}

		/// <summary>
		/// XmlName of the moniker attribute.
		/// </summary>
		public override string MonikerAttributeName
		{
			// Shared by WriteMoniker and CreateMonikerInstance. CreateInstance and Write use the
			// literal "Id" for the link element itself.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "Id"; }
		}


		/// <summary>
		/// Reads the serialization data for this element from the XML reader in the specified directory.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of the element being serialized in.</param>
		/// <param name="reader">Reader to read serialized data from.</param>
		public override void Read(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}

			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// If reading attributes failed, the children are not read, but the final Skip still
			// moves past the element.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					// Order matters: extensions are read first, then the target role player as the
					// next child, and only then the remaining children. Write emits them in the
					// same order.
					ReadTargetRolePlayer(serializationContext, element, reader);

					// Known children are consumed by ReadElements. Any element still current
					// afterwards is unexpected, so it is reported and skipped. Without that Skip
					// the loop would never advance and would spin on the same node.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);

						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element cannot hold the target role player, so the link is reported
					// as dangling instead of throwing. Reading then continues with the next
					// element.
					ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ViewModelHasViewModelEvent");
				}
			}

			// Runs on every path, including failure and an empty element, so the reader always
			// ends past this element and the caller resumes at the next sibling instead of
			// re-reading it.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the model element reference for a instance of this relationship's target role player class from the XML reader in the specified directory.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of the element being serialized in.</param>
		/// <param name="reader">Reader to read serialized data from.</param>
		protected virtual void ReadTargetRolePlayer(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}

			global::Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer = null;
			// Used without a null check, so a serializer for ViewModelEvent must be registered in
			// the directory.
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				// Returns null when the tag names neither ViewModelEvent nor one of its
				// serializable subclasses. That element is reported and skipped, and the next
				// sibling is tried.
				targetRolePlayer = targetRolePlayerSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// Sets the target role of the link that CreateInstance built with placeholder
					// role assignments.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as global::Microsoft.VisualStudio.Modeling.ElementLink, Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelEventDomainRoleId, targetRolePlayer);
					// Looked up by the created instance's actual class, so a subclass serializer
					// reads its own attributes and children.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetRolePlayerDerivedSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					targetRolePlayerDerivedSerializer.Read(serializationContext, targetRolePlayer, reader);
					// Only the first matching element becomes the target. Any later children are
					// left for the loop in Read.
					break;
				}
				else
				{
					ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}

			// Reached when no child could be created as a ViewModelEvent, for example when only
			// unexpected elements or none at all were present.
			if (targetRolePlayer == null)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ViewModelHasViewModelEvent");
			}
		}
		#endregion

		#region Serialization Helpers

		/// <summary>
		/// Reads serialized properties from the XML reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of the element being serialized in.</param>
		/// <param name="reader">Reader to read serialized data from.</param>
		protected override void ReadPropertiesFromAttributes(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlReader reader)
		{
			// Read the base class first.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Reads serialized properties (attribute values), and child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of the element being serialized in.</param>
		/// <param name="reader">Reader to read serialized data from.</param>
		protected override void ReadElements(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlReader reader)
		{
			// read the base class
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion

		#region Instance Creation

		/// <summary>
		/// Creates an instance for the element at the current element in the specified partition in the specified directory.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader to read serialized data from.</param>
		/// <param name="partition">Partition to create the element in.</param>
		/// <returns>ModelElement instance for the specified deserialization location, or null if the specified location cannot be interpreted as a valid instance of this type.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}

			// Passing false allows both this class's own tag and any subclass tag.
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Create an instance for the derived element at the current element in the specified partition in the specified directory.
		/// If derived element does not exist, null is returned.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader to read serialized data from.</param>
		/// <param name="partition">Partition to create the element in.</param>
		/// <returns>ModelElement instance for the specified deserialization location, or null if the specified location cannot be interpreted as a valid instance of classes derived from this type.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}
			// Yields null both when no subclass tag matches and when the created element is not an
			// ElementLink.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as global::Microsoft.VisualStudio.Modeling.ElementLink;
		}

		private global::Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.Partition partition,
			bool derivedTypesOnly)
		{
			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;

			// Returns null without touching the reader when an earlier step failed, the input is
			// exhausted, or the reader is not on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// With derivedTypesOnly set, the exact tag of this class is ignored and only
				// subclass tags can produce an element. The comparison is culture-sensitive,
				// matching the comparer of the lookup table.
				if (!derivedTypesOnly
					&& string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Check whether local name is the XML tag of a derived class
					if (this.derivedClasses == null)
					{
						// Built once on first need and cleared by Reset.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// An unknown tag leaves element null, which tells the caller that this
					// location is not an instance of this type.
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// The registered serializer for every subclass must itself be a
						// ViewModelHasViewModelEventSerializer. The result is used without a null
						// check.
						ViewModelHasViewModelEventSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ViewModelHasViewModelEventSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Creates an instance for the element at the current element in the specified partition in the specified directory.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader to read serialized data from.</param>
		/// <param name="partition">Partition to create the element in.</param>
		/// <returns>Element instance for the specified deserialization location, or null if the specified location cannot be interpreted as a valid instance of this type.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// read attributes
			string id = reader.GetAttribute("Id");

			try
			{
				global::System.Guid idAsGuid;
				// A missing or empty Id does not reject the element. A fresh Guid is assigned and
				// the substitution is reported.
				if (string.IsNullOrEmpty(id))
				{
					// assign new id
					idAsGuid = global::System.Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idAsGuid);
				}
				else
				{
					// A malformed value raises FormatException or OverflowException, which the
					// handlers below turn into an InvalidPropertyValue message.
					idAsGuid = new global::System.Guid(id);
				}

				// Both roles start as placeholders so the link can exist before its role players
				// are read. The target is set later in ReadTargetRolePlayer.
				return new Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent(partition,
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
					{
						global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelDomainRoleId),
						global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent.ViewModelEventDomainRoleId),
					},
					new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[]
					{
						new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, idAsGuid),
					});
			}
			catch (global::System.ArgumentNullException)
			{
				// All three handlers report the raw Id text and return null, so callers treat the
				// element as unrecognized. The reader is not advanced here.
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), id);
				return null;
			}
			catch (global::System.FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), id);
				return null;
			}
			catch (global::System.OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), id);
				return null;
			}
		}

		private void ConstructDerivedClassesLookupTable(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Uses the same culture-sensitive comparison as the tag checks, so lookups and direct
			// matches agree.
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);

			global::Microsoft.VisualStudio.Modeling.DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(ViewModelHasViewModelEvent.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClasses = thisDomainClass.AllDescendants;
			if (derivedDomainClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass in derivedDomainClasses)
				{
					global::System.Type implementationClass = derivedDomainClass.ImplementationClass;
					// Abstract classes cannot be instantiated, so their tags are never mapped to a
					// class here.
					if (!implementationClass.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if (xmlSerializer != null)
						{
							string xmlTagName = xmlSerializer.XmlTagName;
							// A class whose serializer has no tag name can never be matched by
							// name, so it is left out.
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Dictionary.Add throws ArgumentException if two subclasses share
								// a tag name, so tag names must be unique across descendants.
								this.derivedClasses.Add(xmlTagName, derivedDomainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a Moniker in the specified partition in the specified directory.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader to read serialized data from.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">The DomainClass id of the relationship that this moniker will be serialized as.</param>
		/// <param name="partition">The relationship belongs to.</param>
		/// <returns>The moniker for the instance represented by the moniker at the current reader position, or null if it cannot be intepreted as a valid instance of this type.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::System.Guid relDomainClassId,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}

			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;

			// Same guard as InternalTryCreateInstance: null is returned with the reader untouched
			// when the reader is not on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// If local name is a class moniker name itself
				if (string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Check whether local name is a moniker name of ones derived class
					if (this.derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// An unknown moniker tag leaves moniker null. As above, the subclass
					// serializer must be a ViewModelHasViewModelEventSerializer.
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						ViewModelHasViewModelEventSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ViewModelHasViewModelEventSerializer;
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates a Moniker in the specified partition in the specified directory.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader to read serialized data from.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">The DomainClass id of the relationship that this moniker will be serialized as.</param>
		/// <param name="partition">Partition to create the moniker in.</param>
		/// <returns>The moniker for the instance represented by the moniker at the current reader position, or null if it cannot be intepreted as a valid instance of this type.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::System.Guid relDomainClassId,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// An absent attribute and an empty value are treated alike below.
			string monikerString = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(monikerString))
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			try
			{
				// Canonize the moniker string by converting it to a known format (Guid.ToString(D))
				global::System.Guid guid = new global::System.Guid(monikerString);
				// Normalizes the id so that one Guid written in different forms yields one key.
				// For example, 32 bare hex digits or a braced form both become the 36-character
				// hyphenated 8-4-4-4-12 form, in lowercase, which is also what
				// CalculateQualifiedName writes.
				monikerString = guid.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);

				// The key combines the normalized id, the relationship id passed by the caller,
				// and this link's own domain class id.
				global::Microsoft.VisualStudio.Modeling.Moniker moniker = new global::Microsoft.VisualStudio.Modeling.Moniker(
					new global::Microsoft.VisualStudio.Modeling.MonikerKey(
					monikerString,
					relDomainClassId,
					global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent.DomainClassId,
					partition.Store),
					partition.Store);

				// Line and column are set only when the reader implements IXmlLineInfo. Otherwise
				// they keep their defaults.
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
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(global::System.Guid), monikerString);
				return null;
			}
			catch (global::System.OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(global::System.Guid), monikerString);
				return null;
			}
		}

		private void ConstructDerivedClassMonikersLookupTable(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Unlike the instance table, this table does not filter out abstract descendants.
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(ViewModelHasViewModelEvent.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClasses = thisDomainClass.AllDescendants;

			if (derivedDomainClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass in derivedDomainClasses)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if (xmlSerializer != null)
					{
						string xmlTagName = xmlSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlTagName))
						{
							// Add throws on a duplicate moniker tag name, so moniker tag names
							// must be unique across descendants.
							this.derivedClassMonikers.Add(xmlTagName, derivedDomainClass);
						}
					}
				}
			}
		}
		#endregion
		#endregion

		#region Serialization

		/// <summary>
		/// Serializes the specified instance in the context of its linkage to the referencing instance to the XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance to be serialized.</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
		/// <param name="sourceRolePlayer">RolePlayer that holds this link instance during serialization.</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer.</param>
		public override void WriteMoniker(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlWriter writer,
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new global::System.ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new global::System.ArgumentNullException("relSerializer");
			}

			// The moniker text is the link Id in "D" form, with an empty qualifier, which is the
			// form CreateMonikerInstance normalizes to.
			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);

			writer.WriteStartElement(MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serializes the currently set properties of the specified element
		/// using the Xml writer into the specified serialization directory.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance to be serialized.</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
		/// <param name="rootElementSettings">Settings associated with the root element of XML document, or null if element is not a root.</param>
		public override void Write(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlWriter writer,
			global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new global::System.ArgumentNullException("writer");
			}

			// Namespace declarations are written only for a root element that has a target
			// namespace. Otherwise the element carries no namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Written in "D" form, 36 lowercase characters, so CreateInstance can parse it back
			// with new Guid(string).
			writer.WriteAttributeString("Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));
			WritePropertiesAsAttributes(serializationContext, element, writer);

			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Extensions are written only for a root element, although Read calls
				// ReadExtensions on every link element.
				ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// The element must be a ViewModelHasViewModelEvent with a non-null target. Otherwise
			// the lines below throw NullReferenceException.
			ViewModelHasViewModelEvent instanceOfThisClass = element as ViewModelHasViewModelEvent;

			// Write the target role player.
			global::Microsoft.VisualStudio.Modeling.ModelElement viewModelEventRolePlayer = instanceOfThisClass.ViewModelEvent;
			// Chosen by the target's actual class, so a subclass writes its own tag and
			// TryCreateInstance can map it back on read.
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer viewModelEventRolePlayerSerializer = serializationContext.Directory.GetSerializer(viewModelEventRolePlayer.GetDomainClass().Id);
			// The target is the first child after extensions, matching the order expected by Read
			// and ReadTargetRolePlayer.
			viewModelEventRolePlayerSerializer.Write(serializationContext, viewModelEventRolePlayer, writer);

			// Remaining children are skipped after a failure, but the end tag is still written so
			// the XML stays balanced.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Serializes properties of the specified element on XML element as attributes using Xml writer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance to be serialized.</param>
		/// <param name="writer">XmlWriter to serialize to.</param>
		protected override void WritePropertiesAsAttributes(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Serializes child elements of the specified element to XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance to be serialized.</param>
		/// <param name="writer">Writer to output serialized data with.</param>
		protected override void WriteElements(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Calculates the qualified name of the given link, which is its Id.
		/// </summary>
		/// <param name="directory">The directory to search for serializers for child instances of this element.</param>
		/// <param name="element">The element for which a qualified name is required.</param>
		/// <returns>A string qualifier used to calculate an id for the moniker based serialization of this instance.</returns>
		public override string CalculateQualifiedName(
			global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory,
			global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}

			ViewModelHasViewModelEvent instanceOfThisClass = element as ViewModelHasViewModelEvent;
			// The qualified name is only the link Id. Paired with an empty qualifier, the moniker
			// is unique only through the Guid.
			return instanceOfThisClass.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Gets the qualifier used for this element if referenced by a link.
		/// </summary>
		/// <param name="directory">XmlSerializer directory.</param>
		/// <param name="element">ModelElement.</param>
		/// <returns>Always the empty string.</returns>
		public override string GetMonikerQualifier(
			global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory,
			global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}

			// An empty qualifier means references to this link carry no prefix beyond the Id.
			return string.Empty;
		}

		#endregion

		#region Serialization Behavior Properties

		/// <summary>
		/// Does this serializer serialize ids
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// Matches Write, which always emits the Id attribute.
				return true;
			}
		}

		/// <summary>
		/// Does this serializer serialize references in full form.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// Matches Write, which nests the full target role player inside the link element
				// rather than writing a reference to it.
				return true;
			}
		}
		#endregion
	}
	#endregion
}
#pragma warning restore 1591
