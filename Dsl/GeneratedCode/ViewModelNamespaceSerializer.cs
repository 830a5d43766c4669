/*
 * Reads and writes ViewModelNamespace model elements as XML. An element is stored as a
 * viewModelNamespace tag carrying a GUID Id and an optional name attribute, and a reference to one
 * is stored as a viewModelNamespaceMoniker tag whose Id holds the same GUID. When reading,
 * TryCreateInstance checks the tag and CreateInstance builds the element with the stored Id; Read
 * then fills Name from the attributes and reports and skips any child element. Write and
 * WriteMoniker produce the matching forms, and CalculateQualifiedName supplies the Id text for
 * monikers. Most steps do nothing once serializationContext.Result.Failed is set, and bad input is
 * reported through serialization messages rather than thrown.
 */
#pragma warning disable 1591

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram {
	/// <summary>
	/// Serializer ViewModelNamespaceSerializer for domain class ViewModelNamespace.
	/// </summary>
	public class ViewModelNamespaceSerializer : global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer {
		/// <summary>
		/// Name of the XmlTag associated with this Type.
		/// </summary>
		public override string XmlTagName {
			// TryCreateInstance compares against this tag and Write emits it, so both directions
			// depend on it staying the same.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"viewModelNamespace"; }
		}

		/// <summary>
		/// Name of the XmlTag associated monikers for this Type.
		/// </summary>
		public override string MonikerTagName {
			// TryCreateMonikerInstance matches this tag and WriteMoniker emits it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"viewModelNamespaceMoniker"; }
		}

		/// <summary>
		/// Name of the attribute persisting the moniker.
		/// </summary>
		public override string MonikerAttributeName {
			// CreateMonikerInstance reads the moniker through this name, but WriteMoniker writes
			// the literal "Id", so the two must agree.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"Id"; }
		}

		/// <summary>
		/// Reads the XML in the serialization format and populates the model element.
		/// </summary>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader) {
			if (serializationContext == null) {
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null) {
				throw new global::System.ArgumentNullException("element");
			}
			if (reader == null) {
				throw new global::System.ArgumentNullException("reader");
			}

			// Attributes are read while the reader still sits on the start tag, before any move to
			// the children.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// A self-closing tag has no children, so the child handling is skipped and only the
			// final Skip runs.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement) {
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
				// Look for extensions
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
				// No child elements are expected here. Each one still present after the extensions
				// are read is reported and skipped, and the loop ends at the end tag, at a
				// non-element node or on failure.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element) {
					global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			// Moves the reader past this element, whether or not the children were processed.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read all attributes and set corresponding properties on the model element.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader) {
			// The base class handles the attributes common to every domain class before the name
			// attribute is read.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace elementCast = element as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace;
			if (!serializationContext.Result.Failed) {
				// A null result skips the assignment, so Name keeps whatever value the new element
				// already holds.
				string propertyValue = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, @"name");
				if (propertyValue != null) {
					string value;
					// If the text can't be converted, a warning is recorded and reading goes on
					// with Name unchanged.
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, propertyValue, out value)) {
						elementCast.Name = value;
					} else {
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"name", typeof(global::System.String), propertyValue);
					}
				}
			}
		}

		/// <summary>
		/// If the element being deserialized is this type, create an instance of the type.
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
			// Returns null when the context has already failed or the reader isn't on a
			// viewModelNamespace start element. The comparison is case-sensitive.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element
				&& string.Compare(reader.LocalName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0) {
				return this.CreateInstance(serializationContext, reader, partition);
			}
			return null;
		}

		/// <summary>
		/// Creates an instance of ViewModelNamespace with the Id serialized at the current point in the serialization stream.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition) {
			string idAttribute = reader.GetAttribute("Id");
			try {
				global::System.Guid elementId;
				// An absent or empty Id still produces an element, under a fresh GUID, with a
				// MissingId message recorded.
				if (string.IsNullOrEmpty(idAttribute)) {
					elementId = global::System.Guid.NewGuid();
					global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, elementId);
				} else {
					// Text that isn't a GUID, such as Id="abc", throws here and falls through to
					// the InvalidPropertyValue report, so no element is created.
					elementId = new global::System.Guid(idAttribute);
				}
				// The parsed GUID is assigned as the element's Id when it is constructed, so
				// monikers written with that Id can refer to it.
				return new ViewModelNamespace(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, elementId));
			}
			catch (global::System.FormatException) { }
			catch (global::System.OverflowException) { }
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, @"Id", typeof(global::System.Guid), idAttribute);
			return null;
		}

		/// <summary>
		/// If the element referenced by this moniker is this type, create the moniker.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition) {
			if (serializationContext == null) {
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (reader == null) {
				throw new global::System.ArgumentNullException("reader");
			}
			// Like TryCreateInstance, but the current element must be a viewModelNamespaceMoniker
			// tag.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element
				&& string.Compare(reader.LocalName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0) {
				return this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
			}
			return null;
		}

		/// <summary>
		/// Create the moniker serialized at the current point in the serialization stream.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition) {
			// The attribute is read with sourceRolePlayer, the element that holds the reference,
			// as the element argument.
			string propertyValue = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty Id yields no moniker, only a MissingMoniker message.
			if (string.IsNullOrEmpty(propertyValue)) {
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			try {
				// Any accepted GUID spelling, such as braced or unhyphenated, is rewritten in
				// hyphenated "D" form so the key text matches what CalculateQualifiedName
				// produces.
				propertyValue = new global::System.Guid(propertyValue).ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
				// The key joins the normalized Id, the relationship's domain class id and
				// ViewModelNamespace's domain class id, in the partition's store.
				global::Microsoft.VisualStudio.Modeling.Moniker moniker = new global::Microsoft.VisualStudio.Modeling.Moniker(new global::Microsoft.VisualStudio.Modeling.MonikerKey(propertyValue, relDomainClassId, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace.DomainClassId, partition.Store), partition.Store);
				// Records where the moniker appeared in the file. Line and Column are set only
				// when the reader exposes IXmlLineInfo.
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
			// When parsing fails, propertyValue still holds the original text, because the
			// assignment above never completed, so the message shows what the file contained.
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(global::System.Guid), propertyValue);
			return null;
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
			// Produces a single empty reference element of the form <viewModelNamespaceMoniker
			// Id="..."/>.
			writer.WriteStartElement(this.MonikerTagName);
			// The value is the element's Id in "D" form, the same form CreateMonikerInstance
			// normalizes to when reading.
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, @"Id", this.CalculateQualifiedName(serializationContext.Directory, element));
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write element, all attributes and subelements to XML.
		/// </summary>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings) {
			if (serializationContext == null) {
				throw new global::System.ArgumentNullException("serializationContext");
			}
			if (element == null) {
				throw new global::System.ArgumentNullException("element");
			}
			if (writer == null) {
				throw new global::System.ArgumentNullException("writer");
			}
			// Only the start tag, Id and attributes are written, with no child elements, which
			// matches Read treating every child as unexpected.
			writer.WriteStartElement(this.XmlTagName);
			// The Id is written straight to the writer, not through the serialization helper used
			// for the other attributes.
			writer.WriteAttributeString(@"Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes simple properties as XML attributes.
		/// </summary>
		protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer) {
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			string propertyValue = (element as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelNamespace).Name;
			// Nothing is written when the context has failed or Name is null, and reading that
			// file then leaves Name unchanged.
			if (!serializationContext.Result.Failed && propertyValue != null) {
				// The value "NameSpace" is treated as the default and omitted unless the context
				// asks for default values. For example, Name "System.Linq" is written as
				// name="System.Linq", while Name "NameSpace" writes no name attribute.
				if (serializationContext.WriteOptionalPropertiesWithDefaultValue || !string.Equals(propertyValue, "NameSpace", global::System.StringComparison.Ordinal)) {
					global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, @"name", propertyValue);
				}
			}
		}

		/// <summary>
		/// Calculates a qualified name for the element: its Id.
		/// </summary>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element) {
			if (element == null) {
				throw new global::System.ArgumentNullException("element");
			}
			// The qualified name is just the GUID in hyphenated "D" form, with no path or name
			// parts.
			return element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
		}
	}
}
#pragma warning restore 1591
