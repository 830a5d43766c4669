using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;


namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	/// <summary>
	/// Serialize/deserialize model element 'Model' and any domain relationships in which the element plays a role.
	/// </summary>
	public class ModelSerializer : DomainClassXmlSerializer
	{
		/// <summary>
		/// Lookup table from XmlTagName to derived DomainClassInfo.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses = null;
		
		/// <summary>
		/// Lookup table from monikerTagName to derived DomainClassInfo.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers = null;

		
		/// <summary>
		/// The serializer holds no state except the two lookup tables. Each stays null until a tag
		/// or moniker name other than this class's own is first read.
		/// </summary>
		public ModelSerializer()
		{
		}

		/// <summary>
		/// Reset internal state.
		/// </summary>
		public override void Reset()
		{
			// The tables are built from the serializer directory of whichever context first needed
			// them. Clearing them forces a rebuild on the next lookup, so a table built for one
			// directory is not reused with another.
			base.Reset();
			
			// Clear internal state
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		
		#region DomainClassXmlSerializer Implementation

		/// <summary>
		/// XmlTagName property
		/// </summary>
		public override string XmlTagName
		{
			// Write emits this as the element name and TryCreateInstance compares incoming tags
			// against it, so changing it stops existing files from being read as Model.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "model"; }
		}

		/// <summary>
		/// MonikerTagName Property
		/// </summary>
		public override string MonikerTagName
		{
			// WriteMoniker writes this as the element name of a reference to a Model, and
			// TryCreateMonikerInstance matches it when reading one back.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "modelMoniker"; }
		}

		/// <summary>
		/// MonikerAttributeName property
		/// </summary>
		public override string MonikerAttributeName
		{
			// The same attribute name holds the element's own Guid in Write and the referenced
			// Guid inside a moniker element.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "Id"; }
		}
		
		/// <summary>
		/// Deserialize element from XML.
		/// </summary>
		///
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Model element to deserialize into. May not be null.</param>
		/// <param name="reader">XML reader positioned on the element that corresponds with the model element. May not be null.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// Argument validation
			if (serializationContext == null)
			{
				// All three arguments are checked before anything is consumed from the reader.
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
			
			// Read Property XmlAttributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read subelements
			if (serializationContext.Result.Failed == false && !reader.IsEmptyElement)
			{
				// Steps into content only when the element has children. An empty element is left
				// to the final Skip, which moves past it in one step.
				SerializationUtilities.SkipToFirstChild(reader);

                 // Read extensions (if any) before reading elements.
                ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

				// Read model element and embedded relationships
				while (serializationContext.Result.Failed == false &&
					reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					// ReadElements consumes the children it recognises and returns on the first
					// one it does not. The check below reports that one and skips it so the loop
					// keeps advancing.
					ReadElements(serializationContext, element, reader);

					if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						// Unsupported element type
						ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						// Without this skip the loop would hand the same unrecognised node to
						// ReadElements again and never finish.
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Move marker past end of element being processed
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read Property XmlAttributes.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Read subelements corresponding with model element and embedded relationships.
		/// </summary>
		///
		/// <remarks>
		/// Subelements that correspond with relationships are read **after** calling ReadElements
		/// because the relationship may have XmlAttributes representing properties on the target 
		/// domain class and that are to be provided by the domain relationship.
		/// </remarks>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// Property-valued subelements are read by the base first and the relationship groups
			// after them, the same order WriteElements uses.
			base.ReadElements(serializationContext, element, reader);
			Model modelElement = element as Model;

			// Read subelements corresponding with embedded child elements or relationships
			if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				ReadChildElements(serializationContext, modelElement, reader);
			}
		}

		/// <summary>
		/// Read subelements corresponding with model element and embedded relationships.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, Model element, System.Xml.XmlReader reader)
		{
			// The groups may come in any order and may repeat. Each pass handles one group, and
			// any other tag ends the loop so Read can report it.
			while (serializationContext.Result.Failed == false &&
				reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				switch (reader.LocalName)
				{
					case "viewModels":
						// An empty group such as an empty viewModels element has no children.
						// Stepping into it would land on the following sibling instead.
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
							continue;
						}
						SerializationUtilities.SkipToFirstChild(reader);
						ReadModelHasViewModelsInstances(serializationContext, element, reader);
						// Moves past the group's closing tag once its children have been consumed.
						SerializationUtilities.Skip(reader);
						continue;
					case "frameworks":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
							continue;
						}
						SerializationUtilities.SkipToFirstChild(reader);
						ReadModelHasFrameworksInstance(serializationContext, element, reader);
						SerializationUtilities.Skip(reader);
						continue;
				}

				// Child not found
				break;
			}
		}
		
		/// <summary>
		/// Read 1+ instances of ModelHasViewModels relationship instances.
		/// </summary>
		private static void ReadModelHasViewModelsInstances(SerializationContext serializationContext, Model element, System.Xml.XmlReader reader)
		{
			// Each child of the group is one view model. The short form, the ViewModel element
			// itself, is tried first and the full relationship form second.
			while (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// ViewModel
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ViewModel.DomainClassId);
				ViewModel viewModel = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as ViewModel;
				if (viewModel != null)
				{
					element.ViewModels.Add(viewModel);
					// The serializer is looked up again by the created instance's class, so a
					// derived ViewModel is read by its own serializer rather than the base one.
					serializer = serializationContext.Directory.GetSerializer(viewModel.GetDomainClass().Id);
					serializer.Read(serializationContext, viewModel, reader);
					continue;
				}
				
				// Not a ViewModel; try the full-form ModelHasViewModels relationship.
				Type expectedInstanceType = typeof(ModelHasViewModels);
				DomainRelationshipXmlSerializer embeddingSerializer = serializationContext.Directory.GetSerializer(ModelHasViewModels.DomainClassId) as DomainRelationshipXmlSerializer;
				ModelHasViewModels embedding = embeddingSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelHasViewModels;
				if (embedding != null)
				{
					// The plain ModelHasViewModels type is expected in short form, so its full
					// form is still read but a warning is logged. Derived relationship types are
					// always written in full form and are accepted without a message.
					if (embedding.GetType() == expectedInstanceType)
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ModelHasViewModels));
					}
					// The link element sits inside the Model, so the Model end is set from the
					// enclosing element before the link's own content is read.
					DomainRoleInfo.SetRolePlayer(embedding, ModelHasViewModels.ModelDomainRoleId, element);
					serializer = serializationContext.Directory.GetSerializer(embedding.GetDomainClass().Id);
					serializer.Read(serializationContext, embedding, reader);
					continue;
				}
		
				// Unknown element type, skip over it.
				SerializationUtilities.Skip(reader);
			}
		}
		
		/// <summary>
		/// Read the single instance of the ModelHasFrameworks relationship.
		/// </summary>
		private static void ReadModelHasFrameworksInstance(SerializationContext serializationContext, Model element, System.Xml.XmlReader reader)
		{
			// Cardinality validation
			if (DomainRoleInfo.GetElementLinks<ModelHasFrameworks>(element, ModelHasFrameworks.ModelDomainRoleId).Count > 0)
			{
				// A Model has at most one ModelHasFrameworks link. If one already exists, a
				// further frameworks group is skipped whole and without a message.
				SerializationUtilities.Skip(reader);
				return;
			}

			// Reads at most one child. The first recognised child returns, and any later siblings
			// are passed over by the caller's Skip of the group.
			while (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Attempt #1. Try to deserialize the DomainRelationship instance
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ModelHasFrameworks.DomainClassId);
				ModelHasFrameworks modelHasFrameworks = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as ModelHasFrameworks;
				if (modelHasFrameworks != null)
				{
                    // Full form is the expected form for this relationship, so it is tried first
                    // and logs nothing.
                    DomainRoleInfo.SetRolePlayer(modelHasFrameworks, ModelHasFrameworks.ModelDomainRoleId, element);
					serializer = serializationContext.Directory.GetSerializer(modelHasFrameworks.GetDomainClass().Id);
					serializer.Read(serializationContext, modelHasFrameworks, reader);
					return;
				}
				
				// Attempt #2 Try to deserialize the embedded target element.
				serializer = serializationContext.Directory.GetSerializer(Framework.DomainClassId);
				Framework framework = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Framework;
				if (framework != null)
				{
					// The bare Framework element is still accepted, with a warning. Assigning
					// Frameworks creates the link.
					ViewModelDiagramSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(ModelHasFrameworks));
					element.Frameworks = framework;
					serializer = serializationContext.Directory.GetSerializer(framework.GetDomainClass().Id);
					serializer.Read(serializationContext, framework, reader);
					return;
				}
				
				// Unknown element type, skip over it.
				SerializationUtilities.Skip(reader);				
			}
		}
		
		#endregion //DomainClassXmlSerializer Implementation

		#region Cached DomainClassXmlSerializer Implementation

		/// <summary>
		/// Attempt to deserialize a transient instance of the element type and assign it to the partition.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// Argument validation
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
			// Returns null without consuming input when the context has already failed or the
			// reader is not on an element, so callers can fall through to their next attempt.
			if (serializationContext.Result.Failed == false &&
				reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Lookup the DomainClassInfo that corresponds with the xmlTagName
				string xmlTagName = reader.LocalName;
				// An exact tag match creates a Model directly. Any other tag may belong to a
				// derived class that has its own serializer.
				if (string.Compare(xmlTagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Built on first use and reused until Reset.
					if (this.derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo existingClass = null;
					// A tag with no registered derived class gives null, which tells the caller
					// this element is not a Model.
					if (derivedClasses.TryGetValue(xmlTagName, out existingClass) && existingClass != null)
					{
						ModelSerializer actualSerializer = serializationContext.Directory.GetSerializer(existingClass.Id) as ModelSerializer;
						// The derived class's serializer creates the instance, so its own
						// CreateInstance override decides the concrete type and how the Id is
						// read.
						element = actualSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}
		
		/// <summary>
		/// Create a transient instance of the element type corresponding with the serializer.
		/// </summary>
		/// <remarks>
		/// The element ID is taken from the 'Id' attribute; a new ID is generated and reported
		/// when the attribute is missing.
		/// </remarks>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// Create instance with the new id
			string xmlRootIdAttribute = reader.GetAttribute("Id");
			try
			{
				Guid idOfRootElement;
				// A missing or empty Id still yields a Model with a freshly generated Guid and a
				// warning. A present but malformed Id logs an error and yields null.
				if (String.IsNullOrEmpty(xmlRootIdAttribute))
				{
					idOfRootElement = Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idOfRootElement);
				}
				else
				{
					// Accepts any text form the Guid constructor parses, for example the
					// hyphenated 8-4-4-4-12 form, the 32-digit form, or either wrapped in braces.
					idOfRootElement = new Guid(xmlRootIdAttribute);
				}
				return new Model(partition,new PropertyAssignment(ElementFactory.IdPropertyAssignment, idOfRootElement));
			}
			catch (ArgumentNullException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), xmlRootIdAttribute);
			}
			catch (FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), xmlRootIdAttribute);
			}
			catch (OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), xmlRootIdAttribute);
			}

			// Reached only after a parse failure has been logged as an error.
			return null;
		}
		
		/// <summary>
		/// Construct the lookup table from XmlTagName to derived DomainClassInfo instances.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Uses culture-sensitive comparison, the same rule TryCreateInstance applies to this
			// class's own tag.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Model.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClass in allDescendants)
				{
					Type implementationClass = derivedClass.ImplementationClass;
					// Abstract classes cannot be instantiated, so they get no tag entry. The
					// moniker table below does include them.
					if (implementationClass.IsAbstract)
					{
						continue;
					}

					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string tagName = serializer.XmlTagName;
						if (String.IsNullOrEmpty(tagName) == false)
						{
							// Add throws if two derived serializers declare the same tag name.
							this.derivedClasses.Add(tagName, derivedClass);
						}
					}
				}
			}
		}
		
		#region DomainClassMonikerSerializer Implementation

#pragma warning disable 809

		/// <summary>
		/// Attempt to deserialize a transient instance of the element type and assign it to the partition.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Argument validation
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
			// Same guard as TryCreateInstance: null is returned and the reader is left untouched.
			if (serializationContext.Result.Failed == false &&
				reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Lookup the DomainClassInfo that corresponds with the xmlTagName
				string monikerTagName = reader.LocalName;
				if (string.Compare(monikerTagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built on first use and reused until Reset.
					if (this.derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo existingClass = null;
					// A moniker tag belonging to no derived class gives null.
					if (this.derivedClassMonikers.TryGetValue(monikerTagName, out existingClass) && existingClass != null)
					{
						ModelSerializer actualSerializer = serializationContext.Directory.GetSerializer(existingClass.Id) as ModelSerializer;
						moniker = actualSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

#pragma warning restore 809

		/// <summary>
		/// Create a transient instance of the moniker type corresponding with the serializer.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Custom serialization behavior allows monikers to be generated for new elements during deserialization.
			// Consequently, the moniker attribute should not be empty and the value should be unique.
			string stringValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// An empty reference cannot be resolved, so it is logged as an error and no moniker is
			// created.
			if (string.IsNullOrEmpty(stringValue))
			{
                ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			
			try
			{
			    Guid guidValue = new Guid(stringValue);
                // Normalises any accepted Guid form to lowercase hyphenated 8-4-4-4-12 text. A
                // braced or 32-digit input then matches the key written by CalculateQualifiedName.
                stringValue = guidValue.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
                
				// The key combines the Guid with the relationship and the Model class, so the same
				// Guid under a different relationship is a separate moniker.
				MonikerKey key = new MonikerKey(stringValue, relDomainClassId, Model.DomainClassId, partition.Store);
				Moniker moniker = new Moniker(key, partition.Store);
				moniker.Location = serializationContext.Location;

				// Line and column are kept only when the reader tracks them. The
				// unresolved-moniker messages report this position.
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
            catch (FormatException)
            {
                ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), stringValue);
            }
            catch (OverflowException)
            {
                ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), stringValue);
            }
			
			return null;
		}

		/// <summary>
		/// Construct the lookup table from MonikerTagName to derived DomainClassInfo instances.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Model.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClass in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (String.IsNullOrEmpty(monikerTagName) == false)
						{
							this.derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}

		#endregion //DomainClassMonikerSerializer Implementation

		#endregion //Cached DomainClassXmlSerializer Implementation
		
		#region Custom DomainClassXmlSerializer Implementation
		
		/// <summary>
		/// Process the moniker if the domain role connecting the element to its qualifier has no opposite 
		/// domain role or serialization makes use of monikers. Derived serializers should return early
		/// if either of these conditions are not met to minimize storage requirements.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Argument validation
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

            // The moniker value is the element's Guid in "D" form, the same form
            // CreateMonikerInstance normalises to on reading.
            string qualifier = CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifier);
			writer.WriteEndElement();
		}

        /// <summary>
        /// Serialize instance of ModelElement. 
        /// </summary>
        ///
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Element to serialize</param>
        /// <param name="writer">XmlWriter to write the XmlRepresentation into</param>
        /// <param name="rootElementSettings">Setting for the root element containing extra information for customizing how the model element is serialized</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
        {
            // Argument validation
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
            
            // With a target namespace the root element is namespace-qualified and declares the
            // domain model namespaces. Without one it is written unqualified.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(XmlTagName);
            }
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				// Version.ToString(4) throws unless Build and Revision are defined, so the version
				// must have four parts, e.g. 1.0.0.0.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			
            // The Id is always written, so files produced here never take CreateInstance's
            // missing-Id path.
            writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
            WritePropertiesAsAttributes(serializationContext, element, writer);
            // Extensions are written only when root settings are supplied, and before the child
            // elements, in the position where Read looks for them.
            if (rootElementSettings != null && serializationContext.Result.Failed == false)
            {
                ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }
            if (serializationContext.Result.Failed == false)
            {
                // Skipped after a failure, but the end tag below is still written so the output
                // stays well formed.
                WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }
        
		/// <summary>
		/// Write properties as attributes corresponding with attribute XmlElements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element being examined.</param>
		/// <param name="writer">XmlWriter being used.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		
/// <summary>
		/// Write subelements corresponding with the element and embedded relationships.
		/// </summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			// Writes base subelements first and relationship groups second, mirroring
			// ReadElements.
			Model modelElement = element as Model;
		
			// Subelements that correspond with read-write and read-only properties
			base.WriteElements(serializationContext, element, writer);

			if (serializationContext.Result.Failed == false)
			{
				WriteChildElements(serializationContext, modelElement, writer);
			}
		}

		/// <summary>
		/// Write subelements corresponding with model element and embedded relationships.
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, Model element, System.Xml.XmlWriter writer)
		{
            System.Collections.ObjectModel.ReadOnlyCollection<ModelHasViewModels> elementLinks0 = ModelHasViewModels.GetLinksToViewModels(element);
            DomainClassXmlSerializer elementSerializer;
            ModelElement rolePlayer;
            DomainClassXmlSerializer rolePlayerSerializer;
            // With no links no viewModels group is written at all. Read treats a missing group the
            // same as an empty one.
            if (serializationContext.Result.Failed == false && elementLinks0.Count > 0)
            {
                writer.WriteStartElement("viewModels");
                Type expectedInstanceType = typeof(ModelHasViewModels);
                foreach (ModelHasViewModels elementItem0 in elementLinks0)
                {
                    if (serializationContext.Result.Failed)
                    {
                        // Stops partway through the group on failure, but the group is still
                        // closed below.
                        break;
                    }
                    // Derived relationship types are written in full form. The plain type is
                    // written in short form as the ViewModel element alone, which is the form Read
                    // tries first.
                    if (elementItem0.GetType() != expectedInstanceType)
                    {
                        // Derived relationship, it must be serialized in full form.
                        elementSerializer = serializationContext.Directory.GetSerializer(elementItem0.GetDomainClass().Id);
                        elementSerializer.Write(serializationContext, elementItem0, writer);
                        continue;
                    }
                    rolePlayer = elementItem0.ViewModels;
                    rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
                    rolePlayerSerializer.Write(serializationContext, rolePlayer, writer);
                }
                writer.WriteEndElement();
            }
            // There is at most one frameworks link. It is always written in full form, the form
            // ReadModelHasFrameworksInstance accepts without a warning.
            ModelHasFrameworks elementLink1 = ModelHasFrameworks.GetLinkToFrameworks(element);

            if (serializationContext.Result.Failed == false && elementLink1 != null)
            {
                writer.WriteStartElement("frameworks");
                elementSerializer = serializationContext.Directory.GetSerializer(elementLink1.GetDomainClass().Id);
                elementSerializer.Write(serializationContext, elementLink1, writer);
                writer.WriteEndElement();
            }
        }

		/// <summary>
		/// Calculate the qualification name to be serialized as the XML attribute 'Id' or the XML attribute accessed
		/// with the name XmlMonikerAttributeName.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory that can be used to access all serializers who may be involved in calculation of the qualifier.</param>
		/// <param name="element">ModelElement instance whose monikerized representation we want.</param>
		/// <returns>String that is an id to be used for lookup later during deserialization</returns>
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
			
			Model typedElement = element as Model;
			// Gives 32 lowercase hex digits in 8-4-4-4-12 groups. This is the value MonikerKey is
			// built from when reading.
			return typedElement.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
			
		}

		/// <summary>
		///  Nested moniker qualifier not supported by this class.
		/// </summary>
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
			// An empty qualifier means Model monikers are not prefixed by any enclosing element's
			// name.
			return string.Empty;
		}

        #endregion //Custom DomainClassXmlSerializer Implementation
	}
}
