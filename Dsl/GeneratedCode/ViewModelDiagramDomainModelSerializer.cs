using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Text;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.TextTemplating;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ViewModelDiagramDomainModelSerializerBase

    /// <summary>
    /// Base class for serializer for the DomainModel
    /// </summary>
    public abstract class ViewModelDiagramDomainModelSerializerBase : IDomainModelSerializer
	{
        #region IDomainModelSerializer Implementation

        /// <summary>
        /// Retrieve the namespace associated with the DomainModel that this serializer supports
        /// </summary>
        public virtual string DomainModelNamespace
        {
        	// The same namespace constant appears in the DomainModelSerializer attribute on the
        	// exported class, so keep the two in step.
        	get {return ViewModelDiagramSerializationBehavior.DomainModelXmlNamespace;}
        }

        /// <summary>
        /// If this value is true, then the designer will be serialized using the methods in ViewModelDiagramSerializationHelper
        /// </summary>
        public virtual bool IsSerializable
        {
        	// Returning true sends load and save through ViewModelDiagramSerializationHelper
        	// rather than any other mechanism.
        	get {return true;}
        }

        /// <summary>
        /// Retrieve the DomainModel type corresponding to this serializer
        /// </summary>
        public virtual Type DomainModelType
        {
			get {return typeof(ViewModelDiagramDomainModel);}
        }
        /// <summary>
        /// Return the file extension used to serialize the domain model.
        /// </summary>
        public string ModelFileExtension
        {
        	get
        	{
				// The same extension is given in the DomainModelSerializer attribute on the
				// exported class below, so keep the two in step.
				return "vmcd";
        	}
        }

        /// <summary>
        /// Deserialize part of the DomainModel
        /// </summary>
        /// <param name="serializationResult">receives any deserialization errors encountered</param>
        /// <param name="partition">The partition containing the root element</param>
        /// <param name="fileName">The path name of the file to be deserialized.</param>
        /// <param name="serializerLocator">Locates deserializers given their namespaces</param>
        public virtual ModelElement LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISerializerLocator serializerLocator)
        {
            if(serializationResult == null)
            {
                throw new ArgumentNullException("serializationResult"); 
            }
            if(partition == null)
            {
                throw new ArgumentNullException("partition");
            }
            // An empty file name is rejected with ArgumentNullException as well, not
            // ArgumentException.
            if(String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            
            return ViewModelDiagramSerializationHelper.Instance.LoadModel(serializationResult, partition, fileName, null, null, serializerLocator);        
        }
        
		/// <summary>
		/// Calculate the name of the file corresponding to the diagram.
		/// </summary>
		/// <param name="modelFileName">The full pathname of the file containing the model.</param>
        public virtual string CalculateDiagramFileName(string modelFileName)
        {
            if(String.IsNullOrEmpty(modelFileName))
            {
                throw new ArgumentNullException("modelFileName");
            }
            // The diagram file sits next to the model file with a suffix added, so "Orders.vmcd"
            // becomes "Orders.vmcd.diagram". An empty name throws rather than yielding ".diagram".
            return modelFileName + ".diagram";
        }
        

        /// <summary>
        /// Deserialize models and diagrams from the specified file names
        /// </summary>
        /// <param name="serializationResult">receives any deserialization errors encountered.</param>
        /// <param name="modelPartition">The Partition containing the model root element.</param>
        /// <param name="modelFileName">The full pathname of the file containing the model partition to be deserialized.</param>
        /// <param name="diagramPartition">The Partition containing the designers diagram element.</param>
        /// <param name="diagramFileName">The full pathname of the file containing the designer partition to be deserialized.</param>
        /// <param name="serializerLocator">Locates deserializers given their namespaces.</param>
        public ModelElement LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISerializerLocator serializerLocator)
        {
            // Every argument is checked before the helper is called, so a bad diagram argument
            // fails before either partition is read into.
            if(serializationResult == null)
            {
                throw new ArgumentNullException("serializationResult");
            }
            if(modelPartition == null)
            {
                throw new ArgumentNullException("modelPartition");
            }
            if(String.IsNullOrEmpty(modelFileName))
            {
                throw new ArgumentNullException("modelFileName");
            }
            if(diagramPartition == null)
            {
                throw new ArgumentNullException("diagramPartition");
            }
            if(String.IsNullOrEmpty(diagramFileName))
            {
                throw new ArgumentNullException("diagramFileName");
            }
            return ViewModelDiagramSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, modelPartition, modelFileName, diagramPartition, diagramFileName, null, null, serializerLocator);
        }

		/// <summary>
		/// Write a file containing a model only.
		/// </summary>
		/// <param name="serializationResult">receives any serialization errors encountered.</param>
		/// <param name="modelRoot">The element containing the root element in the model partition.</param>
		/// <param name="encoding">Text encoding to use.</param>
		/// <param name="fileName">The full pathname of the file to contain the model partition.</param>
		public void SaveModel(SerializationResult serializationResult, ModelElement modelRoot, string fileName, Encoding encoding)
		{
			if(serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if(modelRoot == null)
			{
				throw new ArgumentNullException("modelRoot");
			}
			// Only a Model can be the root of a saved file. Any other element type is rejected
			// with a message that names its runtime type, formatted for the current culture.
			Model model = modelRoot as Model;
			if (model == null)
			{
				string message = string.Format(CultureInfo.CurrentCulture, ViewModelDiagramDomainModel.SingletonResourceManager.GetString("InvalidSaveRootElementType"), modelRoot.GetType().ToString());
				throw new ArgumentException(message, "modelRoot");
			}
			ViewModelDiagramSerializationHelper.Instance.SaveModel(serializationResult, model, fileName, encoding, true);
		}

        /// <summary>
        /// Write files containing a model and designer partition
        /// </summary>
        /// <param name="serializationResult">receives any serialization errors encountered.</param>
        /// <param name="modelRoot">The element containing the root element in the model partition.</param>
        /// <param name="modelFileName">The full pathname of the file to contain the model partition.</param>
        /// <param name="diagram">The diagram containing the designers diagram element.</param>
        /// <param name="diagramFileName">The full pathname of the file to contain the designer partition.</param>
        /// <param name="encoding">Text encoding to use.</param>
        public void SaveModelAndDiagram(SerializationResult serializationResult, ModelElement modelRoot, string modelFileName, ModelElement diagram, string diagramFileName, Encoding encoding)
        {
            if(serializationResult == null)
            {
                throw new ArgumentNullException("serializationResult"); 
            }
            if(modelRoot == null)
            {
                throw new ArgumentNullException("modelRoot");
            }
            // The diagram is null-checked together with the model root, so neither file is written
            // when either argument is missing.
            if(diagram == null)
            {
                throw new ArgumentNullException("diagram");
            }
            // The cast checks on both roots come before the helper call. A wrong diagram type
            // therefore throws before the model file is written, and a model file is never saved
            // without its diagram.
            Model model = modelRoot as Model;
            if(model == null)
            {
                String message = String.Format(CultureInfo.CurrentCulture, ViewModelDiagramDomainModel.SingletonResourceManager.GetString("InvalidSaveRootElementType"), modelRoot.GetType().ToString());
                throw new ArgumentException(message, "modelRoot");
            }
            // Only this designer's own diagram type is accepted, not any ModelElement.
            ViewModelDiagramDiagram modelDiagram = diagram as ViewModelDiagramDiagram;
            if(modelDiagram == null)
            {
                String message = String.Format(CultureInfo.CurrentCulture, ViewModelDiagramDomainModel.SingletonResourceManager.GetString("InvalidSaveDiagramType"), diagram.GetType().ToString());
                throw new ArgumentException(message, "diagram");
            }
            ViewModelDiagramSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, model, modelFileName, modelDiagram, diagramFileName, encoding, true);
        }

		#endregion
    
	}

	#endregion

	#region ViewModelDiagramDomainModelSerializer

	/// <summary>
	/// Serializer for the DomainModel, exported for discovery by the modeling host
	/// </summary>
	[DomainModelSerializer(typeof(ViewModelDiagramDomainModel), ViewModelDiagramSerializationBehavior.DomainModelXmlNamespace, "vmcd")]
	[Export(typeof(IDomainModelSerializer))]
	public class ViewModelDiagramDomainModelSerializer : ViewModelDiagramDomainModelSerializerBase
	{
	}

	#endregion
}
