using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	#region ViewModelDiagramSerializationBehaviorMonikerResolver class
	/// <summary>
	/// The default moniker resolver for the domain model. For
	/// best performance, override this class and implement monikers for your semantic
	/// model elements. Monikers serialize as pointers to their target elements.
	/// </summary>
	public class ViewModelDiagramSerializationBehaviorMonikerResolver : ViewModelDiagramSerializationBehaviorMonikerResolverBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ViewModelDiagramSerializationBehaviorMonikerResolver"/> class.
		/// </summary>
		/// <param name="store">store whose elements are to be resolved.</param>
		/// <param name="directory">The serializer directory.</param>
		public ViewModelDiagramSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store, directory)
		{
		}
	}
	#endregion

	#region ViewModelDiagramSerializationBehaviorSerializationMessages class

	/// <summary>
	/// Provides convenient access to messages logged during serialization.
	/// </summary>
	public static class ViewModelDiagramSerializationBehaviorSerializationMessages
	{
		#region Properties
		/// <summary>
		/// Gets the resource manager for resources of this class.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static ResourceManager ResourceManager
		{
			// The format-string methods below fetch their text from this manager under a key equal
			// to the method's own name.
			[DebuggerStepThrough]
			get { return ViewModelDiagramDomainModel.SingletonResourceManager; }
		}
		#endregion

		#region Methods

		#region Document level messages

		/// <summary>
		/// Logs warning: <c>The namespace '{0}' is mapped with the schema that is specified with '{1}' location and match more than once with known schema locations in the XmlSchemaDirectory of the SerializationContext. Validation will be done against the first one.</c>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="reader">The <see cref="XmlReader"/> that is used to read the document.</param>
		/// <param name="targetNamespace">Target namespace of the schema.</param>
		/// <param name="schemaPath">Location of the schema file.</param>
		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaPath)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			// Empty as well as null strings are rejected, and both are reported as
			// ArgumentNullException.
			if (string.IsNullOrEmpty(targetNamespace))
			{
				throw new ArgumentNullException("targetNamespace");
			}
			if (string.IsNullOrEmpty(schemaPath))
			{
				throw new ArgumentNullException("schemaPath");
			}

			// Casting the reader to IXmlLineInfo attaches line and column when the reader tracks
			// them. Otherwise the cast gives null and the message has no position.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AmbiguousSchema"), targetNamespace, schemaPath), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Logs warning: <c>Expecting Full form for relationship '{0}' of type '{1}'.</c>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="reader">The <see cref="XmlReader"/> that is used to read the document.</param>
		/// <param name="relationshipType">The type of the relationship.</param>
		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (relationshipType == null)
			{
				throw new ArgumentNullException("relationshipType");
			}

			// reader.Name includes any namespace prefix, so the tag appears exactly as written in
			// the file.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ExpectingFullFormRelationship"), reader.Name, relationshipType.Name), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Logs warning: <c>Expecting Short form for relationship of type '{0}'.</c>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="reader">The <see cref="XmlReader"/> that is used to read the document.</param>
		/// <param name="relationshipType">The type of the relationship.</param>
		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (relationshipType == null)
			{
				throw new ArgumentNullException("relationshipType");
			}

			// Only the relationship type name is reported here, not the element name.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("ExpectingShortFormRelationship"), relationshipType.Name), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Logs warning: <c>Unable to deserialize the value '{0}' for the property '{1}'. Property will be assigned value '{2}'.</c>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="reader">The <see cref="XmlReader"/> that is used to read the document.</param>
		/// <param name="propertyName">The property name for which value can not be deserialized.</param>
		/// <param name="propertyType">The type of property.</param>
		/// <param name="value">The value that can not be deserialized.</param>
		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (propertyType == null)
			{
				throw new ArgumentNullException("propertyType");
			}
			if (string.IsNullOrEmpty(propertyName))
			{
				throw new ArgumentNullException("propertyName");
			}
			// A null value is shown as "<null>" rather than rejected, so a missing attribute can
			// still be reported.
			if (null == value)
			{
				value = "<null>";
			}

			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("IgnoredPropertyValue"), value, propertyName, propertyType.Name), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Logs warning: <c>Element without a qualifier. Using {0} as the Id of the element.</c>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="reader">The <see cref="XmlReader"/> that is used to read the document.</param>
		/// <param name="newId">New identifier.</param>
		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			// The generated Guid is shown in "D" form, the same form Write uses for the Id
			// attribute.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("MissingId"), newId.ToString("D", CultureInfo.CurrentCulture)), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Logs a warning: <c>Moniker '{0}' is resolved to a link to which another moniker is already resolved to. Monikers with duplicate links will not be added.</c>
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> object that contains the log to write the message to.</param>
		/// <param name="moniker">Moniker that resolved to a duplicate link.</param>
		/// <remarks>This warning suggests that the monikers are possibly lost on deserialization.</remarks>
		public static void MonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (moniker == null)
			{
				throw new ArgumentNullException("moniker");
			}

			// Takes no reader. The file location, line and column are the ones stored on the
			// moniker when it was read.
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("MonikerResolvedToDuplicateLink"), moniker.MonikerName), moniker.Line, moniker.Column);
		}

		/// <summary>
		/// Logs warning: <c>The namespace '{0}' has no schema mapping in the XmlSchemaDirectory of the SerializationContext.</c>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="reader">The <see cref="XmlReader"/> that is used to read the document.</param>
		/// <param name="targetNamespace">Namespace for which the schema information is not found.</param>
		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (string.IsNullOrEmpty(targetNamespace))
			{
				throw new ArgumentNullException("targetNamespace");
			}

			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("NoSchema"), targetNamespace), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Logs a schema validation message as a warning.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="reader">The <see cref="XmlReader"/> that is used to read the document.</param>
		/// <param name="message">Specific schema validation error message.</param>
		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (string.IsNullOrEmpty(message))
			{
				throw new ArgumentNullException("message");
			}

			// The message is logged as given, with no resource lookup or formatting.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, message, reader as IXmlLineInfo);
		}

		/// <summary>
		/// Logs warning: <c>Unexpected Xml Element {0}.</c>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="reader">The <see cref="XmlReader"/> that is used to read the document.</param>
		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("UnexpectedXmlElement"), reader.Name), reader as IXmlLineInfo);
		}
		#endregion // Document level messages

		#region DomainClass level messages

		/// <summary>
		/// Logs error: <c>Moniker: {0} is already used by: {1} and {2}</c>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="moniker">The moniker that could not be resolved properly.</param>
		/// <param name="element1">The first element that contains the moniker.</param>
		/// <param name="element2">The second element that contains the moniker.</param>
		/// <remarks>This is an error.</remarks>
		public static void AmbiguousMoniker(SerializationContext serializationContext, string moniker, ModelElement element1, ModelElement element2)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (moniker == null)
			{
				throw new ArgumentNullException("moniker");
			}
			if (element1 == null)
			{
				throw new ArgumentNullException("element1");
			}
			if (element2 == null)
			{
				throw new ArgumentNullException("element2");
			}

			// Logged with no position. The two clashing elements are named instead.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AmbiguousMoniker"), moniker, SerializationUtilities.GetElementName(element1), SerializationUtilities.GetElementName(element2)), null);
		}

		/// <summary>
		/// Logs error: <c>Can't monikerize element of type '{0}'.</c>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="domainClassName">Name of the DomainClass.</param>
		public static void CannotMonikerizeElement(SerializationContext serializationContext, string domainClassName)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (string.IsNullOrEmpty(domainClassName))
			{
				throw new ArgumentNullException("domainClassName");
			}

			// Logged against the result with no location and with line and column 0, since no
			// reader is passed in.
			SerializationUtilities.AddMessage(serializationContext.Result, null, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("CannotMonikerizeElement"), domainClassName), 0, 0);
		}

		/// <summary>
		/// Logs error: <c>Dangling relationship: {0} detected. Missing to, from or Guid attribute.</c>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="reader">The <see cref="XmlReader"/> that is used to read the document.</param>
		/// <param name="relationshipType">The relationship type.</param>
		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipType)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (string.IsNullOrEmpty(relationshipType))
			{
				throw new ArgumentNullException("relationshipType");
			}

			// Logged as an error, unlike the document-level messages above, which are all
			// warnings.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("DanglingRelationship"), relationshipType), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Logs error: <c>'{0}' is not a valid value for the property '{1}' of type '{2}'.</c>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="reader">The <see cref="XmlReader"/> that is used to read the document.</param>
		/// <param name="propertyName">Name of the invalid property.</param>
		/// <param name="propertyType">Type of the property.</param>
		/// <param name="value">The value that could not be assigned to the property.</param>
		/// <remarks>This error means a value was attempted to be added to a property that is not valid and is error prone.</remarks>
		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (propertyType == null)
			{
				throw new ArgumentNullException("propertyType");
			}
			if (string.IsNullOrEmpty(propertyName))
			{
				throw new ArgumentNullException("propertyName");
			}
			if (null == value)
			{
				// Same null handling as IgnoredPropertyValue, but logged as an error.
				// CreateInstance and CreateMonikerInstance report malformed Guid text through this
				// method.
				value = "<null>";
			}

			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("InvalidPropertyValue"), value, propertyName, propertyType.Name), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Logs error: <c>Missing {0} attribute.</c>
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="reader">The <see cref="XmlReader"/> that is used to read the document.</param>
		/// <param name="monikerAttributeName">Attribute name.</param>
		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (string.IsNullOrEmpty(monikerAttributeName))
			{
				throw new ArgumentNullException("monikerAttributeName");
			}

			// Logged as an error. CreateMonikerInstance returns null right after calling this.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("MissingMoniker"), monikerAttributeName), reader as IXmlLineInfo);
		}

		/// <summary>
		/// Logs error: <c>Unable to resolve moniker: {0}.</c>
		/// </summary>
		/// <param name="serializationResult">The <see cref="SerializationResult"/> object that contains the log to write the message to.</param>
		/// <param name="moniker">Moniker that could not be resolved.</param>
		public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult == null)
			{
				throw new ArgumentNullException("serializationResult");
			}
			if (moniker == null)
			{
				throw new ArgumentNullException("moniker");
			}

			// Positioned like MonikerResolvedToDuplicateLink, but logged as an error rather than a
			// warning.
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("UnresolvedMoniker"), moniker.MonikerName), moniker.Line, moniker.Column);
		}
		#endregion // DomainClass level messages

		#region DomainModel level messages

		/// <summary>
		/// Logs an error when the version of the serialized file does not match the expected version.
		/// </summary>
		/// <param name="serializationContext">The <see cref="SerializationContext"/> object that contains the log to write the message to.</param>
		/// <param name="reader">The <see cref="XmlReader"/> that is used to read the document.</param>
		/// <param name="expectedVersion">Expected version of the Domain Model.</param>
		/// <param name="actualVersion">Actual version in the serialization file.</param>
		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			if (expectedVersion == null)
			{
				throw new ArgumentNullException("expectedVersion");
			}
			if (actualVersion == null)
			{
				throw new ArgumentNullException("actualVersion");
			}

			// Passes the actual version first and the expected version second. ToString(4) throws
			// unless both define all four parts.
			SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("VersionMismatch"), actualVersion.ToString(4), expectedVersion.ToString(4)), reader as IXmlLineInfo);
		}
		#endregion // DomainModel level messages

		#endregion
	}
	#endregion
}
