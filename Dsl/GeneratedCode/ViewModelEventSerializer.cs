/*
 * Maps ViewModelEvent model elements to and from XML. Each element becomes a viewModelEvent tag
 * carrying an Id attribute and up to six optional property attributes, and each reference to it
 * becomes a viewModelEventMoniker tag holding only that Id. Reading starts in TryCreateInstance,
 * which either creates the element from its tag and Id or hands a descendant's tag to that
 * descendant's serializer; Read then fills properties from attributes and reports and skips
 * leftover children. Writing goes through Write, which emits the tag, the Id and every attribute
 * whose value differs from its default. The two descendant lookup tables are built lazily on first
 * use and cached on the serializer instance until Reset clears them, and most steps check
 * serializationContext.Result.Failed so that later work stops once an error is recorded.
 */
#pragma warning disable 1591

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram {
	/// <summary>
	/// Serializer ViewModelEventSerializer for domain class ViewModelEvent.
	/// </summary>
	public class ViewModelEventSerializer : global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer {
		/// <summary>
		/// Maps an element tag name to the non-abstract descendant domain class that uses it. It
		/// stays null until TryCreateInstance meets a tag other than viewModelEvent, and Reset sets
		/// it back to null so it is rebuilt on the next use.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps each descendant's moniker tag name to its domain class. TryCreateMonikerInstance
		/// builds it lazily and Reset clears it.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// ViewModelEventSerializer Constructor
		/// </summary>
		public ViewModelEventSerializer()
			: base() {
		}

		/// <summary>
		/// Reset the serializer: sets all fields to null.
		/// </summary>
		public override void Reset() {
			// The base state is reset first, then both cached lookup tables are dropped, so the
			// next unmatched tag rebuilds them from the domain data directory passed in at that
			// time.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		/// <summary>
		/// Name of the XmlTag associated with this Type.
		/// </summary>
		public override string XmlTagName {
			// TryCreateInstance compares this value case-sensitively under the current culture,
			// and Write uses it as the start tag, so renaming it changes the file format and
			// existing files would no longer match.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"viewModelEvent"; }
		}

		/// <summary>
		/// Name of the XmlTag associated monikers for this Type.
		/// </summary>
		public override string MonikerTagName {
			// TryCreateMonikerInstance matches this tag and WriteMoniker writes it; descendants'
			// values of this property fill the moniker lookup table.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"viewModelEventMoniker"; }
		}

		/// <summary>
		/// Name of the attribute persisting the moniker.
		/// </summary>
		public override string MonikerAttributeName {
			// CreateMonikerInstance uses this name to find the referenced Guid, while WriteMoniker
			// writes the literal Id. The two must stay the same name, or written monikers could
			// not be read back.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"Id"; }
		}

		/// <summary>
		/// Reads the XML in the serialization format and populates the model element.
		/// </summary>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader) {
			// All three arguments are required; a null one throws before anything is read from the
			// stream.
			if (serializationContext == null) {
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null) {
				throw new global::System.ArgumentNullException("element");
			}
			if (reader == null) {
				throw new global::System.ArgumentNullException("reader");
			}

			// Attributes are read while the reader still sits on the start tag, because
			// SkipToFirstChild moves the reader away from the element whose attributes they are.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// An empty element such as <viewModelEvent Id="..." /> has no content, so the child
			// loop is bypassed and only the final Skip runs.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement) {
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
				// Look for extensions
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				// ReadElements consumes the children it recognizes. Because it only defers to the
				// base class, any element still current after it returns is reported as unexpected
				// and skipped, so the loop advances instead of revisiting the same node.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element) {
					this.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element) {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
			// Moves past the element's end tag, or past the empty element itself, so the caller
			// continues at the next sibling; this runs even after a failure.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read all attributes and set corresponding properties on the model element.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader) {
			// Base attributes are read first. Each block below runs only if no failure has been
			// recorded, so once one failure is recorded, no later attribute is applied.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Precondition: element must be a ViewModelEvent for the property assignments below.
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent elementCast = element as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent;
			if (!serializationContext.Result.Failed) {
				string propertyValue = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, @"name");
				// A missing attribute returns null and leaves Name at whatever value the element
				// already holds; absence alone logs no message.
				if (propertyValue != null) {
					string value;
					// Text that cannot be converted is reported through IgnoredPropertyValue with
					// the attribute name, target type and raw text, and the property stays
					// unchanged.
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, propertyValue, out value)) {
						elementCast.Name = value;
					} else {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"name", typeof(global::System.String), propertyValue);
					}
				}
			}
			if (!serializationContext.Result.Failed) {
				// handlerType, argsType and comment follow the same pattern as name: an absent
				// attribute leaves the property as it is, and unconvertible text is reported and
				// ignored.
				string propertyValue = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, @"handlerType");
				if (propertyValue != null) {
					string value;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, propertyValue, out value)) {
						elementCast.HandlerType = value;
					} else {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"handlerType", typeof(global::System.String), propertyValue);
					}
				}
			}
			if (!serializationContext.Result.Failed) {
				string propertyValue = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, @"argsType");
				if (propertyValue != null) {
					string value;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, propertyValue, out value)) {
						elementCast.ArgsType = value;
					} else {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"argsType", typeof(global::System.String), propertyValue);
					}
				}
			}
			if (!serializationContext.Result.Failed) {
				string propertyValue = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, @"comment");
				if (propertyValue != null) {
					string value;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, propertyValue, out value)) {
						elementCast.Comment = value;
					} else {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"comment", typeof(global::System.String), propertyValue);
					}
				}
			}
			if (!serializationContext.Result.Failed) {
				// The two flags are parsed as bool rather than as string. Text that does not
				// convert to bool is reported with typeof(Boolean), and the flag keeps its current
				// value.
				string propertyValue = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, @"needsInitialize");
				if (propertyValue != null) {
					bool value;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<bool>(serializationContext, propertyValue, out value)) {
						elementCast.NeedsInitialize = value;
					} else {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"needsInitialize", typeof(global::System.Boolean), propertyValue);
					}
				}
			}
			if (!serializationContext.Result.Failed) {
				string propertyValue = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, @"needsCleanup");
				if (propertyValue != null) {
					bool value;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<bool>(serializationContext, propertyValue, out value)) {
						elementCast.NeedsCleanup = value;
					} else {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"needsCleanup", typeof(global::System.Boolean), propertyValue);
					}
				}
			}
		}

		/// <summary>
		/// Read embedded elements.
		/// </summary>
		protected override void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader) {
			// Only the base class's child handling applies. This serializer adds no embedded
			// elements of its own, which is why Read treats any leftover child as unexpected.
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// If the element being deserialized is this type or a subtype, create an instance of the type.
		/// If not, delegate to the right serializer for the subtype.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition) {
			if (serializationContext == null) {
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null) {
				throw new global::System.ArgumentNullException("reader");
			}
			if (partition == null) {
				throw new global::System.ArgumentNullException("partition");
			}

			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			// Returns null without moving the reader when a failure is already recorded, the
			// stream has ended, or the reader is not on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element) {
				string localName = reader.LocalName;
				// An exact match on viewModelEvent creates the base type here; any other tag is
				// looked up among the descendant classes.
				if (string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0) {
					element = this.CreateInstance(serializationContext, reader, partition);
				} else {
					// The table is built on the first miss only and then reused for every later
					// lookup on this instance.
					if (this.derivedClasses == null) {
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					// Use serializer for derived class (if one exists)
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					// A tag missing from the table yields null. A tag registered by a non-abstract
					// descendant is handed to that descendant's serializer, whose CreateInstance
					// builds the descendant's element.
					if (this.derivedClasses.TryGetValue(localName, out domainClassInfo) && (domainClassInfo != null)) {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEventSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEventSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}

			}
			return element;
		}

		/// <summary>
		/// Creates an instance of ViewModelEvent that is serialized at the current point in the serialization stream.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition) {
			// The Id is read raw from the reader here, not through the helper that reads the other
			// attributes.
			string idAttribute = reader.GetAttribute("Id");
			try {
				global::System.Guid elementId;
				// A missing or empty Id is tolerated: a fresh Guid is generated and reported
				// through MissingId, and the element is still created with that Guid.
				if (string.IsNullOrEmpty(idAttribute)) {
					elementId = global::System.Guid.NewGuid();
					global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, elementId);
				}else {
					// A malformed Id such as Id="abc" makes the Guid constructor throw
					// FormatException. The exception is caught below, and the method then reports
					// InvalidPropertyValue and returns null instead of an element.
					elementId = new global::System.Guid(idAttribute);
				}
				// The element is created in the given partition with its Id assigned at
				// construction, so its identity matches the Id in the file.
				return new ViewModelEvent(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, elementId));
			}
			catch (global::System.ArgumentNullException) { }
			catch (global::System.FormatException) { }
			catch (global::System.OverflowException) { }
			// Reached only when one of the caught exceptions was thrown; the raw attribute text
			// goes into the message.
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, @"Id", typeof(global::System.Guid), idAttribute);
			return null;
		}

		/// <summary>
		/// Construct lookup table of derived classes that participate in XML serialization.
		/// First construct the lookup table for element types.
		/// This lookup table is keyed on XML tag name of the element and points to the corresponding domainclass.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory) {
			// StringComparer.CurrentCulture matches the string.Compare used in TryCreateInstance,
			// so the direct check and the table lookup treat the same tags as equal.
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent.DomainClassId);
			// AllDescendants covers every level below ViewModelEvent, not only direct subclasses.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null) {
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDescendants) {
					global::System.Type implementationClass = derivedClass.ImplementationClass;
					// Abstract implementation classes are left out because CreateInstance could
					// not construct them; a tag naming one is then treated as unknown.
					if (!implementationClass.IsAbstract) {
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						// A descendant with no registered serializer, or with an empty tag name,
						// gets no entry.
						if (derivedSerializer != null) {
							string elementTagName = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(elementTagName)) {
								// Add throws ArgumentException when two descendants report the
								// same tag name, so tag names must be unique within the hierarchy.
								this.derivedClasses.Add(elementTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// If the element referenced by this moniker is this type or a subtype, create an instance of the type and return it.
		/// If not, delegate to the right serializer for the subtype.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition) {
			// All four reference arguments are required; relDomainClassId is a value type and is
			// passed through unchecked.
			if (serializationContext == null) {
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null) {
				throw new global::System.ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null) {
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null) {
				throw new global::System.ArgumentNullException("partition");
			}

			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			// Uses the same guards as TryCreateInstance: null is returned when a failure is
			// already recorded or the reader is not on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element) {
				string localName = reader.LocalName;
				if (string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0) {
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				} else {
					// Built on the first moniker tag that is not viewModelEventMoniker, then kept
					// until Reset.
					if (this.derivedClassMonikers == null) {
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					// Use serializer for derived class (if one exists)
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					// An unknown moniker tag yields null; a descendant's moniker tag is handed to
					// that descendant's serializer.
					if (this.derivedClassMonikers.TryGetValue(localName, out domainClassInfo) && (domainClassInfo != null)) {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEventSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEventSerializer;
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates a moniker of ViewModelEvent that is serialized at the current point in the serialization stream.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition) {
			// The Id is read through the serialization helper under MonikerAttributeName, with
			// sourceRolePlayer as the element the read is made for.
			string propertyValue = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// An absent or empty Id ends here: MissingMoniker is reported and no moniker is made,
			// whereas CreateInstance invents a new Guid in that case.
			if (string.IsNullOrEmpty(propertyValue)) {
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			try {
				// Parsing and reformatting turns the text into the hyphenated D form that
				// CalculateQualifiedName writes. A reference in another accepted Guid form, such
				// as one wrapped in braces, therefore builds the same key as the target's Id.
				global::System.Guid propertyValueAsGuid = new global::System.Guid(propertyValue);
				propertyValue = propertyValueAsGuid.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
				// The key combines the normalized Id, the relationship class the reference belongs
				// to and the ViewModelEvent class id, and the moniker is created against the
				// partition's store.
				global::Microsoft.VisualStudio.Modeling.Moniker moniker = new global::Microsoft.VisualStudio.Modeling.Moniker(new global::Microsoft.VisualStudio.Modeling.MonikerKey(propertyValue, relDomainClassId, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent.DomainClassId, partition.Store), partition.Store);
				// Location, line and column record where the reference appeared in the file. Line
				// and column are filled only when the reader implements IXmlLineInfo.
				moniker.Location = serializationContext.Location;
				global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
				if (lineInfo != null) {
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (global::System.FormatException) { }
			catch (global::System.OverflowException) { }
			// Reached when the Id text is not a valid Guid. propertyValue still holds the original
			// text here, because the reassignment happens only after a successful parse.
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(global::System.Guid), propertyValue);
			return null;
		}

		/// <summary>
		/// Construct lookup table of derived classes that participate in XML serialization.
		/// This lookup table is keyed on the XML tag of the moniker and points to the corresponding root domainclass.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory) {
			// Uses the same current-culture comparer as the string.Compare in
			// TryCreateMonikerInstance.
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null) {
				// Unlike the element table, this table includes abstract descendants, since a
				// moniker only refers to an element and constructs none.
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDescendants) {
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedSerializer != null) {
						string monikerTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName)) {
							// As with element tags, a duplicate moniker tag name among descendants
							// makes Add throw.
							this.derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a moniker <paramref name="element" /> to an XmlWriter.
		/// </summary>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer) {
			if (serializationContext == null) {
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null) {
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null) {
				throw new global::System.ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null) {
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null) {
				throw new global::System.ArgumentNullException("relSerializer");
			}
			// The moniker value is the element's Id in D form (8-4-4-4-12 hex digits), the same
			// text CreateMonikerInstance normalizes references to, so a written reference reads
			// back to the same key.
			string valueToWrite = this.CalculateQualifiedName(serializationContext.Directory, element);
			// The result is one empty element, <viewModelEventMoniker Id="..." />, with no other
			// attributes or content.
			writer.WriteStartElement(this.MonikerTagName);
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, @"Id", valueToWrite);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write element, all attributes and subelements to XML.
		/// </summary>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings) {
			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null) {
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null) {
				throw new global::System.ArgumentNullException("writer");
			}
			// A schema namespace is used only when root settings are supplied and name one. The
			// domain models' short namespace prefixes are then declared on this tag so nested
			// content can use them.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)) {
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				// Add all of the short form XML namespaces for the domain models
				// in the current context
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(
					serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else {
				writer.WriteStartElement(this.XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null) {
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			// The Id is always written, in D form, before the property attributes, and
			// CreateInstance reads it back from this attribute.
			writer.WriteAttributeString(@"Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for a root element, meaning non-null settings, and only
			// if no failure has been recorded so far.
			if (rootElementSettings != null && !serializationContext.Result.Failed) {
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			if (!serializationContext.Result.Failed) {
				this.WriteElements(serializationContext, element, writer);
			}
			// The end tag is written unconditionally, so the start tag opened above is closed even
			// after a failure and the writer's nesting stays balanced.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes simple properties as XML attributes.
		/// </summary>
		protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer) {
			// Base attributes are written first, in the same order in which
			// ReadPropertiesFromAttributes reads them.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent elementCast = element as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent;
			// Attributes equal to their default are omitted unless
			// WriteOptionalPropertiesWithDefaultValue is set. The defaults checked are the ordinal
			// strings Event, EventHandler and EventArgs, and the text true for both flags.
			if (!serializationContext.Result.Failed) {
				string propertyValue = elementCast.Name;
				// A null Name writes no attribute, so on reading, the property keeps whatever
				// value a newly created element starts with.
				if (!serializationContext.Result.Failed && propertyValue != null) {
					// Example: Name = "Event" writes nothing under default options, while Name =
					// "Clicked" writes name="Clicked".
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || !string.Equals(propertyValue, "Event", global::System.StringComparison.Ordinal)) {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, @"name", propertyValue);
					}
				}
			}
			if (!serializationContext.Result.Failed) {
				string propertyValue = elementCast.HandlerType;
				if (!serializationContext.Result.Failed && propertyValue != null) {
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || !string.Equals(propertyValue, "EventHandler", global::System.StringComparison.Ordinal)) {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, @"handlerType", propertyValue);
					}
				}
			}
			if (!serializationContext.Result.Failed) {
				string propertyValue = elementCast.ArgsType;
				if (!serializationContext.Result.Failed && propertyValue != null) {
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || !string.Equals(propertyValue, "EventArgs", global::System.StringComparison.Ordinal)) {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, @"argsType", propertyValue);
					}
				}
			}
			if (!serializationContext.Result.Failed) {
				string propertyValue = elementCast.Comment;
				// Comment has no default compared here; it is written only when non-empty, so both
				// null and an empty string produce no attribute.
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(propertyValue)) {
					global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, @"comment", propertyValue);
				}
			}
			if (!serializationContext.Result.Failed) {
				bool propertyValue = elementCast.NeedsInitialize;
				// The flag is converted to text, and that text is compared ordinally with true,
				// case included; only an exact match counts as the default and is omitted.
				string valueToSerialize = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString<bool>(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed) {
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || !string.Equals(valueToSerialize, @"true", global::System.StringComparison.Ordinal)) {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, @"needsInitialize", valueToSerialize);
					}
				}
			}
			if (!serializationContext.Result.Failed) {
				// Handled exactly like needsInitialize.
				bool propertyValue = elementCast.NeedsCleanup;
				string valueToSerialize = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString<bool>(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed) {
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || !string.Equals(valueToSerialize, @"true", global::System.StringComparison.Ordinal)) {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, @"needsCleanup", valueToSerialize);
					}
				}
			}
		}

		/// <summary>
		/// Writes embedded subelements.
		/// </summary>
		protected override void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer) {
			// No embedded children are written beyond the base class's, and Read likewise defers
			// child handling to the base.
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Calculates a qualified name for the element, typically based on names
		/// of the element and its parent.
		/// </summary>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element) {
			if (directory == null) {
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null) {
				throw new global::System.ArgumentNullException("element");
			}
			// The qualified name here is just the element's Id in D form, with no names involved,
			// so renaming an event leaves references to it unchanged.
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent elementCast = element as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelEvent;
			return elementCast.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns XML snippet that qualifies the moniker being written. 
		/// <remarks>This does not qualify a monietr fully since other monikers can qualify this sufficiently.</remarks>
		/// </summary>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element) {
			if (directory == null) {
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null) {
				throw new global::System.ArgumentNullException("element");
			}
			// No qualifier is added, because the Id that WriteMoniker writes identifies the
			// element without one.
			return string.Empty;
		}
	}
}
#pragma warning restore 1591
