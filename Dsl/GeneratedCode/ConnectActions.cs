namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	
	/// <summary>
	/// The ConnectAction for 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Aggregate' links.
	/// </summary>
	internal class AggregateConnectAction : ConnectAction
	{
		/// <summary>
		/// Both cursors are owned by this action and released in Dispose.
		/// </summary>
		private System.Windows.Forms.Cursor sourceCursor;
		private System.Windows.Forms.Cursor targetCursor;
		private ConnectionType[] connectionTypes;
		#region Constructor
		public AggregateConnectAction(Diagram diagram)
			: base(diagram, true)
		{
			System.Resources.ResourceManager resourceManager = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager;
			System.Globalization.CultureInfo cultureInfo = null; //let resource manager select correct culture
			// The resource is cast to a byte array and the stream is closed right after the cursor
			// is built, so the cursor must not depend on the stream later.
			using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream((byte[])resourceManager.GetObject("AggregateSourceCursor"
                , cultureInfo)))
		{
			this.sourceCursor = new System.Windows.Forms.Cursor(memoryStream);
		}
		using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream((byte[])resourceManager.GetObject("AggregateTargetCursor"
                , cultureInfo)))
		{
			this.targetCursor = new System.Windows.Forms.Cursor(memoryStream);
		}
		}
		#endregion
		#region Cursor overrides
		/// <summary>
		/// If this role player can be the source of this relationship, use the source
		/// ConnectAction; otherwise use target.
		/// </summary>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// if the mouse button not down and original cursor was not No, decide
			// here which cursor to use.
			if(this.MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				// get ShapeElement under cursor.
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement foundShape = hitInfo.HitDiagramItem.Shape;
				// GetConnectionTypes always returns a one-element array, so index 0 is the only
				// connection type and the same cached instance on every call.
				ConnectionType connectionType = GetConnectionTypes(foundShape, null)[0];
				string connectionWarning = string.Empty;
				// if nothing found, or what we found cannot be the source of a new
                // relationship, return the No cursor.
				if(!connectionType.CanCreateConnection(foundShape, null, ref connectionWarning))
				{
					// Returning No here skips the base cursor logic entirely for an invalid start
					// point.
					return Cursors.No;
				}
			} 
			// While a drag is in progress or the cursor is already No, the base decides the cursor
			// unchanged.
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}
		/// <summary>
		/// Gets the cursor to use based on the Cursor Type.
		/// </summary>
		protected override Cursor GetCursorFromCursorType(ConnectActionCursor connectActionCursor)
		{
			switch(connectActionCursor)
			{
				case ConnectActionCursor.Source:
					return this.sourceCursor;
				case ConnectActionCursor.Target:
					return this.targetCursor;
			}
			// Any cursor type other than Source and Target falls back to the base cursor.
			return base.GetCursorFromCursorType(connectActionCursor);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if(disposing)
				{
					if(this.sourceCursor != null)
					{
						this.sourceCursor.Dispose();
						// Clearing the field makes a second Dispose call skip the cursor instead
						// of disposing it twice.
						this.sourceCursor = null;
					}
					if(this.targetCursor != null)
					{
						this.targetCursor.Dispose();
						this.targetCursor = null;
					}
				}
			}
			finally
			{
				// The base is disposed even if disposing a cursor throws.
				base.Dispose(disposing);
			}
		}
		/// <summary>
		/// Gets all the connection types supported by this Action. Currently only one,
		/// but pattern allows for multiple ConnectionTypes for each ConnectAction.
		/// </summary>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// Created once on first use and then reused, so every caller shares the same array and
			// connection type.
			if(connectionTypes == null)
			{
				connectionTypes = new ConnectionType[] { new AggregateConnectionType() };
			}
			return connectionTypes;
		}
		#endregion

		#region ConnectionTypeBase
		/// <summary>
		/// Base type of all the ConnectionTypes supported by 'Elvelio.MvvmLight.Tools.ViewModelDiagram.AggregateConnectAction'.
		/// </summary>
		private class AggregateConnectionTypeBase : ConnectionType
		{
			protected AggregateConnectionTypeBase()
			{
			}
			/// <summary>
			/// If the source or target map to compartments or swimlanes with ForwardDragDropToParent property set to true,
			/// we need to get the parent shape since that is what is recognized by the SourceAndTarget Validation methods.
			/// </summary>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				SwimlaneShape swimlaneShape;
				// A compartment is always replaced by its parent, but a swimlane only when
				// ForwardDragDropToParent is set.
				if(shape is Compartment)
				{
					return shape.ParentShape;
				}
				else if((swimlaneShape = shape as SwimlaneShape) != null && swimlaneShape.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				return shape;
            }
            public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
            {
                bool result = true;
                if (sourceShapeElement == null)
                {
                    throw new global::System.ArgumentNullException("sourceShapeElement");
                }
                sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
                ModelElement source = sourceShapeElement.ModelElement;
                // A shape with no model element stands in for itself, so the builder still
                // receives a non-null element.
                if (source == null)
                {
                    source = sourceShapeElement;
                }
                ModelElement target = null;
                if (targetShapeElement != null)
                {
                    targetShapeElement = RemovePassThroughShapes(targetShapeElement);
					target = targetShapeElement.ModelElement;
					if (target == null)
					{
						target = targetShapeElement;
                    }
                }
                // The base check runs first, and a false result returns before the builder is
                // consulted, so the builder only sees pairs the base accepted.
                result = base.CanCreateConnection(sourceShapeElement, targetShapeElement, ref connectionWarning);
                if (!result)
                {
                    return result;
                }
                // A null target means only the start point is being judged, as GetCursor does
                // while hovering, so only the source rule applies.
                if (targetShapeElement == null)
                {
                    return AggregateBuilder.CanAcceptSource(source);
                }
                else
                {
                    return AggregateBuilder.CanAcceptSourceAndTarget(source, target);
                }
            }

            /// <summary>
            /// This always accepts; the real source and target rules are applied in
            /// CanCreateConnection.
            /// </summary>
            public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
            {
                return true;
            }

            public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
            {
                // Unlike CanCreateConnection, creating a link needs both ends, so a null target is
                // rejected here.
                if (sourceShapeElement == null)
                {
                    throw new global::System.ArgumentNullException("sourceShapeElement");
                }
                if (targetShapeElement == null)
                {
                    throw new global::System.ArgumentNullException("targetShapeElement");
                }
                // Unwrap before reading ModelElement, so a drop on a compartment connects the
                // parent's element rather than the compartment's.
                sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
                targetShapeElement = RemovePassThroughShapes(targetShapeElement);
                ModelElement source = sourceShapeElement.ModelElement;
                if (source == null)
                {
                    source = sourceShapeElement;
                }
				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					target = targetShapeElement;
                }
                AggregateBuilder.Connect(source, target);
            }
        }
        #endregion
        #region ConnectionType implementations
        /// <summary>
        /// ConnectionType implementation.
        /// </summary>
        private class AggregateConnectionType : AggregateConnectionTypeBase
        {
        }
        #endregion
    }
}
namespace Elvelio.MvvmLight.Tools.ViewModelDiagram
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	
	/// <summary>
	/// The ConnectAction for 'Elvelio.MvvmLight.Tools.ViewModelDiagram.Locate' links.
	/// </summary>
	internal class LocateConnectAction : ConnectAction
	{
		/// <summary>
		/// Both cursors are owned by this action and released in Dispose.
		/// </summary>
		private System.Windows.Forms.Cursor sourceCursor;
		private System.Windows.Forms.Cursor targetCursor;
		private ConnectionType[] connectionTypes;
		#region Constructor
		public LocateConnectAction(Diagram diagram)
			: base(diagram, true)
		{
			System.Resources.ResourceManager resourceManager = global::Elvelio.MvvmLight.Tools.ViewModelDiagram.ViewModelDiagramDomainModel.SingletonResourceManager;
			System.Globalization.CultureInfo cultureInfo = null; //let resource manager select correct culture
			// The resource is cast to a byte array and the stream is closed right after the cursor
			// is built, so the cursor must not depend on the stream later.
			using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream((byte[])resourceManager.GetObject("LocateSourceCursor"
                , cultureInfo)))
		{
			this.sourceCursor = new System.Windows.Forms.Cursor(memoryStream);
		}
		using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream((byte[])resourceManager.GetObject("LocateTargetCursor"
                , cultureInfo)))
		{
			this.targetCursor = new System.Windows.Forms.Cursor(memoryStream);
		}
		}
		#endregion
		#region Cursor overrides
		/// <summary>
		/// If this role player can be the source of this relationship, use the source
		/// ConnectAction; otherwise use target.
		/// </summary>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// if the mouse button not down and original cursor was not No, decide
			// here which cursor to use.
			if(this.MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				// get ShapeElement under cursor.
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement foundShape = hitInfo.HitDiagramItem.Shape;
				// GetConnectionTypes always returns a one-element array, so index 0 is the only
				// connection type and the same cached instance on every call.
				ConnectionType connectionType = GetConnectionTypes(foundShape, null)[0];
				string connectionWarning = string.Empty;
				// if nothing found, or what we found cannot be the source of a new
                // relationship, return the No cursor.
				if(!connectionType.CanCreateConnection(foundShape, null, ref connectionWarning))
				{
					// Returning No here skips the base cursor logic entirely for an invalid start
					// point.
					return Cursors.No;
				}
			} 
			// While a drag is in progress or the cursor is already No, the base decides the cursor
			// unchanged.
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}
		/// <summary>
		/// Gets the cursor to use based on the Cursor Type.
		/// </summary>
		protected override Cursor GetCursorFromCursorType(ConnectActionCursor connectActionCursor)
		{
			switch(connectActionCursor)
			{
				case ConnectActionCursor.Source:
					return this.sourceCursor;
				case ConnectActionCursor.Target:
					return this.targetCursor;
			}
			// Any cursor type other than Source and Target falls back to the base cursor.
			return base.GetCursorFromCursorType(connectActionCursor);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if(disposing)
				{
					if(this.sourceCursor != null)
					{
						this.sourceCursor.Dispose();
						// Clearing the field makes a second Dispose call skip the cursor instead
						// of disposing it twice.
						this.sourceCursor = null;
					}
					if(this.targetCursor != null)
					{
						this.targetCursor.Dispose();
						this.targetCursor = null;
					}
				}
			}
			finally
			{
				// The base is disposed even if disposing a cursor throws.
				base.Dispose(disposing);
			}
		}
		/// <summary>
		/// Gets all the connection types supported by this Action. Currently only one,
		/// but pattern allows for multiple ConnectionTypes for each ConnectAction.
		/// </summary>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// Created once on first use and then reused, so every caller shares the same array and
			// connection type.
			if(connectionTypes == null)
			{
				connectionTypes = new ConnectionType[] { new LocateConnectionType() };
			}
			return connectionTypes;
		}
		#endregion

		#region ConnectionTypeBase
		/// <summary>
		/// Base type of all the ConnectionTypes supported by 'Elvelio.MvvmLight.Tools.ViewModelDiagram.LocateConnectAction'.
		/// </summary>
		private class LocateConnectionTypeBase : ConnectionType
		{
			protected LocateConnectionTypeBase()
			{
			}
			/// <summary>
			/// If the source or target map to compartments or swimlanes with ForwardDragDropToParent property set to true,
			/// we need to get the parent shape since that is what is recognized by the SourceAndTarget Validation methods.
			/// </summary>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				SwimlaneShape swimlaneShape;
				// A compartment is always replaced by its parent, but a swimlane only when
				// ForwardDragDropToParent is set.
				if(shape is Compartment)
				{
					return shape.ParentShape;
				}
				else if((swimlaneShape = shape as SwimlaneShape) != null && swimlaneShape.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				return shape;
            }
            public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
            {
                bool result = true;
                if (sourceShapeElement == null)
                {
                    throw new global::System.ArgumentNullException("sourceShapeElement");
                }
                sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
                ModelElement source = sourceShapeElement.ModelElement;
                // A shape with no model element stands in for itself, so the builder still
                // receives a non-null element.
                if (source == null)
                {
                    source = sourceShapeElement;
                }
                ModelElement target = null;
                if (targetShapeElement != null)
                {
                    targetShapeElement = RemovePassThroughShapes(targetShapeElement);
					target = targetShapeElement.ModelElement;
					if (target == null)
					{
						target = targetShapeElement;
                    }
                }
                // The base check runs first, and a false result returns before the builder is
                // consulted, so the builder only sees pairs the base accepted.
                result = base.CanCreateConnection(sourceShapeElement, targetShapeElement, ref connectionWarning);
                if (!result)
                {
                    return result;
                }
                // A null target means only the start point is being judged, as GetCursor does
                // while hovering, so only the source rule applies.
                if (targetShapeElement == null)
                {
                    return LocateBuilder.CanAcceptSource(source);
                }
                else
                {
                    return LocateBuilder.CanAcceptSourceAndTarget(source, target);
                }
            }

            /// <summary>
            /// This always accepts; the real source and target rules are applied in
            /// CanCreateConnection.
            /// </summary>
            public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
            {
                return true;
            }

            public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
            {
                // Unlike CanCreateConnection, creating a link needs both ends, so a null target is
                // rejected here.
                if (sourceShapeElement == null)
                {
                    throw new global::System.ArgumentNullException("sourceShapeElement");
                }
                if (targetShapeElement == null)
                {
                    throw new global::System.ArgumentNullException("targetShapeElement");
                }
                // Unwrap before reading ModelElement, so a drop on a compartment connects the
                // parent's element rather than the compartment's.
                sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
                targetShapeElement = RemovePassThroughShapes(targetShapeElement);
                ModelElement source = sourceShapeElement.ModelElement;
                if (source == null)
                {
                    source = sourceShapeElement;
                }
				ModelElement target = targetShapeElement.ModelElement;
				if (target == null)
				{
					target = targetShapeElement;
                }
                LocateBuilder.Connect(source, target);
            }
        }
        #endregion
        #region ConnectionType implementations
        /// <summary>
        /// ConnectionType implementation.
        /// </summary>
        private class LocateConnectionType : LocateConnectionTypeBase
        {
        }
        #endregion
    }
}
