/*
 * Reads and writes ViewModelProperty model elements as XML. When loading, TryCreateInstance picks
 * the class from the tag and CreateInstance makes the element under the Id in that tag. Read then
 * fills the element's properties from attributes and walks its child elements. A reference to an
 * element goes through TryCreateMonikerInstance and CreateMonikerInstance, which build a Moniker
 * keyed by the GUID text so the reference can be resolved later. When saving, Write calls
 * WritePropertiesAsAttributes and WriteElements, and WriteMoniker writes a reference tag holding
 * CalculateQualifiedName's GUID string. Tags of derived classes go through two lookup tables that
 * are built on first use and cleared by Reset.
 */
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// ViewModelPropertySerializer provides custom serialization logic for ViewModelProperty.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("DslModeling", "2.0.0.0")]
	public class ViewModelPropertySerializer : DomainClassXmlSerializer
	{
		#region Private Data

		/// <summary>
		/// Lookup table from XML tag names to derived domain classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Lookup table from moniker tag names to derived domain classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Private Data

		#region Constructors and Destructor

		/// <summary>
		/// ViewModelPropertySerializer Constructor.
		/// </summary>
		public ViewModelPropertySerializer()
		{
		}
		#endregion // Constructors and Destructor

		#region ViewModelPropertySerializer Methods

		/// <summary>
		/// Reset method for ViewModelPropertySerializer.
		/// </summary>
		public override void Reset()
		{
			// Dropping both tables makes the next TryCreateInstance or TryCreateMonikerInstance
			// rebuild them from the directory. The directory hands out one reused serializer per
			// domain class, so the tables stay as built until this runs.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		/// <summary>
		/// Gets the XmlTagName for ViewModelPropertySerializer.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// TryCreateInstance compares a tag's local name with this string using
				// current-culture, case-sensitive comparison, and Write uses it as the element
				// name. Changing it stops files already written from being recognised.
				return "viewModelProperty";
			}
		}

		/// <summary>
		/// Gets the MonikerTagName for ViewModelPropertySerializer.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is the tag of the reference element that WriteMoniker writes and
				// TryCreateMonikerInstance matches.
				return "viewModelPropertyMoniker";
			}
		}

		/// <summary>
		/// Gets the MonikerAttributeName for ViewModelPropertySerializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This attribute carries the referenced element's GUID. CreateMonikerInstance
				// reads it and WriteMoniker writes it, and it has the same name that Write and
				// CreateInstance use for an element's own Id.
				return "Id";
			}
		}

		/// <summary>
		/// Serialization for ViewModelProperty.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ViewModelProperty instance to be serialized</param>
		/// <param name="reader">XmlReader to deserialize from</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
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

			// Attributes are read first, while the reader still sits on the start tag; once
			// SkipToFirstChild moves inside the element they are no longer at hand.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read child elements unless the element is empty.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Moves into the element to its first child element or to its end tag, passing
				// over text and whitespace in between.
				SerializationUtilities.SkipToFirstChild(reader);

				// Extension data gets the first look at the children, before ReadElements runs.
				ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

				// Each pass either lets ReadElements consume children or, if the reader is still
				// on an element afterwards, reports that element and skips its whole subtree, so
				// the reader always advances. The base ReadElements reads nothing, so every child
				// left over after ReadExtensions is reported as an UnexpectedXmlElement. The loop
				// ends at the end tag, at end of file, or on failure.
				while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
				{
					this.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed &&
						!reader.EOF &&
						(reader.NodeType == System.Xml.XmlNodeType.Element))
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}

			// Moves past the end tag, or past an empty element, to the next sibling element or the
			// parent's end tag, even after a failure. Example: for <viewModelProperty Id="…"
			// name="Count"/> the child block is skipped because IsEmptyElement is true, and this
			// single Read moves beyond the tag.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Inflate ViewModelProperty from XmlReader by using attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ViewModelProperty instance to fill</param>
		/// <param name="reader">XmlReader to read attributes from</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// The base reads nothing here; customElement is the same element, cast so its domain
			// properties can be set.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			ViewModelProperty customElement = element as ViewModelProperty;
			// Each attribute follows one pattern. A missing attribute (ReadAttribute returns null)
			// leaves the property at its current value. Text that converts is assigned, and text
			// that doesn't is reported through IgnoredPropertyValue while the property is kept.
			// Every block re-checks Failed first, so once the load has failed the remaining
			// attributes are not read.
			if (!serializationContext.Result.Failed)
			{
				// The attribute names are case-sensitive and must match the ones
				// WritePropertiesAsAttributes writes.
				string attributeValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "attribute");
				if (attributeValue != null)
				{
					string value;
					// For string properties the text converts unchanged, so this branch succeeds
					// for any text, including an empty value.
					if (SerializationUtilities.TryGetValue(serializationContext, attributeValue, out value))
					{
						customElement.Attribute = value;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "attribute", typeof(string), attributeValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string attributeValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "name");
				if (attributeValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue(serializationContext, attributeValue, out value))
					{
						customElement.Name = value;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), attributeValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string attributeValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "type");
				if (attributeValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue(serializationContext, attributeValue, out value))
					{
						customElement.Type = value;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "type", typeof(string), attributeValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string attributeValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "comment");
				if (attributeValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue(serializationContext, attributeValue, out value))
					{
						customElement.Comment = value;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "comment", typeof(string), attributeValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string attributeValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "multiplicity");
				if (attributeValue != null)
				{
					// The enum's type converter parses the text. Text that names no member of
					// Multiplicty is reported as ignored, and Multiplicity keeps its value.
					global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty value;
					if (SerializationUtilities.TryGetValue(serializationContext, attributeValue, out value))
					{
						customElement.Multiplicity = value;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "multiplicity", typeof(global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty), attributeValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string attributeValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "needsInitialize");
				if (attributeValue != null)
				{
					// Only "true" or "false", in any letter case, convert. Values such as "1",
					// "yes" or an empty string make TryGetValue return false, and they are
					// reported as ignored.
					bool value;
					if (SerializationUtilities.TryGetValue(serializationContext, attributeValue, out value))
					{
						customElement.NeedsInitialize = value;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "needsInitialize", typeof(bool), attributeValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string attributeValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "needsCleanup");
				if (attributeValue != null)
				{
					// NeedsCleanup follows the same boolean rule as needsInitialize above.
					bool value;
					if (SerializationUtilities.TryGetValue(serializationContext, attributeValue, out value))
					{
						customElement.NeedsCleanup = value;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "needsCleanup", typeof(bool), attributeValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string attributeValue = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "initialValue");
				if (attributeValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue(serializationContext, attributeValue, out value))
					{
						customElement.InitialValue = value;
					}
					else
					{
						ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "initialValue", typeof(string), attributeValue);
					}
				}
			}
		}

		/// <summary>
		/// ReadElements method for ViewModelPropertySerializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to read into.</param>
		/// <param name="reader">XmlReader to read from.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// The base reads no children, so Read's loop reports every child element that is still
			// present afterwards.
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Try to create a ModelElement instance for ViewModelProperty.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to get the local name and namespace URI</param>
		/// <param name="partition">Partition to create the ModelElement into.</param>
		/// <returns>ModelElement instance</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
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

			// The result stays null when the context has failed, when the reader is not on an
			// element, or when the tag names neither this class nor a listed derived class. An
			// unknown tag therefore gives null, not an exception.
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string tagName = reader.LocalName;
				// Current-culture comparison is case-sensitive: "ViewModelProperty" does not match
				// "viewModelProperty".
				if (String.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The derived-class table is built at the first tag that isn't this class's
					// own, and it is kept until Reset.
					if (this.derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo = null;
					if (this.derivedClasses.TryGetValue(tagName, out derivedClassInfo) && (derivedClassInfo != null))
					{
						// The derived class's serializer comes from the directory, which caches
						// one per class. It must be a ViewModelPropertySerializer for this cast to
						// yield a serializer, and its CreateInstance makes the derived element.
						ViewModelPropertySerializer realSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ViewModelPropertySerializer;
						element = realSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Create a ModelElement instance for ViewModelProperty.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to get the instance id from</param>
		/// <param name="partition">Partition to create the ModelElement into.</param>
		/// <returns>ModelElement instance</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			string idAttribute = reader.GetAttribute("Id");
			try
			{
				Guid id;
				// A missing or empty Id gets a fresh GUID and a MissingId message, so the element
				// is still created.
				if (String.IsNullOrEmpty(idAttribute))
				{
					id = Guid.NewGuid();
					ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// Guid(string) accepts forms such as 32 hex digits with or without hyphens,
					// braces or parentheses. Any other text throws FormatException, which is
					// caught below; the method then reports InvalidPropertyValue and returns null.
					id = new Guid(idAttribute);
				}
				// The Id is given through a property assignment at construction, so the element is
				// created under the Id the file records.
				return new ViewModelProperty(partition,
					new PropertyAssignment(ElementFactory.IdPropertyAssignment, id)
				);
			}
			catch (ArgumentNullException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttribute);
			}
			catch (FormatException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttribute);
			}
			catch (OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttribute);
			}
			// This is reached only after one of the catches has reported the bad Id.
			return null;
		}

		/// <summary>
		/// Construct lookup table for this class' derived class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Keys use current-culture comparison, the same comparison TryCreateInstance uses for
			// its own tag.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ViewModelProperty.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDescendants)
				{
					Type derivedClassImplementationClass = derivedClassInfo.ImplementationClass;
					// Abstract descendants get no entry, since no element of an abstract class can
					// be created.
					if (derivedClassImplementationClass.IsAbstract)
					{
						continue;
					}
					// A descendant with no registered serializer, or whose XmlTagName is empty,
					// gets no entry, and TryCreateInstance then returns null for its tag.
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedClassSerializer != null)
					{
						string derivedClassXmlTagName = derivedClassSerializer.XmlTagName;
						if (!String.IsNullOrEmpty(derivedClassXmlTagName))
						{
							// Dictionary.Add throws ArgumentException if two descendants have the
							// same tag name.
							this.derivedClasses.Add(derivedClassXmlTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion // ViewModelPropertySerializer Methods

		#region Moniker Reading Methods

		/// <summary>
		/// Try to create a Moniker element for ViewModelProperty given its XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to get the local name and namespace URI</param>
		/// <param name="sourceRolePlayer">ModelElement owner of the collection being deserialized and ModelRelationship.Source of the moniker being deserialized</param>
		/// <param name="relDomainClassId">ModelRelationship.DomainClassId of the ModelRelationship containing the moniker being deserialized</param>
		/// <param name="partition">Partition to create the ModelElement into.</param>
		/// <returns>Moniker instance</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Partition is checked")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Partition is checked")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3", Justification = "Partition is checked")]
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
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

			// The result stays null when the context has failed, when the reader is not on an
			// element, or when the tag matches neither this class's moniker tag nor a listed
			// derived one.
			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string tagName = reader.LocalName;
				if (String.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// The moniker table is built on the first foreign tag and kept until Reset.
					if (this.derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo derivedClassInfo = null;
					if (this.derivedClassMonikers.TryGetValue(tagName, out derivedClassInfo) && (derivedClassInfo != null))
					{
						// The derived serializer must be a ViewModelPropertySerializer for this
						// cast to yield one; its CreateMonikerInstance builds the moniker.
						ViewModelPropertySerializer realSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ViewModelPropertySerializer;
						moniker = realSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create a Moniker element for ViewModelProperty given its XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to get the moniker from</param>
		/// <param name="sourceRolePlayer">ModelElement owner of the collection being deserialized and ModelRelationship.Source of the moniker being deserialized</param>
		/// <param name="relDomainClassId">ModelRelationship.DomainClassId of the ModelRelationship containing the moniker being deserialized</param>
		/// <param name="partition">Partition to create the ModelElement into.</param>
		/// <returns>Moniker instance</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Partition is checked")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// sourceRolePlayer, the element that holds the reference, is passed to ReadAttribute
			// as the element the attribute belongs to.
			string monikerAttribute = ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty attribute logs MissingMoniker and yields no moniker.
			if (String.IsNullOrEmpty(monikerAttribute))
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			try
			{
				// Parsing and re-formatting in "D" form normalises the text. For example,
				// "{AB12…}" in braces and upper case becomes lower-case hyphenated text without
				// braces, the same form CalculateQualifiedName writes, so the resolver's
				// case-sensitive name lookup can match it.
				Guid id = new Guid(monikerAttribute);
				monikerAttribute = id.ToString("D", CultureInfo.CurrentCulture);
				// The key carries the relationship being read and ViewModelProperty's class id.
				// ResolveMoniker returns a named element only if its class is ViewModelProperty or
				// derives from it.
				Moniker moniker = new Moniker(new MonikerKey(monikerAttribute, relDomainClassId, ViewModelProperty.DomainClassId, partition.Store), partition.Store);
				// Location is the file being loaded, taken from the context.
				moniker.Location = serializationContext.Location;
				// The moniker records where it was read when the reader tracks line positions;
				// otherwise Line and Column stay 0.
				global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (FormatException)
			{
				// monikerAttribute still holds the raw text here, because the reassignment above
				// runs only after a successful parse.
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerAttribute);
				return null;
			}
			catch (OverflowException)
			{
				ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), monikerAttribute);
				return null;
			}
		}

		/// <summary>
		/// Construct lookup table for this class' derived class monikers.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength", MessageId = "System.String.Length", Justification = "Use IsNullOrEmpty method")]
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// This table is built like the instance table but keyed by each descendant's
			// MonikerTagName, and abstract descendants are not skipped. A repeated moniker tag
			// makes Add throw ArgumentException.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ViewModelProperty.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDescendants)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedClassSerializer != null)
					{
						string derivedClassMonikerXmlTagName = derivedClassSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(derivedClassMonikerXmlTagName))
						{
							derivedClassMonikers.Add(derivedClassMonikerXmlTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion // Moniker Reading Methods

		#region Serialization Methods

		/// <summary>
		/// Serializes a moniker for a ViewModelProperty instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ViewModelProperty instance to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized information to.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relSerializer">DomainRelationshipSerializer for current relationship</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Element is checked")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Element is checked")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3", Justification = "Element is checked")]
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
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
			// The qualified name is the element's GUID in "D" form, giving
			// <viewModelPropertyMoniker Id="xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx"/>.
			// CreateMonikerInstance parses that back on load. sourceRolePlayer and relSerializer
			// are only checked for null.
			string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(this.MonikerTagName);
			ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		#endregion // Serialization Methods

		#region Write Methods

		/// <summary>
		/// Serialization method for the ViewModelPropertySerializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to write.</param>
		/// <param name="writer">XmlWriter to write serialized information to.</param>
		/// <param name="rootElementSettings">Root element settings.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Element is checked")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Element is checked")]
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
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
			// Only a root write with a schema namespace puts the element in that namespace and
			// declares the other domain models' namespaces as xmlns:dm0, xmlns:dm1 and so on. A
			// nested write passes null settings and gets a plain tag.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// The Id is written whatever its value; CreateInstance recreates the element under it,
			// and WriteMoniker's references carry the same string.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extension data is written only for a root write, not when the element is written
			// nested.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			// The end tag is written even after a failure, which keeps the writer's element
			// nesting balanced.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serialize the properties of ViewModelProperty as an XmlWriter attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized information to.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength", MessageId = "System.String.Length", Justification = "Use IsNullOrEmpty method")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			// The base writes nothing here. Attribute, Comment and InitialValue are written only
			// when non-empty. Name, Type, Multiplicity, NeedsInitialize and NeedsCleanup are left
			// out when their text equals the default, unless
			// WriteOptionalPropertiesWithDefaultValue is set.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			ViewModelProperty customElement = element as ViewModelProperty;
			
			if (!serializationContext.Result.Failed)
			{
				string propertyValue = customElement.Attribute;
				if (!serializationContext.Result.Failed && !String.IsNullOrEmpty(propertyValue))
				{
					ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "attribute", propertyValue);
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string propertyValue = customElement.Name;
				if (!serializationContext.Result.Failed)
				{
					// A null Name writes nothing. An empty Name differs from the default and is
					// written as name="".
					if (propertyValue != null)
					{
						// The comparison is ordinal, so only exactly "Property" is left out; a
						// Name of "property" is written. On load an absent name leaves the new
						// element's own Name, so omitting it keeps the value only if a new
						// ViewModelProperty starts as "Property".
						string defaultValue = "Property";
						if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(propertyValue, defaultValue) != 0)
						{
							ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", propertyValue);
						}
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string propertyValue = customElement.Type;
				if (!serializationContext.Result.Failed)
				{
					if (propertyValue != null)
					{
						// Example: a Type of "int" is left out, while "Int32" is written as
						// type="Int32".
						string defaultValue = "int";
						if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(propertyValue, defaultValue) != 0)
						{
							ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "type", propertyValue);
						}
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string propertyValue = customElement.Comment;
				if (!serializationContext.Result.Failed && !String.IsNullOrEmpty(propertyValue))
				{
					ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "comment", propertyValue);
				}
			}

			if (!serializationContext.Result.Failed)
			{
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Multiplicty propertyValue = customElement.Multiplicity;
				// The enum is written as its type converter's text and compared ordinally with
				// "One".
				string stringValue = SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					string defaultValue = "One";
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, defaultValue) != 0)
					{
						ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "multiplicity", stringValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				bool propertyValue = customElement.NeedsInitialize;
				// GetString writes booleans in lower case through XmlConvert. True therefore gives
				// "true" and is left out, while false is written as needsInitialize="false", which
				// ReadPropertiesFromAttributes accepts back.
				string stringValue = SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					string defaultValue = "true";
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, defaultValue) != 0)
					{
						ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "needsInitialize", stringValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				// NeedsCleanup follows the same rule as NeedsInitialize: only false is written
				// unless defaults are requested.
				bool propertyValue = customElement.NeedsCleanup;
				string stringValue = SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					string defaultValue = "true";
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, defaultValue) != 0)
					{
						ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "needsCleanup", stringValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				string propertyValue = customElement.InitialValue;
				// An empty InitialValue is not written, so a null value and an empty value both
				// leave no attribute in the file.
				if (!serializationContext.Result.Failed && !String.IsNullOrEmpty(propertyValue))
				{
					ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "initialValue", propertyValue);
				}
			}
		}

		/// <summary>
		/// Serialize the child elements of ViewModelProperty.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized information to.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Element is checked")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Element is checked")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			// The base writes no child elements, so a ViewModelProperty has none.
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion // Write Methods

		#region CalculateQualifiedName and GetMonikerQualifier Methods

		/// <summary>
		/// Calculate qualified name for Id.
		/// </summary>
		/// <param name="directory">Directory to use.</param>
		/// <param name="element">ModelElement to calculate qualified name for.</param>
		/// <returns>Qualified name.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Directory is checked")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Element is checked")]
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
			ViewModelProperty customElement = element as ViewModelProperty;
			// The qualified name is just the GUID in "D" form, so references do not depend on Name
			// and still resolve after a rename.
			return customElement.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Gets monikers qualifier.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory instance.</param>
		/// <param name="element">ModelElement instance.</param>
		/// <returns>Qualified name from monikers qualifying properties, if any; otherwise string.Empty.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Directory is checked")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Element is checked")]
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
			// Monikers here are bare GUIDs, so there is no qualifier to add.
			return string.Empty;
		}
		#endregion // CalculateQualifiedName and GetMonikerQualifier Methods
	}
}
