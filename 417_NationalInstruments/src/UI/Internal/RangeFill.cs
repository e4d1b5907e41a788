using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Security.Permissions;
using NationalInstruments;
using NationalInstruments.Restricted;
using PropertyChangedEventArgs = NationalInstruments.Restricted.PropertyChangedEventArgs;
using PropertyChangedEventHandler = NationalInstruments.Restricted.PropertyChangedEventHandler;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents a visual indicator that indicates a certain range on a scale.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	internal class RangeFill
	{
		/// <summary>
		/// m_obj is fixed at construction and exposed as Object. m_owner starts null and changes
		/// only through Owner.
		/// </summary>
		private Range m_range;
		private ScaleRangeFillStyle m_style;
		private float m_distance;
		private float m_width;
		private bool m_visible;
		private object m_obj;
		private object m_owner;

		#region Public Constructors and Destructors
		#region RangeFill

		/// <overloads>
		/// Initializes a new instance of the RangeFill class.
		/// </overloads>
		/// <summary>
		/// Initializes a new instance of the RangeFill class with default settings.
		/// </summary>
		public RangeFill(object obj)
			: this(DefaultRange, obj)
		{
		}

		/// <summary>
		/// Initializes a new instance of the RangeFill class with <paramref name="range"/> 
		/// to determine the range.
		/// </summary>
		/// <param name="range">The range of the RangeFill.</param>
		/// <param name="obj">The owner of this RangeFill.</param>
		public RangeFill(Range range, object obj)
			: this(range, DefaultStyle, obj)
		{
		}

		/// <summary>
		/// Initializes a new instance of the RangeFill class.
		/// </summary>
		/// <param name="range">The range of this RangeFill.</param>
		/// <param name="style">The style of this RangeFill.</param>
		/// <param name="obj">The owner of this RangeFill.</param>
		public RangeFill(Range range, ScaleRangeFillStyle style, object obj)
		{
			m_range = range;
			m_style = style;
			m_distance = 0;
			// A NaN width means no explicit width. Reads of Width then ask AmbientValueRequested
			// handlers for one.
			m_width = float.NaN;
			m_visible = true;
			m_obj = obj;
			m_owner = null;
		}
		#endregion
		#endregion

		#region Public Properties
		#region Range

		/// <summary>
		/// Gets or sets the <see cref="NationalInstruments.Range"/> of
		/// the RangeFill, determining which data the RangeFill fills.
		/// </summary>
		public Range Range
		{
			get
			{
				return m_range;
			}
			set
			{
				// Events fire only when Range.Equals reports a difference, so assigning an equal
				// range changes nothing.
				if (!m_range.Equals(value))
				{
					m_range = value;
					// AppearanceChanged is raised before PropertyChanged, in every setter.
					OnAppearanceChanged();
					OnPropertyChanged(PropertyRange);
				}
			}
		}

		#endregion

		#region Style

		/// <summary>
		/// Gets or sets the RangeFillStyle that determines how the
		/// RangeFill will be drawn.
		/// </summary>
		public ScaleRangeFillStyle Style
		{
			get
			{
				return m_style;
			}
			set
			{
				// Style compares by reference, so assigning an equal but distinct style still
				// raises both events.
				if (!Object.ReferenceEquals(m_style, value))
				{
					m_style = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyStyle);
				}
			}
		}

		#endregion

		#region Distance

		/// <summary>
		/// Gets or sets the distance between the inside of the scale and the
		/// outside of the RangeFill.
		/// </summary>
		public float Distance
		{
			get
			{
				return m_distance;
			}
			set
			{
				// Exact float comparison.
				if (m_distance != value)
				{
					m_distance = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyDistance);
				}
			}
		}

		#endregion

		#region Width

		/// <summary>
		/// Gets or sets the width of the RangeFill.
		/// </summary>
		public float Width
		{
			get
			{
				// If BinaryRangeFillStyle is set to use AmbientThickness, update width.
			    if (float.IsNaN(m_width))
			    {
			        // While the width is NaN, a new request is raised on every read and the answer
			        // is not cached.
			        AmbientValueRequestedEventArgs ambientEvent = new AmbientValueRequestedEventArgs(PropertyWidth);
			        OnAmbientValueRequested(ambientEvent);

			        // Only a float answer is used. With no handler, a null answer, or a value of
			        // another type, the result stays NaN.
			        if ((ambientEvent.AmbientValue != null) && (ambientEvent.AmbientValue is float))
			        {
			            return ((float)ambientEvent.AmbientValue);
			        }
			        return m_width;
			    }
				return m_width;
			}
			set
			{
			    // The test reads Width, so while m_width is NaN it compares against the ambient
			    // value. Example: with ambient 4, setting 4 stores nothing, while setting 5 stores
			    // 5 and raises the events.
			    if (float.IsNaN(Width) && !float.IsNaN(value)
					|| !float.IsNaN(Width) && Width != value)
				{
					m_width = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyWidth);
				}
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="RangeFill"/> will be visible.
		/// </summary>
		public bool Visible
		{
			get
			{
				return m_visible;
			}
			set
			{
				if (m_visible != value)
				{
					m_visible = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyVisible);
				}
			}
		}

		#region Object

		/// <summary>
		/// Gets the owner of the RangeFill.
		/// </summary>
		public object Object
		{
			get
			{
				return m_obj;
			}
		}

		/// <summary>
		/// Gets or sets the object that owns the RangeFill.
		/// </summary>
		public object Owner
		{
			get
			{
				return m_owner;
			}
			set
			{
				m_owner = value;
			}
		}

		#endregion

		#region Default Values

        /// <summary>
        /// Determines if the given property is default value.
        /// </summary>
        /// <param name="propertyKey">The property used to determine default.</param>
        /// <returns>Whether the property is default.</returns>
		public bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyRange)
            {
                return !m_range.Equals(DefaultRange);
            }
            if (propertyKey == PropertyStyle)
            {
                return !Style.Equals(DefaultStyle);
            }
            if (propertyKey == PropertyDistance)
            {
                return Distance != 0;
            }
            if (propertyKey == PropertyWidth)
            {
                // Width counts as set whenever m_width is not NaN, whatever the ambient value is.
                return !float.IsNaN(m_width);
            }
            // Visible is serialized only when false. Any key not listed above reports true.
            return ((propertyKey != PropertyVisible) || (!Visible));
        }

        /// <summary>
        /// Resets the given property to its default state.
        /// </summary>
        /// <param name="propertyKey">The property to be reset.</param>
		public void ResetValue(object propertyKey)
        {
            // Resets go through the setters, so the usual change events fire.
            if (propertyKey == PropertyRange)
            {
                Range = DefaultRange;
                return;
            }
            if (propertyKey == PropertyStyle)
            {
                Style = DefaultStyle;
                return;
            }
            if (propertyKey == PropertyDistance)
            {
                Distance = 0;
                return;
            }
            if (propertyKey == PropertyWidth)
            {
                // Assigning NaN clears the explicit width, so later reads fall back to the ambient
                // value.
                Width = float.NaN;
                return;
            }
            if (propertyKey == PropertyVisible)
            {
                Visible = true;
            }
        }

        #endregion

		#endregion

		#region General Public Methods
		#region CopyTo

		/// <summary>
		/// Copies the contents of this RangeFill to the given RangeFill.
		/// </summary>
		/// <param name="rangeFill">The destination RangeFill.</param>
		public void CopyTo(RangeFill rangeFill)
		{
			// Range is cloned, so the destination owns its own range, while the style is shared by
			// reference. m_obj, m_owner and the event handlers are not copied.
			rangeFill.m_range = m_range.Clone() as Range;
			rangeFill.m_style = m_style;
			rangeFill.m_distance = m_distance;
			rangeFill.m_width = m_width;
			rangeFill.m_visible = m_visible;
		}

		#endregion
		#endregion

		#region Event and Event Handlers
		#region Appearance

		/// <summary>
		/// Occurs when the appearance of the <see cref="RangeFill"/> changes.
		/// </summary>
		/// <overloads>Appearance</overloads>
		public event EventHandler AppearanceChanged
		{
			add
			{
				appearanceChanged += value;
			}
			remove
			{
				appearanceChanged -= value;
			}
		}

		//Raise the event.
		/// <overloads>
		/// OnAppearanceChanged
		/// </overloads>
		/// <summary>
		/// Fires the Appearance event.
		/// </summary>
		protected void OnAppearanceChanged()
		{
			if (appearanceChanged != null)
				appearanceChanged(this, EventArgs.Empty);
		}

		#endregion

		#region Property Changed
		//Event
		/// <summary>
		/// Occurs when a <see cref="RangeFill"/> property value changes.
		/// </summary>
		/// <overloads>
		/// PropertyChanged
		/// </overloads> 
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				propertyChanged += value;
			}
			remove
			{
				propertyChanged -= value;
			}
		}

		//Raise the event.
		/// <overloads>
		/// OnPropertyChanged
		/// </overloads>
		/// <summary>
		/// Fires the PropertyChanged event.
		/// </summary>
		/// <param name="propertyKey"></param>
		protected void OnPropertyChanged(PropertyKey propertyKey)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyKey));
		}
		/// <overloads>
		/// OnPropertyChanged
		/// </overloads>
		/// <summary>
		/// Fires the PropertyChanged event.
		/// </summary>
		/// <param name="e">The associated EventArgs.</param>
		protected void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (propertyChanged != null)
			{
				propertyChanged(this, e);
			}
		}
		#endregion
		#region Ambient Value Requested

		/// <summary>
		/// All handlers receive the same args, so the value left in AmbientValue after the last
		/// handler runs is the one used.
		/// </summary>
		internal event AmbientValueRequestedEventHandler AmbientValueRequested
		{
            add
            {
                ambientValueRequested += value;
            }
            remove
            {
                ambientValueRequested -= value;
            }
        }

        /// <summary>
        /// Fires the AmbientValueRequested event.
        /// </summary>
        /// <param name="e">The AmbientValueRequestedEventArgs.</param>
		private void OnAmbientValueRequested(AmbientValueRequestedEventArgs e)
		{
            if (ambientValueRequested != null)
            {
                ambientValueRequested(this, e);
            }
        }

		#endregion
		#endregion

		#region Event Registration

		private EventHandler appearanceChanged;

		private PropertyChangedEventHandler propertyChanged;

		private AmbientValueRequestedEventHandler ambientValueRequested;
        #endregion

        #region Event Handlers and Raisers

        #region Draw

        /// <summary>
        /// Draws the RangeFill.
        /// </summary>
        /// <param name="args">Contains information required for draw operation.</param>
        public void Draw(ComponentDrawArgsInternal args)
        {
            // Drawing is delegated to the style, so m_style must be non-null.
            m_style.Draw(args, this);
        }

        #endregion

        #region DrawLinear

        /// <summary>
        /// Draws the RangeFill as a linear range fill.
        /// </summary>
        /// <param name="info">Contains information required for draw operation.</param>
        public void DrawLinear(ILinearRangeFillDrawInfo info)
        {
            m_style.DrawLinear(info);
        }

        #endregion

        #region DrawRadial

        /// <summary>
        /// Draws the RangeFill as a radial range fill.
        /// </summary>
        /// <param name="info">Contains information required for draw operation.</param>
        public void DrawRadial(IRadialRangeFillDrawInfo info)
        {
            m_style.DrawRadial(info);
        }

        #endregion

        #endregion

        // properites
        /// <summary>
        /// The PropertyKey for Range.
        /// </summary>
        public static readonly PropertyKey PropertyRange =  new PropertyKey("Range");

        /// <summary>
        /// The PropertyKey for Style.
        /// </summary>
        public static readonly PropertyKey PropertyStyle =  new PropertyKey("Style");

        /// <summary>
        /// The PropertyKey for Distance.
        /// </summary>
        public static readonly PropertyKey PropertyDistance =  new PropertyKey("Distance");

        /// <summary>
        /// The PropertyKey for Width.
        /// </summary>
        public static readonly PropertyKey PropertyWidth =  new PropertyKey("Width");

        /// <summary>
        /// The PropertyKey for Visible.
        /// </summary>
        public static readonly PropertyKey PropertyVisible =  new PropertyKey("Visible");

        // defaults
        private const float DefaultWidth = float.NaN;
        private const float DefaultDistance = 0;
        /// <summary>
        /// One shared instance. ResetValue assigns this same object, so resetting an
        /// already-default style passes the reference check and raises no events.
        /// </summary>
        private static readonly ScaleRangeFillStyle DefaultStyle = ScaleRangeFillStyle.CreateSolidStyle(ScaleRangeFillStyle.DefaultSolidColor);
        /// <summary>
        /// Shared instance. The Range setter and ShouldSerializeValue compare against it with
        /// Equals.
        /// </summary>
        private static readonly Range DefaultRange = new Range(0, 10);
        private const bool DefaultVisible = true;
        private const object DefaultOwner = null;
	}
}
