// Stand-in for the Modeling SDK's diagrams (Microsoft.VisualStudio.Modeling.Diagrams): connect
// actions and connection types, written from the calls of 001_Dsl (ConnectActions.cs,
// ShapesAndConnectors.cs). There is no mouse: no shape is ever pressed (MouseDownHitShape is null),
// and the cursor is the one the action gives for the state it is in, or the current one.
using System;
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

		/// <summary>Whether a connection can start at the source (target null) or join the source to the target.</summary>
		public virtual bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
		{
			return sourceShapeElement != null;
		}

		public virtual bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return sourceShapeElement != null && targetShapeElement != null;
		}

		/// <summary>Makes the connection; a derived type makes the model link between the shapes' elements.</summary>
		public virtual void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
		{
		}
	}

	/// <summary>
	/// The action that connects two shapes on a diagram with one of its connection types.
	/// </summary>
	public class ConnectAction : IDisposable
	{
		/// <summary>An action on the diagram; the flag (true in 001) changes nothing here.</summary>
		public ConnectAction(Diagram diagram, bool flag)
		{
			Diagram = diagram;
		}

		public Diagram Diagram { get; private set; }

		/// <summary>The shape on which the mouse went down: none, as there is no mouse.</summary>
		public ShapeElement MouseDownHitShape { get; private set; }

		/// <summary>The cursor for the action's state (searching for a source until a shape is pressed), else the current one.</summary>
		public virtual Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			Cursor cursor = GetCursorFromCursorType(MouseDownHitShape == null ? ConnectActionCursor.SearchingSource : ConnectActionCursor.SearchingTarget);
			return cursor ?? currentCursor;
		}

		/// <summary>The cursor for a state: searching for a source or target falls back on the source or target cursor; none of its own.</summary>
		protected virtual Cursor GetCursorFromCursorType(ConnectActionCursor connectActionCursor)
		{
			switch (connectActionCursor)
			{
				case ConnectActionCursor.SearchingSource:
					return GetCursorFromCursorType(ConnectActionCursor.Source);
				case ConnectActionCursor.SearchingTarget:
					return GetCursorFromCursorType(ConnectActionCursor.Target);
				default:
					return null;
			}
		}

		/// <summary>The connection types the action offers between the shapes.</summary>
		protected virtual ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return new ConnectionType[0];
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
