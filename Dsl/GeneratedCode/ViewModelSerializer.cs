/*
 * Reads and writes a ViewModel domain element as XML for the modeling framework's serializer
 * directory. Reading starts at Read. It fills the name, baseClass and comment attributes, then
 * walks the grouping child elements. Each group goes to a static helper that creates the embedding
 * or reference links and hands the inner XML to the serializer registered for each link's class.
 * TryCreateInstance and TryCreateMonikerInstance choose the serializer by tag name, using lookup
 * tables for descendant classes that are built on first use and cleared by Reset. Writing mirrors
 * reading: Write emits the tag, Id and attributes, then one grouping element per non-empty link
 * collection, and CalculateQualifiedName and GetMonikerQualifier build the reference strings from
 * the element's Name and its parent Model.
 */
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	/// <summary>
	/// Serializer for ViewModel.
	/// </summary>
	public class ViewModelSerializer : global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer
	{
		#region Constructor, State
		/// <summary>
		/// Constructor
		/// </summary>
		public ViewModelSerializer()
			: base()
		{
		}

		/// <summary>
		/// Maps an XML element tag name to a non-abstract descendant domain class of ViewModel, so
		/// that a tag other than "viewModel" can still be turned into an element. It stays null
		/// until TryCreateInstance first meets such a tag, and Reset sets it back to null.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a moniker tag name to a descendant domain class, filled on first use by
		/// TryCreateMonikerInstance. Unlike derivedClasses, this table does not leave out abstract
		/// classes.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion
		#region Double-Dispatch Entry Points
		/// <summary>
		/// Reset serializer to default state.  This is invoked when a new serializer is assigned to a directory.
		/// </summary>
		public override void Reset()
		{
			// The base state is reset before the lookup caches are dropped, so the whole
			// serializer returns to its default state together.
			base.Reset();
			// Both tables are built from the serializers held by a directory, so nulling them
			// makes the next lookup rebuild them against the directory now in use rather than keep
			// tag mappings taken from an earlier one.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion
		#region Element Serialization

		/// <summary>
		/// Tag name in the Xsd for element tags.
		/// </summary>
		public override string XmlTagName { [global::System.Diagnostics.DebuggerStepThrough] get { return "viewModel"; } }

		/// <summary>
		/// Tag name in the Xsd for moniker tags.
		/// </summary>
		public override string MonikerTagName { [global::System.Diagnostics.DebuggerStepThrough] get { return "viewModelMoniker"; } }

		/// <summary>
		/// Attribute name in the moniker/reference specifying the moniker
		/// </summary>
		public override string MonikerAttributeName { [global::System.Diagnostics.DebuggerStepThrough] get { return "name"; } }

		/// <summary>
		/// Top down read of the current element on an Xref reader.  This
		/// created the current element using the element factory, and determines
		/// if it is a root.  All information in child elements is also processed.
		/// </summary>
		/// <remarks>If this serializer is being called in reference mode during
		/// an Undo operation, the element has already been created and <paramref name="element"/>
		/// is non-null.
		/// This method does not do the reading for the element itself, that is delegated
		/// to the serializer for the correct exact type.</remarks>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element that will be populated from the stream.</param>
		/// <param name="reader">XML reader positioned on the opening tag for this element.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// All three arguments are checked before anything is read, so a null argument fails at
			// once instead of leaving the reader half advanced.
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
			// Attributes are read while the reader is still on the opening tag; once
			// SkipToFirstChild moves the reader forward, the attributes of this element can no
			// longer be read.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// A failure recorded while reading attributes skips all child processing, and only the
			// final Skip still runs so the reader leaves this element.
			if (!serializationContext.Result.Failed)
			{
				// An empty element such as a self-closing viewModel tag has no children, so the
				// code goes straight to the final Skip.
				if (!reader.IsEmptyElement)
				{
					// Moves the reader onto the first child element so that extensions and the
					// known groups can be read from there.
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// Extension data is read before the known child groups, through the shared
					// serialization helper.
					global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					// ReadElements consumes known groups and returns at the first tag it does not
					// know. For children viewModelProperty, foo and viewModelEvent, the first pass
					// reads the property group and stops at foo. The check below reports foo and
					// skips it, and the next pass reads the event group. The loop ends on a
					// failure, at end of input, or when the reader reaches the end tag.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						// Reaching this point with the reader still on an element means
						// ReadElements stopped at a tag it does not recognise, which is reported
						// as a message and not as a failure.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							// Unexpected Xml, report it and skip to the next one.
							global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// The unknown element and its whole subtree are skipped so the loop
							// can go on with the next sibling.
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Moves past this element's end tag, or past the empty element, so the caller finds
			// the reader on the next sibling. This happens even after a failure.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Get Properties from Xml
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement</param>
		/// <param name="reader">Xml reader to read from</param>
		protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// Base-class attributes are read first; the ViewModel attributes follow only if that
			// left the result unfailed.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// The element is cast once here and the three attribute blocks below assign to its
			// typed properties.
			ViewModel instanceOfViewModel = element as ViewModel;
			// Each attribute block is guarded by its own failure check, so a failure in one
			// attribute stops the rest from being read.
			if (!serializationContext.Result.Failed)
			{
				// ReadAttribute gives null when the attribute is absent, and in that case Name
				// keeps whatever value the element already has.
				string strName = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "name");
				if (strName != null)
				{
					string value;
					// A value that cannot be converted to string is not a hard failure. It is
					// reported as an ignored property value, the property is left unchanged, and
					// reading goes on.
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, strName, out value))
					{
						instanceOfViewModel.Name = value;
					}
					else
					{
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), strName);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				// Same handling as name: an absent baseClass attribute leaves the property
				// unchanged, and a value that cannot be converted is reported and ignored.
				string strBaseClass = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "baseClass");
				if (strBaseClass != null)
				{
					string value;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, strBaseClass, out value))
					{
						instanceOfViewModel.BaseClass = value;
					}
					else
					{
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "baseClass", typeof(string), strBaseClass);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				// Same handling for comment, which is read last. The write side omits an empty
				// comment, so an absent attribute is the normal case.
				string strComment = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "comment");
				if (strComment != null)
				{
					string value;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, strComment, out value))
					{
						instanceOfViewModel.Comment = value;
					}
					else
					{
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "comment", typeof(string), strComment);
					}
				}
			}
		}

		/// <summary>
		/// Read child elements from Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement</param>
		/// <param name="reader">Xml reader to read from</param>
		protected override void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// Base-class child elements are read first, and the ViewModel groups are read only
			// while the reader still sits on an element.
			base.ReadElements(serializationContext, element, reader);
			ViewModel instanceOfViewModel = element as ViewModel;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				ReadChildElements(serializationContext, instanceOfViewModel, reader);
			}
		}
		/// <summary>
		/// Reads consecutive grouping elements in any order and any number of times, choosing the
		/// helper by local name. Each known group is read and fully skipped before the loop
		/// continues. At the first unknown name the method returns with the reader still on that
		/// tag, so Read can report it.
		/// </summary>
		private static void ReadChildElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ViewModel element, System.Xml.XmlReader reader)
		{
		    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				// Every case ends with continue, so control only reaches the return after this
				// switch when the local name matches none of the six group tags.
				switch (reader.LocalName)
				{
					case "viewModelProperty":
					{
						// An empty group holds no items; skipping it moves to the next sibling
						// without calling the helper.
						if (reader.IsEmptyElement)
						{
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
							continue;
						}
						// Steps inside the group onto its first item, which is where the helper's
						// loop expects to start.
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
						// The helper reads items until it meets something that is not an element,
						// which is the group's end tag.
						ReadViewModelHasViewModelPropertyInstances(serializationContext, element, reader);
						// Moves past the group's end tag so the outer loop sees the next group or
						// the parent's end tag.
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						continue;
					}
					case "viewModelCommand":
					{
						// Same sequence as the property group: an empty group is skipped,
						// otherwise each item is read and the reader then moves past the group's
						// end tag.
						if (reader.IsEmptyElement)
						{
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
							continue;
						}
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
						ReadViewModelHasViewModelCommandInstances(serializationContext, element, reader);
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						continue;
					}
					case "viewModelNamespace":
					{
						// Same sequence for namespace items: skip when empty, otherwise step in,
						// read every item, and skip the end tag.
						if (reader.IsEmptyElement)
						{
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
							continue;
						}
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
						ReadViewModelHasViewModelNamespaceInstances(serializationContext, element, reader);
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						continue;
					}
					case "viewModelEvent":
					{
						// Same sequence for event items, each read through the event link helper.
						if (reader.IsEmptyElement)
						{
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
							continue;
						}
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
						ReadViewModelHasViewModelEventInstances(serializationContext, element, reader);
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						continue;
					}
					case "targetViewModel":
					{
						// This group holds Aggregate links from this element. Its helper also
						// accepts a bare moniker in place of a full link element.
						if (reader.IsEmptyElement)
						{
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
							continue;
						}
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
						ReadAggregateInstances(serializationContext, element, reader);
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						continue;
					}
					case "inheritTargetViewModel":
					{
						// This group holds Inherit links from this element and is read the same
						// way as targetViewModel, with a moniker fallback.
						if (reader.IsEmptyElement)
						{
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
							continue;
						}
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
						ReadInheritInstances(serializationContext, element, reader);
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						continue;
					}
				}
				//Unrecognized Element.
				return;
			}
		}
		/// <summary>
		/// Each item is first tried as the full relationship form, a ViewModelHasViewModelProperty
		/// link element. If that is not recognised, the item is tried as a bare ViewModelProperty.
		/// A bare property is accepted with a warning and attached through the collection. An item
		/// that matches neither is skipped without a message.
		/// </summary>
		private static void ReadViewModelHasViewModelPropertyInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ViewModel element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				// The link serializer is looked up for every item. Its TryCreateInstance returns
				// null unless the current tag is the link's own tag or a tag of one of its
				// descendants.
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer verifySerializer = serializationContext.Directory.GetSerializer(ViewModelHasViewModelProperty.DomainClassId);
				ViewModelHasViewModelProperty instanceOfViewModelHasViewModelProperty = verifySerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ViewModelHasViewModelProperty;
				if (instanceOfViewModelHasViewModelProperty != null)
				{
					// The ViewModel role is set before the link's content is read, so the link is
					// attached to this element while its nested property is read.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(instanceOfViewModelHasViewModelProperty, ViewModelHasViewModelProperty.ViewModelDomainRoleId, element);
					// The serializer is chosen by the domain class actually created, which can be
					// a descendant picked by tag name, and not by the base link class.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(instanceOfViewModelHasViewModelProperty.GetDomainClass().Id);
					serializer.Read(serializationContext, instanceOfViewModelHasViewModelProperty, reader);
				}
				else
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer verifySerializer1 = serializationContext.Directory.GetSerializer(ViewModelProperty.DomainClassId);
					ViewModelProperty instanceOfViewModelProperty = verifySerializer1.TryCreateInstance(serializationContext, reader, element.Partition) as ViewModelProperty;
					if (instanceOfViewModelProperty != null)
					{
						// The short form is reported as a warning only. The property is still
						// created and linked, so older or hand-written files still load.
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(ViewModelHasViewModelProperty));
						// Adding to the ViewModelProperty collection creates the embedding link
						// implicitly, since no link element was present in the XML.
						element.ViewModelProperty.Add(instanceOfViewModelProperty);
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer1 = serializationContext.Directory.GetSerializer(instanceOfViewModelProperty.GetDomainClass().Id);
						serializer1.Read(serializationContext, instanceOfViewModelProperty, reader);
					}
					else
					{
						// An item that is neither a link nor a property is skipped so the loop
						// moves on to the next item.
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>
		/// Same full-form-first pattern for commands: a ViewModelHasViewModelCommand link, else a
		/// bare ViewModelCommand added through the collection with a warning, else skipped.
		/// </summary>
		private static void ReadViewModelHasViewModelCommandInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ViewModel element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer verifySerializer = serializationContext.Directory.GetSerializer(ViewModelHasViewModelCommand.DomainClassId);
				ViewModelHasViewModelCommand instanceOfViewModelHasViewModelCommand = verifySerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ViewModelHasViewModelCommand;
				if (instanceOfViewModelHasViewModelCommand != null)
				{
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(instanceOfViewModelHasViewModelCommand, ViewModelHasViewModelCommand.ViewModelDomainRoleId, element);
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(instanceOfViewModelHasViewModelCommand.GetDomainClass().Id);
					serializer.Read(serializationContext, instanceOfViewModelHasViewModelCommand, reader);
				}
				else
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer verifySerializer1 = serializationContext.Directory.GetSerializer(ViewModelCommand.DomainClassId);
					ViewModelCommand instanceOfViewModelCommand = verifySerializer1.TryCreateInstance(serializationContext, reader, element.Partition) as ViewModelCommand;
					if (instanceOfViewModelCommand != null)
					{
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(ViewModelHasViewModelCommand));
						element.ViewModelCommand.Add(instanceOfViewModelCommand);
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer1 = serializationContext.Directory.GetSerializer(instanceOfViewModelCommand.GetDomainClass().Id);
						serializer1.Read(serializationContext, instanceOfViewModelCommand, reader);
					}
					else
					{
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>
		/// Same pattern for namespaces: a ViewModelHasViewModelNamespace link, else a bare
		/// ViewModelNamespace with a warning, else skipped.
		/// </summary>
		private static void ReadViewModelHasViewModelNamespaceInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ViewModel element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer verifySerializer = serializationContext.Directory.GetSerializer(ViewModelHasViewModelNamespace.DomainClassId);
				ViewModelHasViewModelNamespace instanceOfViewModelHasViewModelNamespace = verifySerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ViewModelHasViewModelNamespace;
				if (instanceOfViewModelHasViewModelNamespace != null)
				{
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(instanceOfViewModelHasViewModelNamespace, ViewModelHasViewModelNamespace.ViewModelDomainRoleId, element);
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(instanceOfViewModelHasViewModelNamespace.GetDomainClass().Id);
					serializer.Read(serializationContext, instanceOfViewModelHasViewModelNamespace, reader);
				}
				else
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer verifySerializer1 = serializationContext.Directory.GetSerializer(ViewModelNamespace.DomainClassId);
					ViewModelNamespace instanceOfViewModelNamespace = verifySerializer1.TryCreateInstance(serializationContext, reader, element.Partition) as ViewModelNamespace;
					if (instanceOfViewModelNamespace != null)
					{
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(ViewModelHasViewModelNamespace));
						element.ViewModelNamespace.Add(instanceOfViewModelNamespace);
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer1 = serializationContext.Directory.GetSerializer(instanceOfViewModelNamespace.GetDomainClass().Id);
						serializer1.Read(serializationContext, instanceOfViewModelNamespace, reader);
					}
					else
					{
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>
		/// Same pattern for events: a ViewModelHasViewModelEvent link, else a bare ViewModelEvent
		/// with a warning, else skipped.
		/// </summary>
		private static void ReadViewModelHasViewModelEventInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ViewModel element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer verifySerializer = serializationContext.Directory.GetSerializer(ViewModelHasViewModelEvent.DomainClassId);
				ViewModelHasViewModelEvent instanceOfViewModelHasViewModelEvent = verifySerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ViewModelHasViewModelEvent;
				if (instanceOfViewModelHasViewModelEvent != null)
				{
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(instanceOfViewModelHasViewModelEvent, ViewModelHasViewModelEvent.ViewModelDomainRoleId, element);
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(instanceOfViewModelHasViewModelEvent.GetDomainClass().Id);
					serializer.Read(serializationContext, instanceOfViewModelHasViewModelEvent, reader);
				}
				else
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer verifySerializer1 = serializationContext.Directory.GetSerializer(ViewModelEvent.DomainClassId);
					ViewModelEvent instanceOfViewModelEvent = verifySerializer1.TryCreateInstance(serializationContext, reader, element.Partition) as ViewModelEvent;
					if (instanceOfViewModelEvent != null)
					{
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(ViewModelHasViewModelEvent));
						element.ViewModelEvent.Add(instanceOfViewModelEvent);
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer1 = serializationContext.Directory.GetSerializer(instanceOfViewModelEvent.GetDomainClass().Id);
						serializer1.Read(serializationContext, instanceOfViewModelEvent, reader);
					}
					else
					{
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>
		/// Aggregate is a reference to another ViewModel, not an embedding. The short form is
		/// therefore a moniker element naming the target, not a nested element, and it is resolved
		/// through the ViewModel serializer's moniker support.
		/// </summary>
		private static void ReadAggregateInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ViewModel element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer verifySerializer = serializationContext.Directory.GetSerializer(Aggregate.DomainClassId);
				Aggregate instanceOfAggregate = verifySerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Aggregate;
				if (instanceOfAggregate != null)
				{
					// This element takes the source role, and the link's own serializer then reads
					// the rest of the link, including its target.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(instanceOfAggregate, Aggregate.SourceViewModelDomainRoleId, element);
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(instanceOfAggregate.GetDomainClass().Id);
					serializer.Read(serializationContext, instanceOfAggregate, reader);
				}
				else
				{
					// The target of the reference is a ViewModel, so the ViewModel serializer
					// decides whether the current tag is a moniker tag, such as viewModelMoniker.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer verifySerializer1 = serializationContext.Directory.GetSerializer(ViewModel.DomainClassId);
					global::Microsoft.VisualStudio.Modeling.Moniker instanceOfMoniker = verifySerializer1.TryCreateMonikerInstance(serializationContext, reader, element, Aggregate.DomainClassId, element.Partition);
					if (instanceOfMoniker != null)
					{
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Aggregate));
						// The link is created at once with the moniker as its target role player,
						// and the target element is found later by resolving the moniker's name.
						new Aggregate(element.Partition,
							new global::Microsoft.VisualStudio.Modeling.RoleAssignment(Aggregate.SourceViewModelDomainRoleId, element),
							new global::Microsoft.VisualStudio.Modeling.RoleAssignment(Aggregate.TargetViewModelDomainRoleId, instanceOfMoniker));
						// A moniker element carries its data in attributes that are already read,
						// so the reader only needs to pass over it.
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					else
					{
						// Also reached when CreateMonikerInstance returns null for a missing name
						// attribute, which has already been reported.
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				} // end-if-serializer valid
			}
		}
		/// <summary>
		/// Same handling as ReadAggregateInstances for Inherit links: a full link element is read
		/// through its serializer, and otherwise a ViewModel moniker becomes a new Inherit link
		/// with a warning.
		/// </summary>
		private static void ReadInheritInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ViewModel element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer verifySerializer = serializationContext.Directory.GetSerializer(Inherit.DomainClassId);
				Inherit instanceOfInherit = verifySerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Inherit;
				if (instanceOfInherit != null)
				{
					// This element takes the InheritSource role, and the link serializer reads the
					// target from the link's content.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(instanceOfInherit, Inherit.InheritSourceViewModelDomainRoleId, element);
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(instanceOfInherit.GetDomainClass().Id);
					serializer.Read(serializationContext, instanceOfInherit, reader);
				}
				else
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer verifySerializer1 = serializationContext.Directory.GetSerializer(ViewModel.DomainClassId);
					global::Microsoft.VisualStudio.Modeling.Moniker instanceOfMoniker = verifySerializer1.TryCreateMonikerInstance(serializationContext, reader, element, Inherit.DomainClassId, element.Partition);
					if (instanceOfMoniker != null)
					{
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Inherit));
						// The Inherit link is created from this element to the moniker target,
						// with the same later resolution as for Aggregate.
						new Inherit(element.Partition,
							new global::Microsoft.VisualStudio.Modeling.RoleAssignment(Inherit.InheritSourceViewModelDomainRoleId, element),
							new global::Microsoft.VisualStudio.Modeling.RoleAssignment(Inherit.InheritTargetViewModelDomainRoleId, instanceOfMoniker));
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					else
					{
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				} // end-if-serializer valid
			}
		}
		/// <summary>
		/// Attempts to create an instance of the type corresponding to the current element.  They can't
		/// all be created, just the ones that are bound to the Xml Schema.  Support for abstract and
		/// some code generated relationship types makes this more difficult.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Stream to read from</param>
		/// <param name="partition">Partition element should live in</param>
		/// <returns>A ModelElement, or null</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Returns null instead of throwing when the tag does not match, so callers can try
			// another class or the short form.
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
			// Stays null when the result has failed, the reader is at end of input, or the current
			// node is not an element.
			global::Microsoft.VisualStudio.Modeling.ModelElement retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string xmlElementName = reader.LocalName;
				// Check whether the element name matches the class name
				if (string.Compare(xmlElementName, XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					// An exact match on "viewModel" creates a plain ViewModel from the current
					// tag's Id attribute.
					retVal = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The descendant table is built only the first time a tag other than this
					// class's own tag is seen.
					if (this.derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedType;
					// A tag that matches no descendant leaves retVal null. A match means the
					// descendant's serializer creates the element, so the object has the
					// descendant's class.
					if (this.derivedClasses.TryGetValue(xmlElementName, out derivedType) && derivedType != null)
					{
						ViewModelSerializer serializer = serializationContext.Directory.GetSerializer(derivedType.Id)
							as ViewModelSerializer;
						// CreateInstance is protected, so it is called through the
						// ViewModelSerializer type on the serializer found for the descendant.
						retVal = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return retVal;
		}
		/// <summary>
		/// Create an instance of the element for this serializer. This method is only
		/// called if this is the correct serializer based on the current Tag.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Stream to read element(s) from</param>
		/// <param name="partition">Partition for element</param>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Reads the element's Id attribute; GetAttribute gives null when the attribute is
			// absent.
			string value = reader.GetAttribute("Id");
			try
			{
				// A missing or empty Id gets a fresh Guid, so an element with no Id still loads
				// but gets a new identity each time it is read. A malformed Id throws from the
				// Guid constructor and is handled by the catch blocks below.
				System.Guid id = string.IsNullOrEmpty(value) ? System.Guid.NewGuid() : new System.Guid(value);
				if (string.IsNullOrEmpty(value))
				{
					// The missing Id is reported as a message, and the element is still created
					// with the new Guid.
					global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				// The Id is set through a property assignment at creation, so the stored element
				// keeps the Guid read from the file and references to that Id stay valid.
				return new ViewModel(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, id));
			}
			catch (global::System.ArgumentNullException)
			{
				// Each Guid parsing exception is turned into an invalid-value message and the
				// method returns null. For example, an Id of "abc" throws FormatException, is
				// reported here, and yields no element.
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), value);
			}
			catch (global::System.FormatException)
			{
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), value);
			}
			catch (global::System.OverflowException)
			{
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), value);
			}
			// Reached only after a reported Id error; the caller receives null as if the tag had
			// not matched.
			return null;
		}

		/// <summary>
		/// Builds the tag table from every descendant of ViewModel in the domain data directory.
		/// Abstract classes are left out because no instance of them can be created, and classes
		/// with no serializer or an empty tag are left out too. Two descendants with the same tag
		/// make Dictionary.Add throw ArgumentException.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Uses the current-culture comparer, matching the current-culture comparison
			// TryCreateInstance uses against this class's own tag.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(ViewModel.DomainClassId);
			// With no descendants, or a null collection, the table stays empty and every lookup
			// for another tag gives null.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerived = baseClass.AllDescendants;
			if (allDerived != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derived in allDerived)
				{
					global::System.Type implClass = derived.ImplementationClass;
					// ImplementationClass is the .NET type of the domain class; abstract types are
					// skipped so CreateInstance is never reached for them.
					if (!implClass.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derived.Id);
						if (derivedSerializer != null)
						{
							string derivedTagName = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedTagName))
							{
								this.derivedClasses.Add(derivedTagName, derived);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Before calling this method, SerializationResult should have already been checked,
		/// and the parameters should not be null.
		/// </summary>
		/// <param name="serializationContext">Serialization information and result location.</param>
		/// <param name="reader">Reader to deserialize from.  The method will attempt
		/// to create the appropriate element</param>
		/// <param name="sourceRolePlayer">Element from which the Moniker query is begun</param>
		/// <param name="relDomainClassId">Class Id of the relationship containing the Moniker.</param>
		/// <param name="partition">Partition where the element should be created.</param>
		/// <returns>Element if one can be created otherwise, null.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Works like TryCreateInstance but for moniker tags, and returns a moniker instead of
			// an element; null means the tag is not a ViewModel moniker.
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
			// Stays null when the result has failed, the reader is at end of input, or the node is
			// not an element.
			global::Microsoft.VisualStudio.Modeling.Moniker retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string xmlElementName = reader.LocalName;
				// Check whether the element name matches the class name
				if (string.Compare(xmlElementName, MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					// An exact match on "viewModelMoniker" creates the moniker from the name
					// attribute.
					retVal = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// The moniker table is built on the first tag that is not this class's own
					// moniker tag.
					if (this.derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedType;
					// A descendant's moniker tag is handled by that descendant's serializer, and a
					// tag that matches none of them leaves the result null.
					if (this.derivedClassMonikers.TryGetValue(xmlElementName, out derivedType) && derivedType != null)
					{
						ViewModelSerializer serializer = serializationContext.Directory.GetSerializer(derivedType.Id)
							as ViewModelSerializer;
						retVal = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Create moniker and return it.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Stream to read from</param>
		/// <param name="sourceRolePlayer">Source element for the moniker element</param>
		/// <param name="relDomainClassId">Id of relationship that holds the reference</param>
		/// <param name="partition">Partition to create moniker sub-elements in</param>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The moniker's name attribute is read against the source role player through the
			// shared helper.
			string strValue = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// A missing or empty name is reported and null is returned, so the calling read helper
			// skips the element without creating a link.
			if (string.IsNullOrEmpty(strValue))
			{
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			// The reference string becomes a Moniker through the relationship's serializer, which
			// uses the source role player to qualify it.
			global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId)
				as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			global::Microsoft.VisualStudio.Modeling.Moniker retVal = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ViewModel.DomainClassId, strValue, partition.Store);
			// The source location is stored on the moniker so a reference that cannot be resolved
			// later can be reported with its file position.
			retVal.Location = serializationContext.Location;
			// Line and column are set only when the reader exposes IXmlLineInfo; otherwise they
			// keep their default values.
			System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
			if (lineInfo != null)
			{
				retVal.Line = lineInfo.LineNumber;
				retVal.Column = lineInfo.LinePosition;
			}
			return retVal;
		}
		/// <summary>
		/// Builds the moniker tag table in the same way as the element table. It does not check for
		/// abstract classes, because a reference only needs a name and does not create an instance.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Uses the same current-culture comparer as the comparison in
			// TryCreateMonikerInstance; a duplicate moniker tag makes Add throw.
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(ViewModel.DomainClassId);
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerived = baseClass.AllDescendants;
			if (allDerived != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derived in allDerived)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derived.Id);
					if (derivedSerializer != null)
					{
						string derivedTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedTagName))
						{
							this.derivedClassMonikers.Add(derivedTagName, derived);
						}
					}
				}
			}
		}
		/// <summary>
		/// Writes an Xml moniker that refers to an object by full identifier.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The Xml writer.</param>
		/// <param name="sourceRolePlayer">The role player from which the relationship is
		/// navigated.</param>
		/// <param name="relSerializer">The relationship serializer.  Use this serializer
		/// to determine the full identifier.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Writes a self-closing moniker element whose name attribute holds the reference
			// string built by the relationship serializer.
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
			// SerializeReference builds the reference text from the source role player and the
			// target element, and that text is what CreateMonikerInstance reads back.
			string value = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);
			global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, value);
			writer.WriteEndElement();
		}
		/// <summary>
		/// Write an element out. If rootElementSettings is specified then the
		/// xml writer has not already been positioned on a WriteStartElement for
		/// the instance being written.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">DomainModelElement to serialize.</param>
		/// <param name="writer">Xml writer to write to</param>
		/// <param name="rootElementSettings">Settings to apply if this is a root element.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// Writes the start tag, dslVersion, Id, attributes, extensions for a root, and child
			// groups, in that order, and always closes the element.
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
			// A root element written with a schema target namespace starts in that namespace and
			// declares the domain model namespaces on it.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
			// A nested element, or a root with no target namespace, gets a plain start tag.
			writer.WriteStartElement(this.XmlTagName);
			}
			// dslVersion is written only for root elements that supply a version, as its four-part
			// string.
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			// The Id is written in Guid "D" format, the hyphenated form that CreateInstance parses
			// back when reading.
			writer.WriteAttributeString("Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only for root elements, matching the ReadExtensions call that
			// Read makes after moving onto the first child.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			if (!serializationContext.Result.Failed)
			{
				// Child groups are written only if writing attributes or extensions did not fail.
				this.WriteElements(serializationContext, element, writer);
			}
			// The end tag is written even after a failure, so the writer's element nesting stays
			// balanced.
			writer.WriteEndElement();
		}
		/// <summary>
		/// Inject properties into Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">Xml writer</param>
		protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			// Base-class attributes come first, matching the order in
			// ReadPropertiesFromAttributes.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			ViewModel instanceOfViewModel = element as ViewModel;
			if (!serializationContext.Result.Failed)
			{
				string strName = instanceOfViewModel.Name;
				if (!serializationContext.Result.Failed)
				{
					// Name is written with no default-value check, unlike baseClass and comment
					// below.
					global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", strName);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string strBaseClass = instanceOfViewModel.BaseClass;
				// A null BaseClass is never written.
				if (!serializationContext.Result.Failed && strBaseClass != null)
				{
					// An empty BaseClass is omitted unless the context asks for default values to
					// be written. For example, "" is written only when
					// WriteOptionalPropertiesWithDefaultValue is true, while "ViewModelBase" is
					// always written.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(strBaseClass, string.Empty) != 0)
					{
						global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "baseClass", strBaseClass);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string strComment = instanceOfViewModel.Comment;
				// Comment is omitted whenever it is null or empty, whatever the default-value
				// option says, so reading such a file leaves Comment at its initial value.
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(strComment))
				{
					global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "comment", strComment);
				}
			}
		}
		/// <summary>
		/// Inject child Xml
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">Xml writer</param>
		protected override void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			// Base-class child elements are written first, then the ViewModel groups if nothing
			// has failed.
			base.WriteElements(serializationContext, element, writer);
			ViewModel instanceOfViewModel = element as ViewModel;
			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, instanceOfViewModel, writer);
			}
		}
		/// <summary>
		/// Writes one grouping element per relationship, and only when that relationship has links:
		/// property, command, namespace, event, targetViewModel, then inheritTargetViewModel. Each
		/// link is written by the serializer of its actual class, and each group's tag matches a
		/// case in ReadChildElements.
		/// </summary>
		private static void WriteChildElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, ViewModel element, System.Xml.XmlWriter writer)
		{
			System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty> elements = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty.GetLinksToViewModelProperty(element);
			// Empty relationships get no grouping element at all, which the reader accepts because
			// every group is optional.
			if (!serializationContext.Result.Failed && elements.Count > 0)
			{
				writer.WriteStartElement("viewModelProperty");
				foreach (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelProperty child in elements)
				{
					// A failure stops writing further links, but the group's end tag below is
					// still written.
					if (serializationContext.Result.Failed)
					{
						break;
					}
					// The serializer of the link's actual domain class writes the link element and
					// its nested property.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
					serializer.Write(serializationContext, child, writer);
				}
				writer.WriteEndElement();
			}
			System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand> elements1 = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand.GetLinksToViewModelCommand(element);
			// Same grouping for command links; an empty collection produces no viewModelCommand
			// element.
			if (!serializationContext.Result.Failed && elements1.Count > 0)
			{
				writer.WriteStartElement("viewModelCommand");
				foreach (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelCommand child in elements1)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
					serializer.Write(serializationContext, child, writer);
				}
				writer.WriteEndElement();
			}
			System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace> elements2 = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace.GetLinksToViewModelNamespace(element);
			// Same grouping for namespace links under a viewModelNamespace element.
			if (!serializationContext.Result.Failed && elements2.Count > 0)
			{
				writer.WriteStartElement("viewModelNamespace");
				foreach (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelNamespace child in elements2)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
					serializer.Write(serializationContext, child, writer);
				}
				writer.WriteEndElement();
			}
			System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent> elements3 = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent.GetLinksToViewModelEvent(element);
			// Same grouping for event links under a viewModelEvent element.
			if (!serializationContext.Result.Failed && elements3.Count > 0)
			{
				writer.WriteStartElement("viewModelEvent");
				foreach (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelHasViewModelEvent child in elements3)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
					serializer.Write(serializationContext, child, writer);
				}
				writer.WriteEndElement();
			}
			// Aggregate links where this element is the source, grouped under targetViewModel and
			// read back by ReadAggregateInstances.
			System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate> elements4 = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate.GetLinksToTargetViewModel(element);
			if (!serializationContext.Result.Failed && elements4.Count > 0)
			{
				writer.WriteStartElement("targetViewModel");
				foreach (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate child in elements4)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
					serializer.Write(serializationContext, child, writer);
				}
				writer.WriteEndElement();
			}
			// Inherit links where this element is the source, grouped under inheritTargetViewModel
			// and read back by ReadInheritInstances.
			System.Collections.ObjectModel.ReadOnlyCollection<global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit> elements5 = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit.GetLinksToInheritTargetViewModel(element);
			if (!serializationContext.Result.Failed && elements5.Count > 0)
			{
				writer.WriteStartElement("inheritTargetViewModel");
				foreach (global::Elvelio.MvvmLight.Tools.ViewModelDiagram.Inherit child in elements5)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
					serializer.Write(serializationContext, child, writer);
				}
				writer.WriteEndElement();
			}
		}
		/// <summary>
		/// Calculate the local part of a fully qualified reference.
		/// The string has not yet been encoded and escaped at this point.
		/// </summary>
		/// <param name="directory">Serializer directory for this model.</param>
		/// <param name="element">Element to calculate the fully qualified name for.
		/// The function can assume the model is non-null.</param>
		/// <returns>The fully qualified name including model name.  The string
		/// need not be hex encoded or escaped - this will be done when the string is
		/// added to the Xml.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// Builds the qualified name from the parent Model's qualified name and this element's
			// Name, joined with slashes.
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			ViewModel instanceOfViewModel = element as ViewModel;
			// The element's Name is the last part of the result, so renaming a ViewModel changes
			// the reference strings that point to it.
			string strName = instanceOfViewModel.Name;
			string parentQualifiedName = null;
			// A null Model leaves parentQualifiedName null, which takes the "/{Name}" branch
			// below.
			global::Microsoft.VisualStudio.Modeling.ModelElement model = instanceOfViewModel.Model;
			if (model != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(model.GetDomainClass().Id);
				// The parent's own serializer computes its qualified name, so the result follows
				// whatever naming rules the model class uses.
				parentQualifiedName = serializer.CalculateQualifiedName(directory, model);
			}
			if (string.IsNullOrEmpty(parentQualifiedName))
			{
				// With no parent name, a Name of "Main" gives "/Main".
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "/{0}", strName);
			}
			else if (global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(parentQualifiedName))
			{
				// A parent name that is already fully qualified is joined directly, so "/Root" and
				// "Main" give "/Root/Main".
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", parentQualifiedName, strName);
			}
			else
			{
				// A parent name that is not fully qualified gets a leading slash, so "Root" and
				// "Main" give "/Root/Main".
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", parentQualifiedName, strName);
			}
		}

		/// <summary>
		/// Gets the monikerQualifier for a ViewModel.
		/// </summary>
		/// <param name="directory">The Serializer Directory.</param>
		/// <param name="element">Element to get the Key For.</param>
		/// <returns>The qualifier of the parent model, or an empty string if there is no parent model.</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// Delegates to the parent Model's serializer, so every ViewModel under one model
			// shares that model's qualifier.
			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}
			
			ViewModel instanceOfViewModel = element as ViewModel;
			global::Microsoft.VisualStudio.Modeling.ModelElement model = instanceOfViewModel.Model;
			if (model != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(model.GetDomainClass().Id);
				return serializer.GetMonikerQualifier(directory, model);
			}
			// An element with no parent Model has an empty qualifier.
			return string.Empty;
		}
		#endregion
	}
}
