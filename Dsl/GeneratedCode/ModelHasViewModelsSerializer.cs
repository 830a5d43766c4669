using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Globalization;
using System.Resources;
using System.Security.Permissions;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	/// <summary>
	/// ModelHasViewModelsSerializer handler.
	/// </summary>
	public class ModelHasViewModelsSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructor and domain-specific Initialize method
		/// <summary>
		/// Constructor.
		/// </summary>
		public ModelHasViewModelsSerializer()
		{
		}

		#endregion
		#region Helper methods

		/// <summary>
		/// Resets this instance to the initial state.
		/// </summary>
		public override  void Reset()
		{
			base.Reset();
			// Clearing both tables makes them rebuild from the current directory on the next
			// lookup.
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		/// <summary>
		/// This maps XML tag names to non-abstract descendant classes. Null means it has not been
		/// built yet.
		/// </summary>
		private Dictionary<string,DomainClassInfo> derivedClasses = null;
		/// <summary>
		/// This maps moniker tag names to descendant classes, including abstract ones. Null means
		/// it has not been built yet.
		/// </summary>
		private Dictionary<string,DomainClassInfo> derivedClassMonikers = null;
		#endregion
		#region ElementSerializer Implementation

		/// <summary>
		/// Gets the <see cref="T:System.String"/> representing 
		///  the root Xml tag used for this element.
		/// </summary>
		/// <value>A <see cref="T:System.String"/> value.</value>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// TryCreateInstance compares this tag exactly and culture-sensitively, so it must
				// match the element name used in stored files.
				return "modelHasViewModels";
			}
		}

		/// <summary>
		/// Gets the <see cref="T:System.String"/> representing the element moniker XML tag name.
		/// </summary>
		/// <value>A <see cref="T:System.String"/> value.</value>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// TryCreateMonikerInstance and WriteMoniker both use this tag, so changing it
				// breaks reading monikers in existing files.
				return "modelHasViewModelsMoniker";
			}
		}

		/// <summary>
		/// Gets the <see cref="T:System.String"/> representing the relationship moniker XML attribute name.
		/// </summary>
		/// <value>A <see cref="T:System.String"/> value.</value>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The moniker's Id attribute is both written and read under this name.
				return "Id";
			}
		}

		/// <summary>
		/// Reads the contents of the element using the specified XmlReader,
		/// and sets the property values to be equivalent to those in the XML.
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:Microsoft.VisualStudio.Modeling.SerializationContext"/> used to report errors.</param>
		/// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to read from.</param>
		/// <param name="element">The <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/> to set the state of.</param>
		public override  void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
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
			ReadPropertiesFromAttributes( serializationContext, element, reader );
			// If reading the attributes failed, the child elements are not read at all. The Skip
			// at the end still moves the reader past them.
			if (!serializationContext.Result.Failed)
			{
				// An empty element has no child to act as the target role player, so the link is
				// reported as dangling.
				if (!reader.IsEmptyElement) // Not dangling
				{
					// The order matters here: extensions are read from the first child before the
					// target role player, and only then are the remaining elements read.
					SerializationUtilities.SkipToFirstChild(reader);
					ViewModelDiagramSerializationHelper.Instance.ReadExtensions( serializationContext, element, reader );
					#region Element is Relationship
					// Read the target role player
					ReadTargetRolePlayer( serializationContext, element, reader );
					// Anything still on an element after ReadElements was not consumed. It is
					// reported and skipped, and the loop stops on failure, at EOF or at a
					// non-element node.
					while( !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
					{
						ReadElements( serializationContext, element, reader ); // Read the optional properties and roles
						if( !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
						{
							ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement( serializationContext, reader );
							SerializationUtilities.Skip( reader ); // Skip to after the XML element
						}
					}
					#endregion
				}
				else // We have a "dangling" relationship
				{
					ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship( serializationContext, reader, "ModelHasViewModels" );
				}
			}
			// This runs on every path, including failure and dangling links, so the reader always
			// ends up past this relationship element and the caller's loop can continue.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the reference the target rolePlayer
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:Microsoft.VisualStudio.Modeling.SerializationContext"/> used to report errors.</param>
		/// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to read from.</param>
		/// <param name="element">The <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/> to set the state of.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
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
			#region Read ViewModels
			ModelElement child = null;
			// Create a serializer for the child
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ViewModel.DomainClassId);
			// Elements that cannot create a ViewModel are reported and skipped. Only the first
			// ViewModel found becomes the target role player, and any later elements are left for
			// the loop in Read.
			while( !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
			{
				// Well, is the next element a child?
				child = serializer.TryCreateInstance( serializationContext, reader, element.Partition);
				if (child != null)
				{
					// Associate the new instance with its parent
					DomainRoleInfo.SetRolePlayer((element as Microsoft.VisualStudio.Modeling.ElementLink), ModelHasViewModels.ViewModelsDomainRoleId, child);
					// The serializer is looked up by the child's actual domain class, because
					// TryCreateInstance may have created a derived ViewModel type.
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
					childSerializer.Read(serializationContext, child, reader);
					break; // Done with the ViewModels
				}
				else
				{
					ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement( serializationContext, reader );
					// Skip unknown Xml element
					SerializationUtilities.Skip( reader );
				}
			}
			// Check if the target role player is not set
			if (child == null)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.DanglingRelationship( serializationContext, reader, "ModelHasViewModels" );
			}
			#endregion
		}

		/// <summary>
		/// Reads the contents of the Xml attributes,
		/// and sets the property values to be equivalent to those in the Xml attributes.
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:Microsoft.VisualStudio.Modeling.SerializationContext"/> used to report errors.</param>
		/// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to read from.</param>
		/// <param name="element">The <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/> to set the state of.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes( serializationContext, element, reader );
		}

		/// <summary>
		/// Reads the contents of the child elements of a ModelElement.
		/// Do not use this method to read the properties of a <typeparamref name="SelfDomainClass"/> element. Use SetElementContents() instead.
		/// </summary>
		/// <param name="serializationContext">A <see cref="T:Microsoft.VisualStudio.Modeling.SerializationContext"/> object indicating the serialization context of this read operation.</param>
		/// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to read the data from.</param>
		/// <param name="element">The parent element of the child elements being read.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Tries to create a root element instance based information in the XmlReader,
		/// and if succeeded, fires a MonikerCreated event supplying the moniker.
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:Microsoft.VisualStudio.Modeling.SerializationContext"/> object that holds status and handles messages.</param>
		/// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to read from.</param>
		/// <param name="partition">The <see cref="T:Microsoft.VisualStudio.Modeling.Partition"/> to create the new instance in.</param>
		/// <returns>The created <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/>, or null if none can be created.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition )
		{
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
			// Passing false means this class's own tag and the tags of its descendants are both
			// accepted.
			return InternalTryCreateInstance( serializationContext, reader, partition, false );
		}

		/// <summary>
		/// Tries to create a derived root element instance based information in the XmlReader,
		/// and if succeeded, fires a MonikerCreated event supplying the moniker.
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:Microsoft.VisualStudio.Modeling.SerializationContext"/> object that holds status and handles messages.</param>
		/// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to read from.</param>
		/// <param name="partition">The <see cref="T:Microsoft.VisualStudio.Modeling.Partition"/> to create the new instance in.</param>
		/// <returns>The created <see cref="T:Microsoft.VisualStudio.Modeling.ElementLink"/>, or null if none can be created.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition )
		{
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
			return InternalTryCreateInstance( serializationContext, reader, partition,true ) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly )
		{
			ModelElement element = null;
			// Null is returned without moving the reader when the result has failed, at EOF, or
			// when the reader is not on an element.
			if( !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
			{
				string localName = reader.LocalName;
				// An exact tag match creates this class directly. When derivedTypesOnly is true,
				// as with TryCreateDerivedInstance, only tags of descendant classes are accepted.
				if( !derivedTypesOnly && string.Compare( localName, XmlTagName, StringComparison.CurrentCulture ) == 0 )
				{
					element = CreateInstance( serializationContext, reader, partition);
				}
				else
				{
					// The table is built once, on the first tag that is not this class's own, and
					// is cleared again only by Reset.
					if( derivedClasses == null )
					{
						ConstructDerivedClassesLookupTable( serializationContext, partition.DomainDataDirectory );
					}
					DomainClassInfo info = null;
					if( derivedClasses.TryGetValue( localName, out info ) && info != null )
					{
						// Each descendant is created through the serializer registered for its own
						// class Id, so the link gets the derived type.
						ModelHasViewModelsSerializer serializer = serializationContext.Directory.GetSerializer(info.Id) as ModelHasViewModelsSerializer;
						element = serializer.CreateInstance( serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Create a new instance
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:Microsoft.VisualStudio.Modeling.SerializationContext"/> to use to report errors and messages during serialization.</param>
		/// <param name="reader">The XmlReader to read the serialized data from.</param>
		/// <param name="partition">The <see cref="T:Microsoft.VisualStudio.Modeling.Partition"/> to put the new instance into.</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The Id is read under the literal name "Id", so changing MonikerAttributeName does
			// not change this lookup.
			string id = reader.GetAttribute("Id");
			try
			{
				Guid idGuid;
				// A missing or empty Id does not reject the link. A new Guid is generated and a
				// MissingId message is reported.
				if (string.IsNullOrEmpty(id))
				{
					idGuid = Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idGuid);
				}
				else
				{
					idGuid = new Guid(id);
				}
				// Both role players start as placeholders, and this link has no target yet.
				// ReadTargetRolePlayer sets the ViewModels role only after the Id and attributes
				// have been read.
				return new ModelHasViewModels(partition,
					new RoleAssignment[] {
						RoleAssignment.CreatePlaceholderRoleAssignment(ModelHasViewModels.ModelDomainRoleId),
						RoleAssignment.CreatePlaceholderRoleAssignment(ModelHasViewModels.ViewModelsDomainRoleId)
					},
					new PropertyAssignment[] {
						new PropertyAssignment(ElementFactory.IdPropertyAssignment, idGuid)
					});
			}
			catch (ArgumentNullException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue( serializationContext, reader, "Id", typeof( Guid ), id );
			}
			catch (FormatException)
			{
				// On a malformed or out-of-range Id the message is reported and null is returned.
				// No link is created, and the reader has not moved.
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue( serializationContext, reader, "Id", typeof( Guid ), id );
			}
			catch (OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue( serializationContext, reader, "Id", typeof( Guid ), id );
			}
			return null;
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// The culture-sensitive comparer matches the string.Compare used for the class's own
			// tag, so both kinds of lookup treat tag names the same way.
			derivedClasses = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ModelHasViewModels.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = domainClass.AllDescendants;
			if( descendants != null )
			{
				foreach( DomainClassInfo info in descendants )
				{
					Type t = info.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from XML.
					if( !t.IsAbstract )
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
						if( serializer != null )
						{
							string xmlTag = serializer.XmlTagName;
							if( !string.IsNullOrEmpty( xmlTag ) )
							{
								// Dictionary.Add throws ArgumentException if two descendant
								// serializers report the same tag name.
								derivedClasses.Add( xmlTag, info );
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the contents of the element moniker using the specified XmlReader,
		/// and sets the property values to be equivalent to those in the XML.
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:Microsoft.VisualStudio.Modeling.SerializationContext"/> the used to report errors.</param>
		/// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> to read from.</param>
		/// <param name="sourceRolePlayer">The <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/> that the moniker will source.</param>
		/// <param name="relDomainClassId">The <see cref="T:System.Guid"/> of the
		/// <see cref="T:Microsoft.VisualStudio.Modeling.DomainRelationshipInfo"/> will be used to complete a moniker.</param>
		/// <param name="partition">The <see cref="T:Microsoft.VisualStudio.Modeling.Partition"/> that will created elements to be added to.</param>
		/// <returns>The created <see cref="T:Microsoft.VisualStudio.Modeling.Moniker"/>.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition )
		{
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
			Moniker moniker = null;
			if( !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
			{
				string localName = reader.LocalName;
				if( string.Compare( localName, MonikerTagName, StringComparison.CurrentCulture ) == 0 )
				{
					moniker = CreateMonikerInstance( serializationContext, reader, sourceRolePlayer, relDomainClassId, partition );
				}
				else
				{
					if( derivedClassMonikers == null )
					{
						ConstructDerivedClassMonikersLookupTable( serializationContext, partition.DomainDataDirectory );
					}
					DomainClassInfo info = null;
					if( derivedClassMonikers.TryGetValue( localName, out info ) && info != null )
					{
						// The moniker is created by the serializer registered for the descendant's
						// class Id.
						ModelHasViewModelsSerializer serializer = serializationContext.Directory.GetSerializer(info.Id) as ModelHasViewModelsSerializer;
						moniker = serializer.CreateMonikerInstance( serializationContext, reader, sourceRolePlayer, relDomainClassId, partition );
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create a new Moniker
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:Microsoft.VisualStudio.Modeling.SerializationContext"/> to use to report errors and messages during serialization.</param>
		/// <param name="reader">The XmlReader to read the serialized data from.</param>
		/// <param name="sourceRolePlayer">The <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/> that the moniker will source.</param>
		/// <param name="relDomainClassId">The <see cref="T:System.Guid"/> of the
		/// <see cref="T:Microsoft.VisualStudio.Modeling.DomainRelationshipInfo"/> will be used to complete a moniker.</param>
		/// <param name="partition">The <see cref="T:Microsoft.VisualStudio.Modeling.Partition"/> that will created elements to be added to.</param>
		/// <returns>The created moniker.</returns>
		/// <remarks>Note: You only need to override this if you redefine the MonikerAttributeName property
		/// and your moniker requires special semantics.</remarks>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string id = ViewModelDiagramSerializationHelper.Instance.ReadAttribute( serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// Without an Id attribute no moniker can be built, so null is returned after
			// reporting.
			if( string.IsNullOrEmpty(id))
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker( serializationContext, reader, MonikerAttributeName );
				return null;
			}
			try
			{
				Guid guid = new Guid(id);
				// Normalizing to the "D" form makes the moniker key match the Id text that
				// CalculateQualifiedName writes. For example, a braced or unhyphenated 32-digit Id
				// in the file becomes the bare 8-4-4-4-12 hyphenated form with lowercase hex.
				id = guid.ToString("D", CultureInfo.CurrentCulture);
				Moniker moniker = new Moniker(new MonikerKey(id, relDomainClassId, ModelHasViewModels.DomainClassId, partition.Store), partition.Store);
				// Location, line and column are kept on the moniker so that resolution messages
				// can point back to the source file.
				moniker.Location = serializationContext.Location;
				// Line information is available only when the reader implements IXmlLineInfo.
				// Otherwise the moniker keeps its default line and column.
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if( lineInfo != null )
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue( serializationContext, reader, MonikerAttributeName, typeof( Guid ), id );
				return null;
			}
			catch (OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue( serializationContext, reader, MonikerAttributeName, typeof( Guid ), id );
				return null;
			}
		}

		/// <summary>
		/// Unlike the element table, this one does not filter out abstract descendants, because a
		/// moniker only refers to a link and never creates an instance.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ModelHasViewModels.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> descendants = domainClass.AllDescendants;
			if( descendants != null )
			{
				foreach( DomainClassInfo info in descendants )
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
					if( serializer != null )
					{
						string xmlTag = serializer.MonikerTagName;
						if( !string.IsNullOrEmpty( xmlTag ) )
						{
							// Dictionary.Add throws ArgumentException if two descendant
							// serializers report the same moniker tag name.
							derivedClassMonikers.Add(xmlTag, info);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the contents of the element moniker using the specified XmlWriter.
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:Microsoft.VisualStudio.Modeling.SerializationContext"/> to report errors against.</param>
		/// <param name="element">The <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/> that will be used to make a moniker.</param>
		/// <param name="writer">The <see cref="T:System.Xml.XmlWriter"/> to output the generated xml.</param>
		/// <param name="sourceRolePlayer">The <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/> that the moniker will source.</param>
		/// <remarks>
		/// If the default implementation is applicable a redefinition of this method
		/// should call the inherited implementation to do the actual work.
		/// </remarks>
		public override  void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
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
			// store the qualified Id of the domain instance as an attribute
			string id = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString( serializationContext, element, writer, MonikerAttributeName, id );
			writer.WriteEndElement();
		}

		/// <summary>
		/// Method should not be called. Relationships cannot be a root element.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="writer"></param>
		/// <param name="rootElementSettings"></param>
		public override  void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// A relationship is never written as a root element, so this overload always throws.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Writes properties as XML attributes.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="writer"></param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Writes the contents of the child elements of a ModelElement.
		/// </summary>
		/// <param name="serializationContext">The <see cref="T:Microsoft.VisualStudio.Modeling.SerializationContext"/> to use to report errors and messages during serialization.</param>
		/// <param name="element">The  <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/>.</param>
		/// <param name="writer">The XmlWriter to write the child element details into.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Calculates the fully qualified name of the given element, which is its Id.
		/// </summary>
		/// <param name="directory">The <see cref="T:Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory"/> that is used to fetch serializers.</param>
		/// <param name="element">The <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/> to serialize.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			ModelHasViewModels e = element as ModelHasViewModels;
			// The "D" form is the 8-4-4-4-12 hyphenated Guid text, which is what
			// CreateMonikerInstance normalizes incoming Ids to.
			return e.Id.ToString("D",CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Returns the moniker qualifier for the given element.
		/// </summary>
		/// <param name="directory">The <see cref="T:Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory"/> that is used to fetch serializers.</param>
		/// <param name="element">The <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/> to serialize.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			// The qualifier is empty, so monikers for this link resolve by Id alone.
			return string.Empty;
		}

		#endregion
		#region Properties to control serialization support

		/// <summary>
		/// Returns true.
		/// </summary>
		/// <value>A <see cref="T:System.Boolean"/> value.</value>
		public override bool SerializesId
		{
			get
			{
				// The Id is written out, which lets CreateInstance keep the same Id on reload
				// instead of generating a new one.
				return true;
			}
		}

		/// <summary>
		/// Returns false.
		/// </summary>
		/// <value>A <see cref="T:System.Boolean"/> value.</value>
		public override  bool UsesFullForm
		{
			get
			{
				return false;
			}
		}
		#endregion
	}
}
