#pragma warning disable 1591

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	/// <summary>
	/// Helper class for serializing and deserializing ViewModelDiagram models and diagrams.
	/// </summary>
	public abstract class ViewModelDiagramSerializationHelperBase
	{
		/// <summary>
		/// Version written on the root elements of model and diagram files.
		/// </summary>
		public static readonly global::System.Version CurrentVersion = new global::System.Version("1.1.4.0");

		#region Attribute and extension support

		/// <summary>
		/// Reads the value of an attribute of the current XML element.
		/// </summary>
		public virtual string ReadAttribute(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader, string attributeName)
		{
			// XmlReader.GetAttribute returns null when the attribute is absent.
			return reader.GetAttribute(attributeName);
		}

		/// <summary>
		/// Writes an attribute on the current XML element.
		/// </summary>
		public virtual void WriteAttributeString(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, string attributeName, string attributeValue)
		{
			writer.WriteAttributeString(attributeName, attributeValue);
		}

		/// <summary>
		/// Reads the extension elements of the element. ViewModelDiagram has no extending domain models,
		/// so an "Extensions" element, if present, is skipped.
		/// </summary>
		public virtual void ReadExtensions(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// Acts only when the reader sits on an Extensions element; on any other node the
			// reader is left where it is.
			if (!reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element && reader.LocalName == "Extensions")
			{
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}
		}

		/// <summary>
		/// Writes the extension elements of the element: ViewModelDiagram has no extending domain models, so none.
		/// </summary>
		public virtual void WriteExtensions(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}

		#endregion

		#region Monikers and version

		/// <summary>
		/// Returns the moniker resolvers of the store, by domain model id.
		/// </summary>
		public virtual global::System.Collections.Generic.IDictionary<global::System.Guid, global::Microsoft.VisualStudio.Modeling.IMonikerResolver> GetMonikerResolvers(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			if (store == null)
				throw new global::System.ArgumentNullException("store");
			global::System.Collections.Generic.Dictionary<global::System.Guid, global::Microsoft.VisualStudio.Modeling.IMonikerResolver> result = new global::System.Collections.Generic.Dictionary<global::System.Guid, global::Microsoft.VisualStudio.Modeling.IMonikerResolver>();
			// One resolver, keyed by the ViewModelDiagram domain model id, built over a fresh
			// serializer directory.
			result.Add(ViewModelDiagramDomainModel.DomainModelId, new ViewModelDiagramSerializationBehaviorMonikerResolver(store, this.GetDirectory(store)));
			return result;
		}

		/// <summary>
		/// Checks the version information of the root element of a file.
		/// </summary>
		protected virtual void CheckVersion(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Returns the serializer directory of the domain model.
		/// </summary>
		protected virtual global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory GetDirectory(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory = new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory();
			directory.AddBehavior(ViewModelDiagramSerializationBehavior.Instance);
			return directory;
		}

		/// <summary>
		/// Joins the link roles read as monikers to the elements they name.
		/// </summary>
		private void ResolveMonikers(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// GetMonikerResolvers builds new resolvers on each call; each is disposed once its
			// monikers are resolved.
			foreach (global::Microsoft.VisualStudio.Modeling.IMonikerResolver resolver in this.GetMonikerResolvers(store).Values)
			{
				global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver simpleResolver = resolver as global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
				if (simpleResolver != null)
				{
					simpleResolver.ResolveMonikers(serializationContext);
					simpleResolver.Dispose();
				}
			}
		}

		#endregion

		#region Loading

		/// <summary>
		/// Loads a Model from a file into the default partition of the store.
		/// </summary>
		public virtual Model LoadModel(global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, global::Microsoft.VisualStudio.Modeling.Store store, string fileName, global::Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver, global::Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController, global::Microsoft.VisualStudio.Modeling.ISerializerLocator serializerLocator)
		{
			if (store == null)
				throw new global::System.ArgumentNullException("store");
			return this.LoadModel(serializationResult, store.DefaultPartitionForClass(Model.DomainClassId), fileName, schemaResolver, validationController, serializerLocator);
		}

		/// <summary>
		/// Loads a Model from a file into the given partition. Problems are reported in the result; a failed load leaves nothing in the store.
		/// </summary>
		public virtual Model LoadModel(global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, global::Microsoft.VisualStudio.Modeling.Partition partition, string fileName, global::Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver, global::Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController, global::Microsoft.VisualStudio.Modeling.ISerializerLocator serializerLocator)
		{
			// Null diagram partition and file name make this a model-only load: no diagram is read
			// or created.
			return this.LoadModelAndDiagram(serializationResult, partition, fileName, null, null, schemaResolver, validationController, serializerLocator);
		}

		/// <summary>
		/// Loads a Model and its diagram from two files into the default partition of the store.
		/// </summary>
		public virtual Model LoadModelAndDiagram(global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, global::Microsoft.VisualStudio.Modeling.Store store, string modelFileName, string diagramFileName, global::Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver, global::Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController, global::Microsoft.VisualStudio.Modeling.ISerializerLocator serializerLocator)
		{
			if (store == null)
				throw new global::System.ArgumentNullException("store");
			return this.LoadModelAndDiagram(serializationResult, store.DefaultPartitionForClass(Model.DomainClassId), modelFileName, store.DefaultPartitionForClass(ViewModelDiagramDiagram.DomainClassId), diagramFileName, schemaResolver, validationController, serializerLocator);
		}

		/// <summary>
		/// Loads a Model and (if a diagram partition is given) its diagram; where the diagram file doesn't exist,
		/// a fresh diagram is made for the model. Problems are reported in the result; a failed load leaves nothing in the store.
		/// </summary>
		public virtual Model LoadModelAndDiagram(global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, global::Microsoft.VisualStudio.Modeling.Partition modelPartition, string modelFileName, global::Microsoft.VisualStudio.Modeling.Partition diagramPartition, string diagramFileName, global::Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver, global::Microsoft.VisualStudio.Modeling.Validation.ValidationController validationController, global::Microsoft.VisualStudio.Modeling.ISerializerLocator serializerLocator)
		{
			if (serializationResult == null)
				throw new global::System.ArgumentNullException("serializationResult");
			if (modelPartition == null)
				throw new global::System.ArgumentNullException("modelPartition");
			global::Microsoft.VisualStudio.Modeling.Store store = modelPartition.Store;
			global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory = this.GetDirectory(store);
			Model model = null;
			// Everything read goes into one transaction so a failed load can be dropped as a
			// whole; true opens it as a serializing transaction.
			using (global::Microsoft.VisualStudio.Modeling.Transaction transaction = store.TransactionManager.BeginTransaction("Load model", true))
			{
				model = this.ReadRootElement(serializationResult, directory, modelPartition, modelFileName, Model.DomainClassId) as Model;
				ViewModelDiagramDiagram diagram = null;
				// The diagram is read only after a clean model read. File.Exists is false for a
				// missing file or a null name, which sends the load to the fresh-diagram branch
				// below.
				if (!serializationResult.Failed && diagramPartition != null && global::System.IO.File.Exists(diagramFileName))
				{
					diagram = this.ReadRootElement(serializationResult, directory, diagramPartition, diagramFileName, ViewModelDiagramDiagram.DomainClassId) as ViewModelDiagramDiagram;
				}
				if (!serializationResult.Failed)
				{
					// Runs only after both root elements are read and before shapes are fixed up,
					// so links stored as monikers point at real elements first.
					this.ResolveMonikers(new global::Microsoft.VisualStudio.Modeling.SerializationContext(directory, modelFileName, serializationResult), store);
				}
				if (!serializationResult.Failed && diagram != null)
				{
					diagram.FixUpShapes();
				}
				else if (!serializationResult.Failed && diagramPartition != null)
				{
					// Reached when a diagram partition was given but no diagram was read, as when
					// the diagram file is missing.
					ViewModelDiagramDiagram.CreateDiagram(diagramPartition, model);
				}
				if (serializationResult.Failed)
				{
					// Leaving the using block without Commit disposes the open transaction, which
					// rolls back every element read from either file.
					return null;
				}
				transaction.Commit();
			}
			// Validation runs after commit, outside the load transaction; its findings don't
			// change the returned model.
			if (validationController != null)
			{
				validationController.Validate(store, global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Load);
			}
			return model;
		}

		/// <summary>
		/// Reads the root element of a file with the serializer of the given domain class.
		/// </summary>
		private global::Microsoft.VisualStudio.Modeling.ModelElement ReadRootElement(global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.Partition partition, string fileName, global::System.Guid rootDomainClassId)
		{
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext = new global::Microsoft.VisualStudio.Modeling.SerializationContext(directory, fileName, serializationResult);
			global::Microsoft.VisualStudio.Modeling.ModelElement rootElement = null;
			try
			{
				using (global::System.IO.StreamReader streamReader = new global::System.IO.StreamReader(fileName, true))
				using (global::System.Xml.XmlReader reader = global::System.Xml.XmlReader.Create(streamReader, new global::System.Xml.XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true, IgnoreProcessingInstructions = true }))
				{
					// Skips the XML declaration and any leading nodes so the reader sits on the
					// root element that TryCreateInstance expects.
					reader.MoveToContent();
					// Read only after MoveToContent: StreamReader reports the encoding found from
					// a byte order mark only once it has read data, so the result gets the file's
					// real encoding.
					serializationResult.Encoding = streamReader.CurrentEncoding;
					// Null means the root element isn't one the serializer for rootDomainClassId
					// accepts; otherwise the element now exists in the given partition.
					rootElement = directory.GetSerializer(rootDomainClassId).TryCreateInstance(serializationContext, reader, partition);
					if (rootElement == null)
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						serializationResult.Failed = true;
						return null;
					}
					// The base CheckVersion does nothing; an override that sets Failed stops the
					// body from being read.
					this.CheckVersion(serializationContext, reader);
					if (!serializationResult.Failed)
					{
						// Uses the serializer of the class actually created, which can be a
						// subclass of rootDomainClassId.
						directory.GetSerializer(rootElement.GetDomainClass().Id).Read(serializationContext, rootElement, reader);
					}
				}
			}
			catch (global::System.Exception exception) when (exception is global::System.Xml.XmlException || exception is global::System.IO.IOException || exception is global::System.UnauthorizedAccessException)
			{
				// Only XML, IO and access errors become messages; any other exception leaves the
				// method. Errors other than XmlException carry no position, so line and column are
				// 0.
				global::System.Xml.XmlException xmlException = exception as global::System.Xml.XmlException;
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.AddMessage(serializationResult, fileName, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Error, exception.Message, xmlException != null ? xmlException.LineNumber : 0, xmlException != null ? xmlException.LinePosition : 0);
			}
			return rootElement;
		}

		#endregion

		#region Saving

		/// <summary>
		/// Saves the model to a file.
		/// </summary>
		public virtual void SaveModel(global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, Model modelRoot, string fileName, global::System.Text.Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			this.WriteFile(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Saves the model and its diagram to two files; neither is written if either fails.
		/// </summary>
		public virtual void SaveModelAndDiagram(global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, Model modelRoot, string modelFileName, ViewModelDiagramDiagram diagram, string diagramFileName, global::System.Text.Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			// Both root elements are written to memory first; the diagram is serialized even if
			// the model failed, so messages for both end up in the result.
			byte[] modelBytes = this.WriteRootElement(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue);
			byte[] diagramBytes = this.WriteRootElement(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue);
			// Files are touched only when neither root element failed, so a failed save leaves
			// both existing files as they were.
			if (!serializationResult.Failed)
			{
				global::System.IO.File.WriteAllBytes(modelFileName, modelBytes);
				global::System.IO.File.WriteAllBytes(diagramFileName, diagramBytes);
			}
		}

		/// <summary>
		/// Saves the diagram to a file.
		/// </summary>
		public virtual void SaveDiagram(global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, ViewModelDiagramDiagram diagram, string diagramFileName, global::System.Text.Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			this.WriteFile(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Returns the text that saving the model would write.
		/// </summary>
		public virtual string GetSerializedModelString(Model modelRoot, global::System.Text.Encoding encoding)
		{
			global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult = new global::Microsoft.VisualStudio.Modeling.SerializationResult();
			// No file name and no default-valued optional properties; on failure the caller gets
			// an empty string, not the messages.
			byte[] modelBytes = this.WriteRootElement(serializationResult, modelRoot, null, encoding, false);
			if (serializationResult.Failed)
			{
				return string.Empty;
			}
			// Byte order mark detection drops the preamble that the default UTF-8 encoding writes,
			// so the string starts at the XML declaration.
			using (global::System.IO.StreamReader reader = new global::System.IO.StreamReader(new global::System.IO.MemoryStream(modelBytes), true))
			{
				return reader.ReadToEnd();
			}
		}

		/// <summary>
		/// Writes a root element to a file, unless writing it failed.
		/// </summary>
		private void WriteFile(global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, global::Microsoft.VisualStudio.Modeling.ModelElement rootElement, string fileName, global::System.Text.Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			byte[] bytes = this.WriteRootElement(serializationResult, rootElement, fileName, encoding, writeOptionalPropertiesWithDefaultValue);
			// On failure the file is left untouched.
			if (!serializationResult.Failed)
			{
				global::System.IO.File.WriteAllBytes(fileName, bytes);
			}
		}

		/// <summary>
		/// Writes a root element (model or diagram) with its version and namespace, in the given encoding.
		/// </summary>
		private byte[] WriteRootElement(global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, global::Microsoft.VisualStudio.Modeling.ModelElement rootElement, string fileName, global::System.Text.Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if (serializationResult == null)
				throw new global::System.ArgumentNullException("serializationResult");
			if (rootElement == null)
				throw new global::System.ArgumentNullException("rootElement");
			global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory = this.GetDirectory(rootElement.Store);
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext = new global::Microsoft.VisualStudio.Modeling.SerializationContext(directory, fileName, serializationResult);
			serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
			global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings = new global::Microsoft.VisualStudio.Modeling.RootElementSettings();
			rootElementSettings.SchemaTargetNamespace = ViewModelDiagramSerializationBehavior.DomainModelXmlNamespace;
			rootElementSettings.Version = CurrentVersion;
			global::System.Xml.XmlWriterSettings settings = new global::System.Xml.XmlWriterSettings();
			settings.Indent = true;
			// Null encoding means UTF-8 with a byte order mark.
			settings.Encoding = encoding ?? new global::System.Text.UTF8Encoding(true);
			using (global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream())
			{
				// The writer is disposed before ToArray so its buffered output is flushed into the
				// stream; reading the stream inside this block could miss the end of the document.
				using (global::System.Xml.XmlWriter writer = global::System.Xml.XmlWriter.Create(stream, settings))
				{
					directory.GetSerializer(rootElement.GetDomainClass().Id).Write(serializationContext, rootElement, writer, rootElementSettings);
				}
				return stream.ToArray();
			}
		}

		#endregion
	}
}
#pragma warning restore 1591
