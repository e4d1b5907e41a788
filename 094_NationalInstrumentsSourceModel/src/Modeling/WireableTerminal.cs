using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// An abstract model class that represents a generic wireable terminal.
	/// </summary>
	[DebuggerDisplay("WireableTerminal, Id = {Identifier}, Name = {Name}, Bounds = {Bounds}, Hotspot = {RelativeHotspot}")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
    public abstract class WireableTerminal : Terminal, IViewTerminal, IViewElement, IWiringStart, IWiringEnd, IWireShapingElement
    {
  
        #region Constructor
		/// <summary>
		/// Initializes a new instance of the WireableTerminal class.
		/// </summary>
		protected WireableTerminal() : 
			this(Direction.None, BuiltinDataType.Void, string.Empty, string.Empty, new Rect(0, 0, 14, 14), new Point (0.5, 0.5))
		{
		}

		/// <summary>
		/// Initializes a new instance of the WireableTerminal class.
		/// </summary>
		/// <param name="direction">The direction.</param>
		/// <param name="dataType">The type of the data.</param>
		/// <param name="identifier">The ID that is unique within its owner.</param>
		/// <param name="name">The name.</param>
		/// <param name="geometry">geometry</param>
		protected WireableTerminal(Direction direction, IDataType dataType, string identifier, string name, TerminalGeometry geometry) : 
			this(direction, dataType, identifier, name, geometry.Bounds, geometry.RelativeHotspot)
		{
		}

		/// <summary>
        /// Initializes a new instance of the WireableTerminal class.
		/// </summary>
		/// <param name="direction">The direction.</param>
		/// <param name="dataType">The type of the data.</param>
		/// <param name="identifier">The ID that is unique within its owner.</param>
		/// <param name="name">The name.</param>
		/// <param name="bounds">bounds</param>
		/// <param name="hotspot">The hotspot as a point relative to the terminal</param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///  Width and height must be non-negative
		/// </exception>
		protected WireableTerminal(Direction direction, IDataType dataType, string identifier, string name, Rect bounds, Point hotspot) 	
        {
			// Fields are set before the view helper exists; the helper is built from this
			// instance, and Bounds goes through it rather than through a field of this class.
			_direction = direction;
			_dataType = dataType;
			_identifier = identifier;
			_name = name;
			_viewElement = new ViewElementHelper<WireableTerminal>(this);
			_viewElement.Bounds = bounds;
			_relativeHotspot = hotspot;
        }
        #endregion

		/// <summary>
		/// Gets the wireable element that owns this terminal
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
		public Wireable Wireable
		{ 
            get
            {
                // The cast throws if the parent is not a Wireable. With no parent this returns
                // null, and callers such as DefaultValue then cannot be used.
                if (Parent != null)
                    return (Wireable)Parent;
                else
                    return null;
            }
		}

		/// <summary>
		/// Gets the default value of this terminal, an object that was specified at design/compile-time to be 
		/// used if no data is being supplied to this terminal
		/// </summary>
		public object DefaultValue
		{
			// This requires the terminal to have a parent, because Wireable is null otherwise.
			get { return Wireable.GetDefaultValueForTerminal(this); }
		}


		/// <summary>
		/// Gets the current runtime value of this terminal.
		/// </summary>
		public object CurrentValue
		{
			// Like DefaultValue, this needs a parent to ask for the value.
			get { return Wireable.GetCurrentValueForTerminal(this); }
		}

		/// <summary>
		/// Gets the hotspot of this terminal in diagram coordinates.
		/// </summary>
		public DiagramPoint HotspotDiagramPoint
		{
			// The hotspot is transformed for this terminal's own diagram, not for the diagram of
			// any connected wire.
			get { return new DiagramPoint(Diagram, TransformActualHotspot(Diagram)); }
		}

		/// <summary>
		/// Gets the transformed actual hotspot of this terminal for a given diagram.
		/// </summary>
		/// <returns>The transformed hotspot.</returns>
		public abstract Point TransformActualHotspot(Diagram diagram);

		/// <summary>
		/// Gets the diagram this terminal belongs to.
		/// </summary>
		public abstract override Diagram Diagram { get; }

		/// <summary>
		/// Gets the side of its owner on which this terminal lies.
		/// </summary>
		public abstract TerminalSide Side { get; }

		/// <summary>
		///  Gets the terminal connected to this terminal.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		[SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "WireTerminal", Justification = "TODO")]
		public override Terminal ConnectedTerminal
		{
			get { return _connectedTerminal; }
			set 
			{
				// Null is accepted and means disconnect. Any other value must be a WireTerminal,
				// because the link is held in a WireTerminal field.
				if (value != null && !(value is WireTerminal))
					throw new InvalidOperationException("The connected terminal must be a WireTerminal");

				ConnectedWireTerminal = (WireTerminal)value;
			}
		}

		/// <summary>
		/// Gets the wire terminal connected to this terminal.
		/// </summary>
		public WireTerminal ConnectedWireTerminal
		{
            get { return _connectedTerminal; }
			set 
			{
				// The equality guard ends the mutual assignment. The new wire terminal's
				// ConnectedTerminal is set back to this, and if that call comes back into this
				// setter, it finds the value already stored and does nothing.
				if (_connectedTerminal != value)
				{
					// The old wire terminal is detached first so it does not keep a back-reference
					// to this terminal after the switch.
					if (_connectedTerminal != null)
					{
                        _connectedTerminal.ClearConnectedTerminal();
					}

					WireTerminal oldValue = _connectedTerminal;
					// The field is stored before the new wire terminal is told about this one, so
					// any re-entrant call already sees the final value.
					_connectedTerminal = value;
					if (_connectedTerminal != null)
					{
						_connectedTerminal.ConnectedTerminal = this;
					}

					// The undo action restores only this field. The wire terminal's side of the
					// link is recorded by whatever that side enlists when its own value changes.
					TransactionRecruiter.EnlistPropertyItem(this, "ConnectedTerminal", oldValue, value,
						(v, _) => _connectedTerminal = v, TransactionHints.Semantic);
				}
			}
		}
        #region Member Variables

        WireTerminal _connectedTerminal;

        private string _identifier = string.Empty;
        private string _name = string.Empty;
        private IDataType _dataType;
        private Direction _direction;
        private TerminalUsage _usage;
        private Point _relativeHotspot = new Point();

        private readonly ViewElementHelper<WireableTerminal> _viewElement;
        #endregion

        #region Terminal Implementation

        /// <summary>
        /// Gets the ID of the terminal in a string format. This ID is unique and cannot be null.
        /// </summary>
        public override string Identifier
        {
			get { return _identifier; }
			set
            {
				// The check skips the undo entry when the value does not change. An Identifier
				// change is recorded with both semantic and visual hints.
				if (!_identifier.Equals(value))
				{
					string oldValue = _identifier;
					_identifier = value;

					TransactionRecruiter.EnlistPropertyItem(this, "Identifier", oldValue, value,
						(v, _) => _identifier = v, TransactionHints.Semantic | TransactionHints.Visual);
				}
            }
        }

        /// <summary>
        /// Gets the name of the terminal, which cannot be null.
        /// </summary>
        public override string Name
        {
			get { return _name; }
			set
			{
				// Name changes are recorded with no hints, unlike Identifier.
				if (!_name.Equals(value))
				{
					string oldValue = _name;
					_name = value;

					TransactionRecruiter.EnlistPropertyItem(this, "Name", oldValue, value,
						(v, _) => _name = v, TransactionHints.None);
				}
			}
        }

		/// <summary>
		/// Gets the usage of this terminal. 
		/// </summary>
		public override TerminalUsage Usage
		{
            get { return _usage; }
			set
			{
				if (_usage != value)
				{
					TerminalUsage oldValue = _usage;
					_usage = value;

					TransactionRecruiter.EnlistPropertyItem(this, "Usage", oldValue, value,
						(v, _) => _usage = v, TransactionHints.Semantic);
				}
			}
		}

        /// <summary>
        /// Gets the direction of this terminal.
        /// </summary>
        public override Direction Direction
        {
            get { return _direction; }
			set
			{
                if (_direction != value)
                {
                    Direction oldValue = _direction;
                    _direction = value;

					TransactionRecruiter.EnlistPropertyItem(this, "Direction", oldValue, value,
						(v, _) => _direction = v, TransactionHints.Semantic);
                }
			}
        }


        /// <summary>
        /// Gets the type of the data that flows through this terminal, which cannot be null.
        /// </summary>
        public override IDataType DataType
        {
			get { return _dataType; }
			set
            {
                if (_dataType != value)
                {
                    IDataType oldValue = _dataType;
                    _dataType = value;

					TransactionRecruiter.EnlistPropertyItem(this, "DataType", oldValue, value,
						(v, _) => _dataType = v, TransactionHints.Semantic);
				}
                
			}
        }

		/// <summary>
		/// Called when a property on the model or its children has changed.
		/// </summary>
		/// <param name="propertyName">Name of the property that changed.</param>
		public override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			// ActualHotspot and the two axis properties are derived from RelativeHotspot, so
			// listeners bound to them are told as well. Both axis setters enlist under
			// "RelativeHotspot" so that this branch runs for them too.
			if (propertyName.Equals("RelativeHotspot"))
			{
				base.OnPropertyChanged("RelativeHotspotX");
				base.OnPropertyChanged("RelativeHotspotY");
				base.OnPropertyChanged("ActualHotspot");
			}
			// ActualHotspot is computed from the bounds, so a change to Bounds also moves it.
			if (propertyName.Equals("Bounds"))
			{
				base.OnPropertyChanged("ActualHotspot");
			}
            if (propertyName.Equals("ConnectedTerminal"))
            {
                base.OnPropertyChanged("Connected");
            }

            // Every change on this terminal is forwarded to the attached wire terminal, so the
            // wire's end can follow this terminal's name, bounds or hotspot.
            if(_connectedTerminal != null)
                _connectedTerminal.OnPropertyChanged(propertyName);
		}
        #endregion

		#region Implementation of IViewElement
		/// <summary>
		/// Gets the logical model of this view element.
		/// </summary>
		public Element LogicalModel
		{
            get { return this; }
		}

		/// <summary>
		/// Gets or sets the x-position of the left edge of the element's Bounds.
		/// </summary>
		public double Left
		{
            get { return _viewElement.Left; }
            set { _viewElement.Left = value; }
		}

		/// <summary>
		/// Gets or sets the y-position of the top edge of the element's Bounds.
		/// </summary>
		public double Top
		{
            get { return _viewElement.Top; }
            set { _viewElement.Top = value; }
		}

		/// <summary>
		/// Gets or sets the Width of the element's Bounds.
		/// </summary>
		public double Width
		{
            get { return _viewElement.Width; }
            set { _viewElement.Width = value; }
		}

		/// <summary>
		/// Gets or sets the Height of the element's Bounds.
		/// </summary>
		public double Height
		{
            get { return _viewElement.Height; }
            set { _viewElement.Height = value; }
		}

		/// <summary>
		/// Gets or sets the rectangular boundary of this element,
		/// with positive width and height of this element in parent coordinates.
		/// </summary>
		public Rect Bounds
		{
            get { return _viewElement.Bounds; }
            set { _viewElement.Bounds = value; }
		}

		/// <summary>
		/// Gets or sets the minimum width/height for this element.
		/// </summary>
		public Size MinimumSize
		{
            get { return _viewElement.MinimumSize; }
            set { _viewElement.MinimumSize = value; }
		}

		/// <summary>
		/// Gets or sets the clockwise rotation angle of this element (in radians).
		/// </summary>
		public double Angle
		{
            get { return _viewElement.Angle; }
            set { _viewElement.Angle = value; }
		}

		/// <summary>
		/// Gets or sets the scaling factor for this element.
		/// </summary>
		public double Scale
		{
            get { return _viewElement.Scale; }
            set { _viewElement.Scale = value; }
		}

		/// <summary>
		/// Gets the transform of this element, RenderTransform(Angle,Scale,Left,Top)
		/// </summary>
		public Transform Transform
		{
            get { return new MatrixTransform { Matrix = IViewElementHelper.GetMatrix(this) }; }
		}

		/// <summary>
		/// Gets a value indicating whether this element can be selected.
		/// </summary>
		public virtual bool Selectable
		{
			get { return false; }
		}

		/// <summary>
		/// Gets whether the child selection is favored over this element's selection.
		/// </summary>
		public virtual bool FavorChildSelection
		{
			get { return false; }
		}

		/// <summary>
		/// Gets whether the element is resizable.
		/// </summary>
		public virtual bool Resizable
		{
			get { return false; }
		}

		/// <summary>
		/// Gets whether this element can be a parent for another element.
		/// </summary>
		public virtual bool Reparentable
		{
			get { return false; }
		}

		/// <summary>
		/// Determines whether this View is valid.
		/// </summary>
		public bool CheckView(ValidationContext context)
		{
			return _viewElement.CheckView(context);
		}

		/// <summary>
		/// Ensures this view is valid.
		/// </summary>
		public void EnsureView(ValidationContext context)
		{
			_viewElement.EnsureView(context);
			// The helper is validated first, then the parameterless overload runs as the hook for
			// this element.
			EnsureView();
		}

		/// <summary>
		/// Ensures this view is valid.
		/// </summary>
		public void EnsureView()
		{
		}

		/// <summary>
		/// Gets a list of all the elements intersecting the given rectangle.
		/// </summary>
		public IEnumerable<IViewElement> HitTest(Rect r)
		{
            return _viewElement.HitTest(r);
		}
		#endregion

		#region Terminal View
		/// <summary>
		/// Gets the template.
		/// </summary>
		public string Template
		{
			get { return string.Empty; }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Gets or sets the x-portion of the hotspot as a relative value.
		/// </summary>
		public double RelativeHotspotX
		{
			get { return _relativeHotspot.X; }
			set
			{
				if (_relativeHotspot.X != value)
				{
					Point oldValue = _relativeHotspot;
					// Point is a struct, so oldValue is a full copy taken before the X component
					// is changed in place.
					_relativeHotspot.X = value;

					// The whole point is recorded, not just X, so undo restores both axes
					// together.
					TransactionRecruiter.EnlistPropertyItem(this, "RelativeHotspot", oldValue, _relativeHotspot,
						(v, _) => _relativeHotspot = v, TransactionHints.Visual);
				}
			}
		}

		/// <summary>
		/// Gets or sets the y-portion of the hotspot as a relative value.
		/// </summary>
		public double RelativeHotspotY
		{
			get { return _relativeHotspot.Y; }
			set
			{
				if (_relativeHotspot.Y != value)
				{
					Point oldValue = _relativeHotspot;
					// This is the same as the X setter. The copy in oldValue keeps the previous Y
					// for undo.
					_relativeHotspot.Y = value;

					TransactionRecruiter.EnlistPropertyItem(this, "RelativeHotspot", oldValue, _relativeHotspot,
						(v, _) => _relativeHotspot = v, TransactionHints.Visual);
				}
			}
		}

		/// <summary>
		/// Gets or sets the hotspot as a relative value.
		/// </summary>
		public Point RelativeHotspot
		{
			get { return _relativeHotspot; }
			set
			{
				if (_relativeHotspot != value)
				{
					Point oldValue = _relativeHotspot;
					_relativeHotspot = value;

					TransactionRecruiter.EnlistPropertyItem(this, "RelativeHotspot", oldValue, _relativeHotspot,
						(v, _) => _relativeHotspot = v, TransactionHints.Visual);
				}
			}
		}

		/// <summary>
		/// Gets the actual hotspot, in parent coordinates.
		/// </summary>
		public Point ActualHotspot
		{
			get
			{
				Point actualHotspot = new Point();
				// The relative hotspot is scaled by the size and offset by the origin. For
				// example, bounds (10, 20, 14, 14) with hotspot (0.5, 0.5) give (17, 27). Values
				// outside 0 to 1 place the hotspot outside the bounds.
				actualHotspot.X = _viewElement.Bounds.Left + _viewElement.Bounds.Width * _relativeHotspot.X;
				actualHotspot.Y = _viewElement.Bounds.Top + _viewElement.Bounds.Height * _relativeHotspot.Y;
				return actualHotspot;
			}
		}

		#endregion

		#region ModelElement Overrides

		/// <summary>
		/// Checks the model satisfies its invariants.
		/// </summary>
		/// <remarks>
		/// This method should check this element only and should not recurse into its children or other references.
		/// </remarks>
		/// <param name="context">The validation context.</param>
		[SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "Wireable", Justification = "TODO")]
		public override bool CheckModel(ValidationContext context)
		{
			// A terminal of this kind may never be parented by a Wire.
			context.Assert(!(Parent is Wire), "parent must be a wire");
			// An identifier is required only once the terminal has a parent, because it must be
			// unique within that owner.
			context.Assert(Parent == null || !String.IsNullOrEmpty(Identifier), "Wireable.Identifier cannot be null or empty");
			// The diagram match is checked only after commit, since during a transaction the two
			// ends can briefly sit in different diagrams. Both ends may also have no diagram.
			if (context.State == ValidationState.PostCommit)
			{
				context.Assert(_connectedTerminal == null || _connectedTerminal.Diagram == Diagram || (_connectedTerminal.Diagram == null && Diagram == null),
					"Wireable terminal is connected to a wire terminal and they don't have the same diagram");
			}
			return base.CheckModel(context);
		}

		/// <summary>
		/// Validates this element and its children to ensure 
		/// the element is in a valid state.
		/// </summary>
		/// <param name="context">The context <see cref="ValidationContext"/></param>
		/// <returns>True, if element is valid; else, false.</returns>
		public override bool Validate(ValidationContext context)
		{
			CheckView(context);
			return base.Validate(context);
		}


		/// <summary>
		/// Called when content state changed to parsing completed state
		/// for deserializing or sourcing.
		/// </summary>
		/// <param name="oldState">Previous state.</param>
		protected override void OnParse(ContentState oldState)
		{
			base.OnParse(oldState);
			// Bounds read during parsing can be smaller than MinimumSize, so they are raised once
			// parsing completes.
			_viewElement.EnsureMinimumSize();
		}

		#endregion

		/// <summary>
		/// Clears the Connected terminal (wire).
		/// </summary>
		public override void ClearConnectedTerminal()
		{
			// The field is cleared without notifying the wire terminal. This is the call the other
			// side makes when it detaches, so calling back would loop.
			WireTerminal oldValue = _connectedTerminal;
			_connectedTerminal = null;

			TransactionRecruiter.EnlistPropertyItem(this, "ConnectedTerminal", oldValue, _connectedTerminal,
				(v, _) => _connectedTerminal = v, TransactionHints.Semantic);
		}

		/// <summary>
		/// Gets the wiring behavior used by this element.
		/// </summary>
		public virtual IWiringBehavior WiringBehavior
		{
			// There is no behavior while the terminal is outside a model.
			get { return Model == null ? null : Model.DefaultWiringBehavior; }
		}

		/// <summary>
		/// Starts a wiring session in this element at the given location.
		/// </summary>
		/// <param name="scope">The scope of the wiring context.</param>
		/// <param name="danglingEndHandling">A specification for how to deal with wires that have a terminating node with no terminals, if this context is invoked with such an operation in the description.</param>
		/// <param name="p">The location hint for this wiring session.</param>
		/// <returns>A new wiring context.</returns>
		public WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling, DiagramPoint p)
		{
			// The location hint is ignored, because wiring always starts from this terminal.
			return StartWiring(scope, danglingEndHandling);
		}

		/// <summary>
		/// Starts a wiring session in this element at the given location.
		/// </summary>
		/// <param name="scope">The scope of the wiring context.</param>
		/// <param name="danglingEndHandling">A specification for how to deal with wires that have a terminating node with no terminals, if this context is invoked with such an operation in the description.</param>
		/// <returns>A new wiring context.</returns>
		public WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling)
		{
			WiringContext wiringContext = new WiringContext(WiringBehavior, scope, danglingEndHandling);
			wiringContext.StartFromTerminal(this);
			return wiringContext;
		}

		/// <summary>
		/// Previews the end wiring.
		/// </summary>
		/// <param name="wiringContext">The wiring context.</param>
		/// <param name="userHint">The user's interaction hint for wiring.</param>
		/// <param name="p">The diagram point of the hotspot of the terminal where the wire will end, in diagram coordinates.</param>
		/// <returns>
		/// The resulting wire joint.
		/// </returns>
		/// <remarks>This joint's path to its root is generally valid, but may have a riser at this joint.</remarks>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "End", Justification = "TODO")]
		public WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p)
		{
			return wiringContext.PreviewEndOnTerminal(userHint, this);
		}

		/// <summary>
		/// Ends a wire at a location in this element.
		/// </summary>
		/// <param name="context">The wiring context.</param>
		/// <param name="userHint">The user's interaction hint for wiring.</param>
		/// <param name="p">The diagram point of the hotspot of the terminal where the wire will end, in diagram coordinates.</param>
		/// <returns>The fate of the wire.</returns>
		public WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
		{
			// The location is ignored, because the wire ends on this terminal's hotspot.
			return EndWiring(context, userHint);
		}

		/// <summary>
		/// Ends a wire at a location in this element.
		/// </summary>
		/// <param name="context">The wiring context.</param>
		/// <param name="userHint">The user's interaction hint for wiring.</param>
		/// <returns>The fate of the wire.</returns>
		public WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
		{
			return context.EndOnTerminal(userHint, this);
		}

		/// <summary>
		/// Accepts a visitor for the visitor pattern.
		/// execution may override this method to recur the pattern further.
		/// virtual visit dispatch typically adds no behaviour to visit
		/// methods; typically, it serves only to convert the static type of a
		/// visit operation argument.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		/// <see cref="http://en.wikipedia.org/wiki/Visitor_pattern"/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// The base class is visited before or after this terminal, depending on the visitor's
			// setting.
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
				base.AcceptVisitor(visitor);
			visitor.VisitWireableTerminal(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
				base.AcceptVisitor(visitor);
		}

		#region IWireShapingElement Members

		/// <summary>
		/// Gets the wire part of the wire associated to us (e.g. the terminal
		/// of the wire that is connected to us, or the auto wire part)
		/// </summary>
		public WireShapingWirePart EffectedWirePart
		{
			get { return WireShapingWirePart.Terminal; }
		}

		/// <summary>
		/// Gets an enumeration of the joints whose visual data will be affected by an
		/// in-place reshaping operation on a bundle of wires
		/// </summary>
		public IEnumerable<WireJoint> EffectedJoints
		{
			get
			{
                // This yields at most one joint: the one of the attached wire terminal.
                if (Connected)
                    yield return _connectedTerminal.Joint;
			}
		}

		/// <summary>
		/// Gets the raw offset of this element from the joint that is attached to it
		/// </summary>
		/// <param name="wireJoint">The WireJoint within which we are asking</param>
		/// <returns>A point offset of this element from the joint</returns>
		public Point GetJointOffset(WireJoint wireJoint)
		{
			// The offset is measured in the joint's wire diagram. For example, a hotspot at (30,
			// 40) and a joint at (25, 40) give (5, 0).
			Point p = TransformActualHotspot(wireJoint.Wire.Diagram);
			return new Point(p.X - wireJoint.X, p.Y - wireJoint.Y);
		}
 
		#endregion
    }
}
