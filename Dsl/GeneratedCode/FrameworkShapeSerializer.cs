namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region Using directives
	
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	#endregion

	/// <summary>
	/// Serializer FrameworkShapeSerializer for DomainClass FrameworkShape.
	/// </summary>
	[GeneratedCode("DslModeling", "12.0.0.0")]
	public class FrameworkShapeSerializer : NodeShapeSerializer
	{
		#region Private Fields

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Constructor
		
		/// <summary>
		/// FrameworkShapeSerializer Constructor
		/// </summary>
		public FrameworkShapeSerializer()
			: base()
		{
		}

		#endregion

		#region Reset
		
		/// <summary>
		/// Reset the derived class lookup tables on Load and Merge.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		#endregion

		#region XmlTagName
		
		/// <summary>
		/// The value is used to match a XML element to this particular serializer class
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "frameworkShape";
			}
		}

		#endregion
				
		#region MonikerTagName
		
		/// <summary>
		/// The value is used to match a XML element to this particular serializer class to read a moniker
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "frameworkShapeMoniker";
			}
		}

		#endregion
		#region MonikerAttributeName

		/// <summary>
		/// The value is used to match a XML attribute to this particular serializer class to read a moniker
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return "Id";
			}
		}

		#endregion

		#region Read

		/// <summary>
		/// This function read a ModelElement instance from its serialized form
		/// </summary>
		/// <param name="serializationContext">Serialization context information for this serialization operation</param>
		/// <param name="element">The ModelElement instance which need to populated with serialized information</param>
		/// <param name="reader">An XmlReader instance to read the serialized form</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// All the parameters have to have a valid instance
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
			
			// Get the properties even if no attr
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// Will only read children if they exist, not necessarily an error
				// to contain child roles
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
	
					// read the extensions in the <Extensions> xml element
					ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
	
					while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// Unknown xml element inside this element
							ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				// If any error occurs,it should be handled in previous process.
			}
	
			// Move the reader pointer to next xml element to continue reading. This function MUST be called based on the definition of SDK. 
			SerializationUtilities.Skip(reader);
		}
		
		#endregion
				
		#region TryCreateInstance

		/// <summary>
		/// This function tries to create a new ModelElement instance in the specified partition, if the serializaer recognizes the xml element,i.e., 
		/// the name of the Xml element match this serializer class name. For this serializer class, it roughly equals:
		/// 	return CreateInstance(serializationContext, reader, partition);
		/// For a serializer class that serializes more than one type of ModelElements, because thoes ModelElements ar derived from a particular DomainClass,
		/// the serializer class has to iterate all their sub class serializers to see which class serializer shall be delegated to create instance.
		/// </summary>
		/// <param name="serializationContext">serializationContext The serialization context for this operation</param>
		/// <param name="reader">An XmlReader instance to read the serialized form</param>
		/// <param name="partition">Add the newly created model element to this partition</param>
		/// <returns>the newly created model element</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// All the parameters have to have a valid instance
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
			
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{

				string name = reader.LocalName;
				if (string.Compare(name, this.XmlTagName, StringComparison.CurrentCulture) != 0)
				{
					// The current reader indicates this serializer is not responsible to create the instance, it has to search
					// the derived classes from the class this serializer works on, delegate to the derived serializer class
					if(derivedClasses  == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo xmlClass = null;
					if (derivedClasses.TryGetValue(name, out xmlClass) && xmlClass != null)
					{
						FrameworkShapeSerializer derivedSerializer = (serializationContext.Directory.GetSerializer(xmlClass.Id)) as FrameworkShapeSerializer;
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
				else
				{
					// It's fine, delegate to a dedicated CreateInstance function to create the instance
					element = this.CreateInstance(serializationContext, reader, partition);
				}
			} 			
			return element;
		}
		
		#endregion
				
		#region CreateInstance

		/// <summary>
		/// This function creates a ModelElement instance to be populated with information from the serialized form
		/// </summary>
		/// <param name="serializationContext">SerializationContext instance to carry this serialize/deserialization to remote participants</param>
		/// <param name="reader">An XmlReader instance to read the serialized form</param>
		/// <param name="partition">The ModelElement instance shall be added to this partition of the destination model</param>
		/// <returns>a ModelElement instance</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			ModelElement newFrameworkShape = null;
			string xmlId = reader.GetAttribute("Id");
			try
			{
				Guid guid;
				// there may or may not the id attribute, usually no id attribute because
				// most model element class instances are derived elemens, not anonymous
				if (string.IsNullOrEmpty(xmlId))
				{
					// Using a brand new guid will result in trouble when the element is going to be a 
					// target end of a relationship to reference by an existing (in the partition) source end. 
					// For now, let's simply throw a new guid and pause a warning message 
					guid = Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guid);
				}
				else
				{
					// This is just standard way to convert a string to GUID
					guid = new Guid(xmlId);
				}
				newFrameworkShape = new FrameworkShape(partition,
					new PropertyAssignment(ElementFactory.IdPropertyAssignment, guid));
			}
			catch(ArgumentNullException)
			{
				// ParamName guid is null or empty
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), xmlId);
			}
			catch(FormatException)
			{
				// ParamName guid is in wrong format
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), xmlId);
			}
			catch(OverflowException)
			{
				// ParamName guid is overflow
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), xmlId);
			}
			
			return newFrameworkShape; 
		}

		#endregion
		
		#region ConstructDerivedClassesLookupTable

		/// <summary>
		/// Building a lookup table for all the derived class serializers from the particular classes that this serializer class handles
		/// </summary>
		/// <param name="serializationContext">SerializationContext instance to carry this serialize/deserialization to remote participants</param>
		/// <param name="domainDataDirectory">The instance holds the S.N. information of domain classes</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			
			Guid rootClassId = FrameworkShape.DomainClassId;
			DomainClassInfo rootClassInfo = domainDataDirectory.GetDomainClass(rootClassId);
			
			ReadOnlyCollection<DomainClassInfo> allSubClasses = rootClassInfo.AllDescendants;
			if (allSubClasses != null)
			{
				foreach (DomainClassInfo subClass in allSubClasses)
				{
					Type subClassType = subClass.ImplementationClass;
					if (!subClassType.IsAbstract)
					{
						// Only construct the lookup table for the domain class that can have instance
						DomainClassXmlSerializer subClassSerializer = serializationContext.Directory.GetSerializer(subClass.Id);
						if (subClassSerializer != null)
						{
							string subTagName = subClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(subTagName))
							{
								// Forbib the derived class provide the same xml tag, if so fail the loading process
								this.derivedClasses.Add(subTagName, subClass);
							}
						}
					}
				}
			}
		}
		#endregion

		#region TryCreateMonikerInstance

		/// <summary>
		/// This function tries to create an instance of Moniker to be used to associate the EmbeddingRelationship
		/// instance with a proxy Moniker instance
		/// </summary>
		/// <param name="serializationContext">The SerializationContext instance to carry this serialize/deserialization to remote participants</param>
		/// <param name="reader">An XmlReader instance to read the serialized form</param>
		/// <param name="sourceRolePlayer">The instance that plays the 'SourceRolePlayer' role of the Relationship instance</param> 
		/// <param name="relDomainClassId">The domainId of the relationship that reference this Moniker instance</param> 
		/// <param name="partition">The Partition instance where the FrameworkShape lives in</param>
		/// <returns>The newly created Moniker instance</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// All the parameters have to have a valid instance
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
			
			Moniker newMoniker = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{

				string name = reader.LocalName;
				if (string.Compare(name, this.MonikerTagName, StringComparison.CurrentCulture) != 0)
				{
					// The current reader indicates this serializer is not responsible to create the instance, it may has to search
					// the derived classes from the class this serializer works on, delegate to the derived serializer class
					if(derivedClassMonikers  == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo xmlClass = null;
					if (derivedClassMonikers.TryGetValue(name, out xmlClass) && xmlClass != null)
					{
						FrameworkShapeSerializer derivedSerializer = (serializationContext.Directory.GetSerializer(xmlClass.Id)) as FrameworkShapeSerializer;
						newMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
				else
				{
					// It's fine, delegate to a dedicated CreateInstance function to create the instance
					newMoniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			} 			
			return newMoniker;
		}
		#endregion

		#region CreateMonikerInstance

		/// <summary>
		/// This function creates a Moniker instance that acts a proxy to this FrameworkShape instance for an EmbeddingRelationship instance
		/// </summary>
		/// <param name="serializationContext">The SerializationContext instance to carry this serialize/deserialization to remote participants</param>
		/// <param name="reader">An XmlReader instance to read the serialized form</param>
		/// <param name="sourceRolePlayer">The instance that plays the 'SourceRolePlayer' role of the Relationship instance</param> 
		/// <param name="relDomainClassId">The domainId of the relationship that reference this Moniker instance</param> 
		/// <param name="partition">The Partition instance where the FrameworkShape lives in</param>
		/// <returns>The newly created Moniker instance</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// all the inforamtion such as ID of this Moniker, which FrameworkShape it's proxy to is provided by the sourceRolePlayer
			string monikerString = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName); 
			if (string.IsNullOrEmpty(monikerString))
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			Moniker newMoniker = null;
			Guid monikerGuid;
			
			try
			{
				// This is just standard way to convert a string to GUID
				monikerGuid = new Guid(monikerString);
				
				// Use the hyphenated format 
				monikerString = monikerGuid.ToString("D", CultureInfo.CurrentCulture);

				MonikerKey key = new MonikerKey(monikerString, relDomainClassId, FrameworkShape.DomainClassId, partition.Store);
				newMoniker = new Moniker(key, partition.Store);

				newMoniker.Location = serializationContext.Location;
				IXmlLineInfo monikerXmlLineInfo = reader as IXmlLineInfo;
				if (monikerXmlLineInfo != null)
				{
					newMoniker.Line = monikerXmlLineInfo.LineNumber;
					newMoniker.Column = monikerXmlLineInfo.LinePosition;
				}
			}
			catch(FormatException)
			{
				// ParamName monikerString is in wrong format
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerString);
			}
			catch(OverflowException)
			{
				// ParamName monikerString is overflow
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerString);
			}
			return newMoniker;
		}
		#endregion

		#region ConstructDerivedClassMonikersLookupTable

		/// <summary>
		/// Building a lookup table for all the derived class serializers for moniker from the particular classes that this serializer class handles
		/// </summary>
		/// <param name="serializationContext">The SerializationContext instance to carry this serialize/deserialization to remote participants</param>
		/// <param name="domainDataDirectory">The instance holds the S.N. information of domain classes</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			
			Guid rootClassId = FrameworkShape.DomainClassId;
			DomainClassInfo rootClassInfo = domainDataDirectory.GetDomainClass(rootClassId);
			
			ReadOnlyCollection<DomainClassInfo> allSubClasses = rootClassInfo.AllDescendants;
			if (allSubClasses != null)
			{
				foreach (DomainClassInfo subClass in allSubClasses)
				{
					// Construct the lookup table for the domain class even those can't not have instance
					DomainClassXmlSerializer subClassSerializer = serializationContext.Directory.GetSerializer(subClass.Id);
					if (subClassSerializer != null)
					{
						string subTagName = subClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(subTagName))
						{
							// Forbid the derived class provide the same xml tag, if so fail the loading process
							this.derivedClassMonikers.Add(subTagName, subClass);
						}
					}
				}
			}
		}
		#endregion

		#region WriteMoniker

		/// <summary>
		/// This function writes a Moniker instance of this ModelElement instance for references from other relationship instances
		/// that play a RolePlayer role in the Ralationship
		/// </summary>
		/// <param name="serializationContext">SerializationContext instance to carry this serialize/deserialization to remote participants</param>
		/// <param name="element">The ModelElement instance whose Moniker to write</param>
		/// <param name="writer">An XmlWriter instance to write the serialized form to</param>
		/// <param name="sourceRolePlayer">The SourceRolePlayer the Relationship instance that references this ModelElement instance as its RolePlayer, mostly unused</param>
		/// <param name="relSerializer">The Relationship serializer to serialize the instance of the Relationship, mostly unused</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// All the parameters have to have a valid instance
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
			
			// Calculating the full qualified name of this element as its ID, this is the default value.
			string id = this.CalculateQualifiedName(serializationContext.Directory, element);

			// Write the moniker for this element
			writer.WriteStartElement(this.MonikerTagName); 
			
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, id);	

			// Write other properties as attributes (Moniker currently doesn't have any property other than ID)
			writer.WriteEndElement();
		}
		#endregion
		#region Write

		/// <summary>
		/// This function write this ModelElement instance in serialized form
		/// </summary>
		/// <param name="serializationContext">SerializationContext instance to carry this serialize/deserialization to remote participants</param>
		/// <param name="element">The ModelElement instance to write</param>
		/// <param name="writer">An XmlWriter instance to write the serialized form to</param>
		/// <param name="rootElementSettings">If this ModelElement instance is a root element, this parameter contains serialization
		/// related information about the created model, schema target namespaces</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// All the parameters EXCEPT rootElementSettings have to have a valid instance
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

			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace); 
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			// When writing the root element for the model, DSL version information put here.
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// Write Id as attriubte
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture)); 
			
			// Write properties marked as "PropertyPersistence.InXmlAttribute"
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Only root element need to provide serializer additional (extended) attributes
				ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			if (!serializationContext.Result.Failed)
			{
				// Write all the inner elements
				this.WriteElements(serializationContext, element, writer);
			}
			
			writer.WriteEndElement();
		}
		#endregion

		#region CalculateQualifiedName

		/// <summary>
		/// Calculate a qualified name an element instance
		/// </summary>
		/// <param name="directory">An instance to library to serializers, where this serializer can retrieve additional serializers</param>
		/// <param name="element">The element instance</param>
		/// <returns></returns>
		public override String CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			
			FrameworkShape modelElement = element as FrameworkShape;
			return modelElement.Id.ToString("D", CultureInfo.CurrentCulture);
		}
		#endregion

		#region GetMonikerQualifier

		/// <summary>
		/// Gets a qualifier for this element's moniker; none is needed, so it is always empty.
		/// </summary>
		/// <param name="directory">An instance to library to serializers, where this serializer can retrieve additional serializers</param>
		/// <param name="element">The element instance</param>
		/// <returns></returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// This is not identical to element.GetClosestElementWithMoniker().Id because this serializer
			// might not be able to serialize it there and now. 

			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
	
			return string.Empty;
		} 
		#endregion
	}
}
