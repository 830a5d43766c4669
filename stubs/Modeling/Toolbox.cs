// Stand-ins for the toolbox pieces the toolbox helper of Dsl uses: the Modeling SDK's
// ModelingToolboxItem (Microsoft.VisualStudio.Modeling.Design), and System.Drawing.Design's
// ToolboxItemContainer, whose members Mono 6.8 leaves unimplemented (its constructor throws
// NotImplementedException); projects that use this one don't reference System.Drawing.Design.dll.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;

namespace Microsoft.VisualStudio.Modeling.Design
{
	/// <summary>A toolbox item that carries the element group prototype its tool creates, and its filters.</summary>
	[Serializable]
	public class ModelingToolboxItem : System.Drawing.Design.ToolboxItem
	{
		public ModelingToolboxItem(string id, int position, string displayName, Bitmap bitmap, string tabNameId, string tabName,
			string f1Keyword, string tooltip, ElementGroupPrototype prototype, ToolboxItemFilterAttribute[] filter)
		{
			Id = id;
			Position = position;
			DisplayName = displayName;
			Bitmap = bitmap;
			TabName = tabName;
			Description = tooltip;
			Prototype = prototype;
			Filter = filter;
		}

		public string Id { get; private set; }
		public int Position { get; private set; }
		public string TabName { get; private set; }
		public ElementGroupPrototype Prototype { get; private set; }

		/// <summary>Writes the item's id and prototype with what the toolbox item writes.</summary>
		protected override void Serialize(SerializationInfo info, StreamingContext context)
		{
			base.Serialize(info, context);
			info.AddValue("Id", Id);
			info.AddValue("Prototype", Prototype);
		}

		/// <summary>Reads the item back from what Serialize wrote.</summary>
		protected ModelingToolboxItem(SerializationInfo info, StreamingContext context)
		{
			Deserialize(info, context);
		}

		/// <summary>Reads the item's id and prototype with what the toolbox item reads.</summary>
		protected override void Deserialize(SerializationInfo info, StreamingContext context)
		{
			base.Deserialize(info, context);
			Id = info.GetString("Id");
			Prototype = (ElementGroupPrototype)info.GetValue("Prototype", typeof(ElementGroupPrototype));
		}
	}
}

namespace System.Drawing.Design
{
	/// <summary>Holds a toolbox item and gives it as data in the toolbox item container formats.</summary>
	[Serializable]
	public class ToolboxItemContainer
	{
		private const string Format = "CF_TOOLBOXITEMCONTAINER";
		private readonly ToolboxItem item;

		public ToolboxItemContainer(ToolboxItem item)
		{
			this.item = item;
		}

		public IDataObject ToolboxData
		{
			get
			{
				DataObject data = new DataObject();
				data.SetData(Format, this);
				data.SetData(Format + "_HASH", GetHashCode());
				data.SetData(Format + "_CONTENTS", item);
				return data;
			}
		}

		/// <summary>
		/// The creators are ignored and the held item is returned as it is, whereas
		/// System.Drawing.Design's container can have a creator that matches the data's format
		/// build the item.
		/// </summary>
		public ToolboxItem GetToolboxItem(System.Collections.ICollection creators)
		{
			return item;
		}
	}
}
