// Stand-in for the Modeling SDK's diagrams (Microsoft.VisualStudio.Modeling.Diagrams): the XML
// serializer bases of shapes, connectors and diagrams, written from the calls of Dsl's shape,
// connector and diagram serializers, which write the element's tag and Id and leave the rest to
// WriteElements and ReadElements here. Shapes keep no properties in the file (there is no layout),
// and compartments are not written: a compartment shape makes them again from its descriptions.
//
//   <viewModelDiagramDiagram Id="...">            the diagram (its serializer writes tag and Id)
//     <modelMoniker Id="..." />                    its subject: a moniker of the subject's serializer
//     <nestedChildShapes>                          the shapes nested in it, each by its own serializer
//       <viewModelShape Id="...">
//         <viewModelMoniker name="/.../VM1" />     each shape's subject
//       </viewModelShape>
//       <viewModelConnector Id="...">
//         <aggregateMoniker Id="..." />            a connector's subject
//         <nodes>                                  the shapes it joins, from then to, as shape monikers
//           <viewModelShapeMoniker Id="..." />
//           <viewModelShapeMoniker Id="..." />
//         </nodes>
//       </viewModelConnector>
//     </nestedChildShapes>
//   </viewModelDiagramDiagram>
//
// A subject read from the file joins its shape through a PresentationViewsSubject link whose subject
// role waits for the moniker: the moniker resolver of the load gives it the element. The shapes a
// connector joins are found by their ids once the diagram's shapes are read.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>Serializer base of node shapes: the subject, then the nested child shapes.</summary>
	public class NodeShapeSerializer : DomainClassXmlSerializer
	{
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ShapeElement shape = (ShapeElement)element;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				if (!ShapeSerialization.TryReadSubject(serializationContext, shape, reader)
					&& !ShapeSerialization.TryReadNestedChildShapes(serializationContext, shape, reader))
				{
					return;
				}
			}
		}

		/// <summary>
		/// This stub writes only child elements, unlike the SDK's shape serializers, which also
		/// write layout attributes such as absoluteBounds.
		/// </summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ShapeElement shape = (ShapeElement)element;
			ShapeSerialization.WriteSubject(serializationContext, shape, writer);
			ShapeSerialization.WriteNestedChildShapes(serializationContext, shape, writer);
		}
	}

	/// <summary>Serializer base of compartment shapes: as a node shape; compartments are not written.</summary>
	public class CompartmentShapeSerializer : NodeShapeSerializer
	{
	}

	/// <summary>Serializer base of diagrams: as a node shape; once its shapes are read, its connectors find the shapes they join.</summary>
	public class DiagramSerializer : NodeShapeSerializer
	{
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			ShapeSerialization.ResolveConnectorEnds(serializationContext, (ShapeElement)element, reader);
		}
	}

	/// <summary>Serializer base of connectors between two shapes: the subject, then the shapes joined.</summary>
	public class BinaryLinkShapeSerializer : DomainClassXmlSerializer
	{
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			BinaryLinkShape connector = (BinaryLinkShape)element;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				if (!ShapeSerialization.TryReadSubject(serializationContext, connector, reader)
					&& !ShapeSerialization.TryReadNodes(serializationContext, connector, reader))
				{
					return;
				}
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			BinaryLinkShape connector = (BinaryLinkShape)element;
			ShapeSerialization.WriteSubject(serializationContext, connector, writer);
			ShapeSerialization.WriteNodes(serializationContext, connector, writer);
		}
	}

	/// <summary>
	/// Serializer of the PresentationViewsSubject relationship: the subject serializers ask it (as the
	/// relationship serializer) to write and to read back their references from a shape.
	/// </summary>
	internal sealed class PresentationViewsSubjectSerializer : DomainRelationshipXmlSerializer
	{
	}

	/// <summary>The serializers of the diagrams' own relationships, added to a directory that lacks them.</summary>
	internal sealed class DiagramsSerializationBehavior : DomainXmlSerializationBehavior
	{
		internal static readonly DiagramsSerializationBehavior Instance = new DiagramsSerializationBehavior();

		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				return new List<DomainXmlSerializerDirectoryEntry>
				{
					new DomainXmlSerializerDirectoryEntry(PresentationViewsSubject.DomainClassId, typeof(PresentationViewsSubjectSerializer))
				}.AsReadOnly();
			}
		}

		public override ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces
		{
			get { return new List<DomainXmlSerializerNamespaceEntry>().AsReadOnly(); }
		}
	}

	/// <summary>What the shape serializers share.</summary>
	internal static class ShapeSerialization
	{
		private const string NestedChildShapesTag = "nestedChildShapes";
		private const string NodesTag = "nodes";

		private static DomainRelationshipXmlSerializer PresentationSerializer(SerializationContext serializationContext)
		{
			DomainXmlSerializerDirectory directory = serializationContext.Directory;
			if (directory.GetSerializer(PresentationViewsSubject.DomainClassId) == null)
			{
				directory.AddBehavior(DiagramsSerializationBehavior.Instance);
			}
			return (DomainRelationshipXmlSerializer)directory.GetSerializer(PresentationViewsSubject.DomainClassId);
		}

		/// <summary>The domain classes (and their serializers) whose serializer's tag (or moniker tag) is the reader's element name.</summary>
		private static IEnumerable<KeyValuePair<DomainClassInfo, DomainClassXmlSerializer>> SerializersFor(SerializationContext serializationContext,
			Store store, XmlReader reader, bool moniker, Func<DomainClassInfo, bool> accept)
		{
			foreach (DomainClassInfo domainClass in store.DomainDataDirectory.DomainClasses.Where(accept))
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id);
				string tag = serializer == null ? null : moniker ? serializer.MonikerTagName : serializer.XmlTagName;
				if (!string.IsNullOrEmpty(tag) && tag == reader.LocalName)
				{
					yield return new KeyValuePair<DomainClassInfo, DomainClassXmlSerializer>(domainClass, serializer);
				}
			}
		}

		private static void Warn(SerializationContext serializationContext, XmlReader reader, string message)
		{
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, message, reader as IXmlLineInfo);
		}

		#region Subject
		/// <summary>Writes the moniker of the shape's subject, if it has one.</summary>
		internal static void WriteSubject(SerializationContext serializationContext, PresentationElement presentation, XmlWriter writer)
		{
			ModelElement subject = presentation.ModelElement;
			if (subject == null)
			{
				return;
			}
			serializationContext.Directory.GetSerializer(subject.GetDomainClass().Id).WriteMoniker(serializationContext, subject, writer, presentation, PresentationSerializer(serializationContext));
		}

		/// <summary>
		/// Reads the moniker of the shape's subject, if the reader is on one (of a class that isn't a
		/// presentation element) and the shape has no subject yet: a link waits for its resolution.
		/// </summary>
		internal static bool TryReadSubject(SerializationContext serializationContext, PresentationElement presentation, XmlReader reader)
		{
			if (DomainRoleInfo.GetElementLinks(presentation, PresentationViewsSubject.PresentationDomainRoleId).Count > 0)
			{
				return false;
			}
			DomainRelationshipXmlSerializer relationshipSerializer = PresentationSerializer(serializationContext);
			foreach (KeyValuePair<DomainClassInfo, DomainClassXmlSerializer> entry in SerializersFor(serializationContext, presentation.Store, reader, true,
				c => !c.IsDerivedFrom(PresentationElement.DomainClassId)))
			{
				Moniker moniker = entry.Value.TryCreateMonikerInstance(serializationContext, reader, presentation, PresentationViewsSubject.DomainClassId, presentation.Partition);
				if (moniker != null)
				{
					new PresentationViewsSubject(presentation.Partition, new[]
					{
						new RoleAssignment(PresentationViewsSubject.PresentationDomainRoleId, presentation),
						new RoleAssignment(PresentationViewsSubject.SubjectDomainRoleId, moniker)
					}, null);
				}
				SerializationUtilities.Skip(reader);
				return true;
			}
			return false;
		}
		#endregion

		#region Nested child shapes
		/// <summary>Writes the nested child shapes (not compartments), if any, each by its serializer.</summary>
		internal static void WriteNestedChildShapes(SerializationContext serializationContext, ShapeElement shape, XmlWriter writer)
		{
			List<ShapeElement> children = shape.NestedChildShapes.Where(c => !(c is Compartment)).ToList();
			if (children.Count == 0)
			{
				return;
			}
			writer.WriteStartElement(NestedChildShapesTag);
			foreach (ShapeElement child in children)
			{
				if (serializationContext.Result.Failed)
				{
					break;
				}
				serializationContext.Directory.GetSerializer(child.GetDomainClass().Id).Write(serializationContext, child, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>Reads the nested child shapes, if the reader is on their element; each is made by the serializer of its tag.</summary>
		internal static bool TryReadNestedChildShapes(SerializationContext serializationContext, ShapeElement shape, XmlReader reader)
		{
			if (reader.LocalName != NestedChildShapesTag)
			{
				return false;
			}
			if (reader.IsEmptyElement)
			{
				SerializationUtilities.Skip(reader);
				return true;
			}
			SerializationUtilities.SkipToFirstChild(reader);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				ShapeElement child = null;
				foreach (KeyValuePair<DomainClassInfo, DomainClassXmlSerializer> entry in SerializersFor(serializationContext, shape.Store, reader, false,
					c => c.IsDerivedFrom(PresentationElement.DomainClassId)))
				{
					child = entry.Value.TryCreateInstance(serializationContext, reader, shape.Partition) as ShapeElement;
					if (child != null)
					{
						break;
					}
				}
				if (child == null)
				{
					if (!serializationContext.Result.Failed)
					{
						Warn(serializationContext, reader, string.Format(CultureInfo.CurrentCulture, "Unexpected element <{0}> among the shapes of {1} {2}; it is skipped.",
							reader.LocalName, shape.GetDomainClass().Name, shape.Id));
						SerializationUtilities.Skip(reader);
					}
					continue;
				}
				shape.NestedChildShapes.Add(child);
				serializationContext.Directory.GetSerializer(child.GetDomainClass().Id).Read(serializationContext, child, reader);
			}
			if (!serializationContext.Result.Failed && reader.NodeType == XmlNodeType.EndElement)
			{
				SerializationUtilities.Skip(reader);
			}
			return true;
		}
		#endregion

		#region Connector ends
		/// <summary>Writes the shapes the connector joins, from then to, as monikers of the shapes' serializers.</summary>
		internal static void WriteNodes(SerializationContext serializationContext, BinaryLinkShape connector, XmlWriter writer)
		{
			NodeShape from = connector.FromShape;
			NodeShape to = connector.ToShape;
			if (from == null || to == null)
			{
				return;
			}
			writer.WriteStartElement(NodesTag);
			foreach (NodeShape end in new[] { from, to })
			{
				serializationContext.Directory.GetSerializer(end.GetDomainClass().Id).WriteMoniker(serializationContext, end, writer, connector, PresentationSerializer(serializationContext));
			}
			writer.WriteEndElement();
		}

		/// <summary>Reads the ids of the shapes the connector joins, if the reader is on their element.</summary>
		internal static bool TryReadNodes(SerializationContext serializationContext, BinaryLinkShape connector, XmlReader reader)
		{
			if (reader.LocalName != NodesTag)
			{
				return false;
			}
			if (reader.IsEmptyElement)
			{
				SerializationUtilities.Skip(reader);
				return true;
			}
			SerializationUtilities.SkipToFirstChild(reader);
			List<Guid> ids = new List<Guid>();
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				Moniker moniker = null;
				foreach (KeyValuePair<DomainClassInfo, DomainClassXmlSerializer> entry in SerializersFor(serializationContext, connector.Store, reader, true,
					c => c.IsDerivedFrom(NodeShape.DomainClassId)))
				{
					moniker = entry.Value.TryCreateMonikerInstance(serializationContext, reader, connector, Guid.Empty, connector.Partition);
					if (moniker != null)
					{
						break;
					}
				}
				Guid id;
				if (moniker != null && Guid.TryParse(moniker.MonikerName, out id))
				{
					ids.Add(id);
				}
				else if (!serializationContext.Result.Failed)
				{
					Warn(serializationContext, reader, string.Format(CultureInfo.CurrentCulture, "Element <{0}> doesn't name a shape that {1} {2} can join; it is skipped.",
						reader.LocalName, connector.GetDomainClass().Name, connector.Id));
				}
				SerializationUtilities.Skip(reader);
			}
			if (!serializationContext.Result.Failed && reader.NodeType == XmlNodeType.EndElement)
			{
				SerializationUtilities.Skip(reader);
			}
			if (ids.Count == 2)
			{
				connector.PendingFromShapeId = ids[0];
				connector.PendingToShapeId = ids[1];
			}
			else if (!serializationContext.Result.Failed)
			{
				Warn(serializationContext, reader, string.Format(CultureInfo.CurrentCulture, "{0} {1} names {2} shapes to join instead of 2; its ends are left to the diagram's fix-up.",
					connector.GetDomainClass().Name, connector.Id, ids.Count));
			}
			return true;
		}

		/// <summary>Gives the connectors nested in the shape the shapes their file named.</summary>
		internal static void ResolveConnectorEnds(SerializationContext serializationContext, ShapeElement shape, XmlReader reader)
		{
			foreach (BinaryLinkShape connector in shape.NestedChildShapes.OfType<BinaryLinkShape>())
			{
				if (connector.PendingFromShapeId == Guid.Empty)
				{
					continue;
				}
				NodeShape from = connector.Store.ElementDirectory.FindElement(connector.PendingFromShapeId) as NodeShape;
				NodeShape to = connector.Store.ElementDirectory.FindElement(connector.PendingToShapeId) as NodeShape;
				if (from == null || to == null)
				{
					Warn(serializationContext, reader, string.Format(CultureInfo.CurrentCulture, "{0} {1} joins shape {2}, which the diagram doesn't have; its ends are left to the diagram's fix-up.",
						connector.GetDomainClass().Name, connector.Id, from == null ? connector.PendingFromShapeId : connector.PendingToShapeId));
				}
				else
				{
					connector.FromShape = from;
					connector.ToShape = to;
				}
				connector.PendingFromShapeId = Guid.Empty;
				connector.PendingToShapeId = Guid.Empty;
			}
		}
		#endregion
	}
}
