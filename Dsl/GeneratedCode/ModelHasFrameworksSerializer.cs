using System;
using Microsoft.VisualStudio.Modeling;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ModelHasFrameworksSerializer class

	/// <summary>
	/// Serializer for the ModelHasFrameworks relationship.
	/// </summary>
	public class ModelHasFrameworksSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Maps XML tag names of non-abstract descendant relationship classes to their domain class
		/// info, so TryCreateInstance can dispatch to the right serializer.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names of descendant classes to their domain class info, for
		/// TryCreateMonikerInstance.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

	#region Constructor, domain relationship set reset

		/// <summary>
		/// ModelHasFrameworksSerializer constructor.
		/// </summary>
		public ModelHasFrameworksSerializer() : base()
		{
		}

		/// <summary>
		/// Called by Load to reset collections, for example.
		/// Allows the same serializer to be used repeatedly.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Clearing both lookup tables forces them to be rebuilt on the next load, against that
			// load's directory.
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		#endregion

		#region Overrides
		/// <summary>
		/// Returns the XML element that is being parsed or written by the ElementSerializer derived class.
		/// The XML element is the source of data for instance/instance data flows.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "modelHasFrameworks"; }
		}
		/// <summary>
		/// XML element name of the Moniker corresponding to the element that is being parsed or written by the ElementSerializer derived class.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "modelHasFrameworksMoniker"; }
		}
		/// <summary>
		/// XML element name of the attribute to/from which the element's moniker is written/read.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "Id"; }
		}

		/// <summary>
		/// Deserializes an XML representation of a ModelElement.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which the deserialization operation is being done.</param>
		/// <param name="element">Role player for which data is being persisted.</param>
		/// <param name="reader">XmlReader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlReader reader)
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

			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// The target role player must be the first child element after any extensions.
					// Write emits it in the same position, ahead of WriteElements, so the two
					// orders must change together.
					ReadTargetRolePlayer(serializationContext, element, reader);

					// ReadElements consumes the child elements it recognizes and returns at the
					// first one it does not. If the reader is still on an element at that point,
					// that element is reported as unexpected and skipped, and the loop tries
					// again.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						
						if( !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element has no child to supply the Frameworks role player, so the
					// link is reported as dangling rather than read.
					ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ModelHasFrameworks");
				}
			}

			// This final Skip always runs, even after a failure or an empty element, so the reader
			// ends up past this relationship element and the caller's loop resumes at the next
			// sibling.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Override to handle reading in all embedded roleplayers
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Element for incoming roleplayer</param>
		/// <param name="reader">xml Reader</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlReader reader)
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

			ModelElement targetRolePlayer = null;
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer frameworksXmlSerializer = serializationContext.Directory.GetSerializer(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Framework.DomainClassId);

			// Elements that cannot be created as a Framework are reported and skipped one by one.
			// The first one that can be created ends the loop, so at most one target is read.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				targetRolePlayer = frameworksXmlSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// The element is expected to be the link created by CreateInstance, whose
					// Frameworks role still holds a placeholder at this point.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as global::Microsoft.VisualStudio.Modeling.ElementLink, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.FrameworksDomainRoleId, targetRolePlayer);

					// The serializer is looked up by the created instance's own domain class
					// rather than reusing frameworksXmlSerializer. This lets a type derived from
					// Framework read its own attributes and children.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer frameworksSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					frameworksSerializer.Read(serializationContext, targetRolePlayer, reader);
					break;
				}

				ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}
			// This is still null when no child element yielded a Framework, either because the
			// loop hit a non-element or end of input, or because reading failed first.
			if( targetRolePlayer == null )
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ModelHasFrameworks");
			}
		}

		/// <summary>
		/// Deserializes properties on a ModelElement from XML attributes.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which the deserialization operation is being done.</param>
		/// <param name="element">Role player for which data is being persisted.</param>
		/// <param name="reader">XML reader from which the element is read.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		/// <summary>
		/// Deserializes child XML elements corresponding to ModelElements by reading XML, creating the appropriate element,
		/// and setting up containment or attribution as appropriate.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which the deserialization operation is being done.</param>
		/// <param name="element">Role player for which element data is being persisted.</param>
		/// <param name="reader">XML reader from which the element is read.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Creates the element from XML.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which the deserialization operation is being done.</param>
		/// <param name="reader">XML reader from which the element is read.</param>
		/// <param name="partition">The partition for the current deserialization operation.</param>
		/// <returns>The created element.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, Partition partition)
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
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Creates the derived element from XML.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which the deserialization operation is being done.</param>
		/// <param name="reader">XML reader from which the element is read.</param>
		/// <param name="partition">The partition for the current deserialization operation.</param>
		/// <returns>The created element.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, Partition partition)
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
			// The created instance is cast to ElementLink. Anything that is not a link comes back
			// as null.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement newElement = null;
			// This returns null without moving the reader when it is not positioned on an element,
			// when reading has already failed, or when the tag is unknown. Callers such as
			// ReadTargetRolePlayer skip the element themselves.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;

				// When derivedTypesOnly is true, an exact match on this class's own tag is
				// ignored, so only tags registered by descendant classes can produce an instance.
				// Tag names compare case-sensitively under the current culture.
				if (!derivedTypesOnly
					&&  String.Compare(xmlTagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on first use and reused until Reset clears it.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(xmlTagName, out derivedClassInfo) && derivedClassInfo != null)
					{
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworksSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworksSerializer;
						newElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return newElement;
		}

		/// <summary>
		/// Creates the element from XML, used when the element cannot be a derived type.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which the deserialization operation is being done.</param>
		/// <param name="reader">XML reader from which the element is read.</param>
		/// <param name="partition">The partition for the current deserialization operation.</param>
		/// <returns>The created element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, Partition partition)
		{
			string idAttribute = reader.GetAttribute("Id");
			try
			{
				global::System.Guid elementId;
				// A missing Id is not fatal. A fresh Guid is used, MissingId is reported, and the
				// link is still created, so it gets a new identity on every load.
				if (string.IsNullOrEmpty(idAttribute))
				{
					elementId = global::System.Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, elementId);
				}
				else
				{
					// A malformed Id throws FormatException here, which is reported below, and the
					// method then returns null instead of creating the link.
					elementId = new global::System.Guid(idAttribute);
				}

				// Both roles start as placeholders. The Frameworks role is filled in later by
				// ReadTargetRolePlayer once the child element is read.
				return new global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks(partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.ModelDomainRoleId),
						global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.FrameworksDomainRoleId)}, new[] { new global::Microsoft.VisualStudio.Modeling.PropertyAssignment( global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, elementId) });
			}
			catch (global::System.ArgumentNullException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), idAttribute);
			}
			catch (global::System.FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), idAttribute);
			}
			catch (global::System.OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), idAttribute);
			}

			return null;
		}

		/// <summary>
		/// Constructs list of derived classes for this class.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which the deserialization operation is being done.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory from serialization operation.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);

			global::Microsoft.VisualStudio.Modeling.DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.DomainClassId);

			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassesInfo = thisClass.AllDescendants;
			if (derivedClassesInfo != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					global::System.Type derivedClassType = derivedClassInfo.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be
					// created. Descendants with no serializer or an empty tag name are also left
					// out.
					if (!derivedClassType.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (derivedSerializer != null)
						{
							string tagName = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								// Dictionary.Add throws if two descendants declare the same XML
								// tag name.
								derivedClasses.Add(tagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Deserializes a Moniker and creates the element corresponding to the Moniker.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which the deserialization operation is being done.</param>
		/// <param name="reader">Xml Reader from which the element (moniker) is read.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer for serializing a relationship.</param>
		/// <param name="relDomainClassId">DomainClass Id for relationship linking the monikers.</param>
		/// <param name="partition">Partition for the active Load.</param>
		/// <returns>The created moniker; null if a Moniker could not be created.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, Partition partition)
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
			Moniker newMoniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;
				// The exact moniker tag of this class is handled here. Any other tag is looked up
				// among descendants' moniker tags, and an unknown tag yields null.
				if (String.Compare(xmlTagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(xmlTagName, out derivedClassInfo) && derivedClassInfo != null)
					{
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworksSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworksSerializer;
						newMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return newMoniker;
		}

		/// <summary>
		/// Deserializes a Moniker and creates the element corresponding to the Moniker.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which the deserialization operation is being done.</param>
		/// <param name="reader">Xml Reader from which the element (moniker) is read.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer for serializing a relationship.</param>
		/// <param name="relDomainClassId">DomainClass Id for relationship linking the monikers.</param>
		/// <param name="partition">Partition for the active Load.</param>
		/// <returns>The created moniker; null if a Moniker could not be created.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, global::System.Xml.XmlReader reader, ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, Partition partition)
		{

			string monikerAttribute = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);

			// An absent or empty attribute is reported as a missing moniker, and null is returned
			// without any attempt to parse it.
			if (string.IsNullOrEmpty(monikerAttribute))
			{
			    ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			try
			{
				// Parsing and reformatting in "D" form normalizes the key: a Guid written with
				// braces or without hyphens becomes the 36-character hyphenated form that
				// CalculateQualifiedName produces, so both spellings resolve to the same link.
				global::System.Guid monikerId = new global::System.Guid(monikerAttribute);
				monikerAttribute = monikerId.ToString("D",global::System.Globalization.CultureInfo.CurrentCulture);

			    global::Microsoft.VisualStudio.Modeling.Moniker newMoniker = new global::Microsoft.VisualStudio.Modeling.Moniker(new global::Microsoft.VisualStudio.Modeling.MonikerKey(monikerAttribute, relDomainClassId, global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.DomainClassId, partition.Store), partition.Store);
				// Location, line and column are stored on the moniker so that a later failure to
				// resolve it can be reported at the place it was read.
				newMoniker.Location = serializationContext.Location;
				global::System.Xml.IXmlLineInfo xmlLineInfo = reader as global::System.Xml.IXmlLineInfo;
				if (xmlLineInfo != null)
				{
					newMoniker.Line = xmlLineInfo.LineNumber;
					newMoniker.Column = xmlLineInfo.LinePosition;
				}
				return newMoniker;
			}
			catch (global::System.FormatException)
		    {
			    ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(global::System.Guid), monikerAttribute);
			    return null;
		    }
			catch (global::System.OverflowException)
		    {
			    ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(global::System.Guid), monikerAttribute);
			    return null;
		    }
		}

		/// <summary>
		/// Constructs list of derived classes' monikers for this class.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which the deserialization operation is being done.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory from serialization operation.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);

			global::Microsoft.VisualStudio.Modeling.DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks.DomainClassId);

			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassesInfo = thisClass.AllDescendants;
			if (derivedClassesInfo != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					// Unlike the element table, this one does not filter out abstract descendants.
					// Any descendant with a serializer and a non-empty moniker tag is registered.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedSerializer != null)
					{
						string monikerTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// Duplicate moniker tag names among descendants make Add throw.
							derivedClassMonikers.Add(monikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Serializes the moniker corresponding to the specified element.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which the serialization operation is being done.</param>
		/// <param name="element">Element for which moniker is being serialized.</param>
		/// <param name="writer">Xml Writer to which the element (moniker) is written.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer for serializing a relationship.</param>
		/// <param name="relSerializer">DomainClassXmlRelationshipSerializer for the target element.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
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

			// The moniker value is the link Id in "D" form. This matches the normalized key built
			// in CreateMonikerInstance, so a written moniker resolves on reload.
			string monikerAttribute = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, monikerAttribute);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serializes an XML representation of the specified element.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> in which the serialization operation is being done.</param>
		/// <param name="element">Element for which moniker is being serialized.</param>
		/// <param name="writer">Xml Writer to which the element (moniker) is written.</param>
		/// <param name="rootElementSettings">Settings to use when writing as a root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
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
			// Namespace declarations are written only when writing as a root element with a target
			// namespace.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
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

			// The Id is always written because SerializesId is true, and CreateInstance reads it
			// back as the link's identity.
			writer.WriteAttributeString("Id", element.Id.ToString("D",global::System.Globalization.CultureInfo.CurrentCulture));

			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only when rootElementSettings is supplied, that is, when this
			// link is written as a root element.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// The element is expected to be a ModelHasFrameworks. Its Frameworks target is nested
			// inside this element, which is the full form declared by UsesFullForm.
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks relationship = element as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks;
			global::Microsoft.VisualStudio.Modeling.ModelElement targetElement = relationship.Frameworks;

			// As on reading, the serializer is chosen by the target's actual domain class, so a
			// derived Framework is written with its own tag and properties.
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			targetSerializer.Write(serializationContext, targetElement, writer);

			// Child elements are skipped once any earlier step has failed, but the end tag below
			// is still written so the XML stays well-formed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}
		/// <summary>
		/// Serializes properties on a specified ModelElement as XML attributes.
		/// </summary>
		/// <param name="serializationContext">The context in which the serialization operation is being performed.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">XML writer to which the element is wrtten.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		/// <summary>
		/// Serializes child ModelElements in XML.
		/// </summary>
		/// <param name="serializationContext">The context in which the serialization operation is being performed.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">XML writer to which the element is wrtten.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, global::System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Returns the link's Id as its qualified name.
		/// </summary>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			// The qualified name is just the link's Id in "D" form, independent of the directory.
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks relationship = element as global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ModelHasFrameworks;
			return relationship.Id.ToString("D",global::System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns the moniker qualifier (always empty).
		/// </summary>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			// The Id alone identifies the link, so no qualifier is added.
			return global::System.String.Empty;
		}

		/// <summary>
		/// Whether the serializer supports verbatim serialization of a relationship's ID.
		/// </summary>
		public override bool SerializesId
		{
			// The link's Id is written and read verbatim as the "Id" attribute.
			get { return true; }
		}
		/// <summary>
		/// Whether the serializer serializes embedding/embedded elements in expanded form (as opposed to inlined form).
		/// </summary>
		public override bool UsesFullForm
		{
			// The relationship is written as its own element that contains the target element,
			// rather than inlining the target.
			get { return true; }
		}
	#endregion

	}
	#endregion
}
