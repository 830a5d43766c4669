// Stand-in for the Modeling SDK's diagrams (Microsoft.VisualStudio.Modeling.Diagrams): the view's
// mouse action, connect actions and connection types, written from the calls of Dsl
// (ConnectActions.cs, ShapesAndConnectors.cs, Diagram.cs). There is no mouse: the view keeps the
// toolbox item chosen for it (the toolbox service's selection) and the mouse action the diagram gives
// it; no shape is ever pressed (MouseDownHitShape is null), no state has a cursor of its own (the
// cursor is the current one), and a drag between two shapes is a call (Drag).
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>The states of a connect action that a cursor is asked for.</summary>
	public enum ConnectActionCursor
	{
		SearchingSource,
		SearchingTarget,
		Source,
		Target
	}

	/// <summary>The view that shows a diagram: the toolbox item chosen for it and its mouse action.</summary>
	public class DiagramClientView
	{
		/// <summary>The toolbox item chosen in the toolbox, or null (the pointer).</summary>
		public ToolboxItem SelectedToolboxItem { get; set; }

		/// <summary>The action the mouse takes in the view, or null (the pointer's).</summary>
		public MouseAction ActiveMouseAction { get; set; }

		/// <summary>Whether the chosen toolbox item carries a filter of the given string.</summary>
		public bool SelectedToolboxItemSupportsFilterString(string filterString)
		{
			return SelectedToolboxItem != null && SelectedToolboxItem.Filter.OfType<ToolboxItemFilterAttribute>().Any(f => f.FilterString == filterString);
		}
	}

	/// <summary>A mouse event on a view of a diagram.</summary>
	public class DiagramPointEventArgs : EventArgs
	{
		public DiagramPointEventArgs(DiagramClientView diagramClientView)
		{
			DiagramClientView = diagramClientView;
		}

		public DiagramClientView DiagramClientView { get; private set; }
	}

	/// <summary>What the mouse does in a view of a diagram.</summary>
	public abstract class MouseAction
	{
	}

	/// <summary>What is painted while a connection is made: nothing here.</summary>
	public class PaintFeedbackArgs
	{
	}

	/// <summary>
	/// A kind of connection a connect action makes: whether it can be made between two shapes, and making it.
	/// </summary>
	public class ConnectionType
	{
		protected ConnectionType()
		{
		}

		/// <summary>Whether a connection can start at the source (target null) or join the source to the target: a derived type asks its builder.</summary>
		public virtual bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
		{
			return true;
		}

		public virtual bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return true;
		}

		/// <summary>Makes the connection; a derived type makes the model link between the shapes' elements.</summary>
		public virtual void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
		{
		}
	}

	/// <summary>
	/// The action that connects two shapes on a diagram with one of its connection types.
	/// </summary>
	public class ConnectAction : MouseAction
	{
		/// <summary>An action on the diagram; the flag (true in Dsl) changes nothing here.</summary>
		public ConnectAction(Diagram diagram, bool flag)
		{
			Diagram = diagram;
		}

		public Diagram Diagram { get; private set; }

		/// <summary>The shape on which the mouse went down: none, as there is no mouse.</summary>
		public ShapeElement MouseDownHitShape
		{
			get { return null; }
		}

		/// <summary>The cursor: the current one.</summary>
		public virtual Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			return currentCursor;
		}

		/// <summary>The cursor for a state: none of its own.</summary>
		protected virtual Cursor GetCursorFromCursorType(ConnectActionCursor connectActionCursor)
		{
			return null;
		}

		/// <summary>
		/// A drag with this action from the source shape to the target shape: the first of the action's connection types
		/// that can join the source to the target makes the connection, in a transaction.
		/// </summary>
		/// <returns>Whether a connection was made.</returns>
		public bool Drag(ShapeElement sourceShape, ShapeElement targetShape)
		{
			string warning = string.Empty;
			foreach (ConnectionType connectionType in GetConnectionTypes(sourceShape, targetShape))
			{
				if (connectionType.CanCreateConnection(sourceShape, targetShape, ref warning))
				{
					using (Transaction transaction = Diagram.Store.TransactionManager.BeginTransaction("Create connection"))
					{
						connectionType.CreateConnection(sourceShape, targetShape, new PaintFeedbackArgs());
						transaction.Commit();
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>The connection types the action offers between the shapes.</summary>
		protected virtual ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return new ConnectionType[0];
		}

		/// <summary>A derived action releases its cursors here; nothing disposes an action.</summary>
		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
