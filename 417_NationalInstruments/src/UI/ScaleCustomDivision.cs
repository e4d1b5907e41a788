using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;
using ExceptionBuilder = NationalInstruments.UI.Internal.ExceptionBuilder;
using CustomDivision = NationalInstruments.UI.Internal.ScaleElement.CustomDivision;
using DivisionBase = NationalInstruments.UI.Internal.ScaleElement.DivisionBase;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;

namespace NationalInstruments.UI
{
	/// <summary>Represents a custom division of axis scale. </summary>
	[DebuggerDisplay("\\{Value={Value} Text={Text}}"), TypeConverter(typeof(ScaleCustomDivisionConverter))]
	public class ScaleCustomDivision : ICloneable, IServiceProvider, INotifyPropertyChanged
	{
		#region Fields
		/// <summary>
		/// All state lives in this element; the public properties only validate input and forward
		/// to it, so this wrapper holds no copy of any setting.
		/// </summary>
		CustomDivision element;
		#endregion

		#region Constructor
		/// <summary>Initializes a new instance of the ScaleCustomDivision class.</summary>
		public ScaleCustomDivision()
		{
			element = new CustomDivision(this);
			// Subscribing here is what turns element changes into PropertyChanged events; without
			// it, listeners would never hear of edits made through the element.
			element.PropertyChanged += OnElementPropertyChanged;
		}

		/// <summary>Initializes a new instance of the ScaleCustomDivision class.</summary>
		/// <param name="divisionValue">The value of the custom division tick mark.</param>
		public ScaleCustomDivision (double divisionValue) : this()
		{
			// Setting only a value would leave the default text style and an empty label, so this
			// overload switches to ShowValue to have the number appear.
			Value = divisionValue;
			DisplayStyle = CustomDivisionDisplayStyle.ShowValue;
		}

		/// <summary>Initializes a new instance of the ScaleCustomDivision class.</summary>
		/// <param name="divisionValue">The value of the custom division tick mark.</param>
		/// <param name="text">The custom division label text.</param>
		public ScaleCustomDivision (double divisionValue, string text) : this()
		{
			// DisplayStyle is not set here, so the element's default decides whether this text is
			// shown.
			Value = divisionValue;
			Text = text;
		}

		/// <summary>Initializes a new instance of the ScaleCustomDivision class.</summary>
		/// <param name="divisionValue">The value of the custom division tick mark.</param>
		/// <param name="text">The custom division label text.</param>
		/// <param name="displayStyle">The display style of the custom division tick mark.</param>
		public ScaleCustomDivision (double divisionValue, string text, CustomDivisionDisplayStyle displayStyle) : this()
		{
			// Value and Text go through the checked setters first; DisplayStyle is set last and
			// rejects an undefined enum value.
			Value = divisionValue;
			Text = text;
			DisplayStyle = displayStyle;
		}
		#endregion

		#region Internal Properties
		internal CustomDivision Element
		{
			get { return element; }
		}

		/// <summary>
		/// Same object as Element; both names return the one element field.
		/// </summary>
		internal CustomDivision Division
		{
			get { return element; }
		}
		#endregion

		#region IScaleCustomDivision Implementation

		#region Properties
		/// <summary>Returns the object that owns this object.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public IControlBase Owner
		{
			// Returns null when the element has no broker, that is, when the division is not yet
			// attached to a control.
			get
			{
				IControlBase control = null;
				if (Division != null)
				{
					ControlBroker broker = Division.Owner;
					if (broker != null)
						control = broker.Control;
				}
				return control;
			}
		}

		/// <summary>Gets or sets the width of the custom division tick mark.</summary>
		/// <value>The width of the tick mark in pixels. The default is 1.7320508075688772.(Sqrt(3)). </value>
		/// <exception cref="ArgumentOutOfRangeException">The <c>LineWidth</c> property was set to a value that is less than or equal to zero.</exception>
		[Category("Appearance"), Description("The width of the custom division tick mark.")]
		public float LineWidth
		{
			get
			{ 
				return Division.LineWidth;
			}
			set
			{
				// Zero and negative widths are rejected first. NaN fails every comparison, so it
				// passes this test and is caught by the next one.
				if (value <= 0)
				{
					throw ExceptionBuilder.LineWidthOutOfRange("value");
				}
                else if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
                {
                    // A finite positive width is required; infinity would pass the first test, so
                    // both checks are needed.
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
		    	Division.LineWidth = value;
			}
		}

		private bool ShouldSerializeLineWidth()
		{
			// Serialization and reset defer to the element, which tracks whether each property key
			// differs from its default.
			return Division.ShouldSerializeValue(DivisionBase.PropertyLineWidth);
		}
		
		private void ResetLineWidth()
		{
			Division.ResetValue(DivisionBase.PropertyLineWidth);
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			return GetService(serviceType);
		}

		/// <include file='Shared.xml' path='NationalInstruments.UI/Members[@name="OwnerGetService"]/doc/*'/>
		protected object GetService(Type serviceType)
		{
			// Unlike ScaleDivisions, this does not fall back to returning itself when the element
			// yields no service.
			return Division.GetService(serviceType);
		}

		/// <summary>Specifies the length of the custom division tick mark.</summary>
		/// <remarks>Setting the TickLength property sets the TickVisible property to true.</remarks>
		/// <value>The length of the custom division tick mark in pixels. Valid settings include any positive integer. The default is 5. </value>
		/// <exception cref="ArgumentOutOfRangeException">The TickLength property was set to a negative value.</exception>
		[Category("Appearance"), Description("The length of the custom division tick mark.")]
		public float TickLength
		{
			get
			{ 
				return Division.TickLength;
			}
			set
			{ 
				// Zero is rejected along with negatives, so a tick can be hidden only through
				// TickVisible, not by a zero length.
				if (value <= 0)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
                else if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
		    	Division.TickLength = value;
			}
		}
		
		private bool ShouldSerializeTickLength()
		{
			return Division.ShouldSerializeValue(DivisionBase.PropertyTickLength);
		}
		
		private void ResetTickLength()
		{
			Division.ResetValue(DivisionBase.PropertyTickLength);
		}

		/// <summary>Gets or sets the color of the custom division tick mark.</summary>
		/// <value>A Color structure that represents the color of the tick mark. The default is Color.Empty.</value>
		/// <remarks>This property enables you to change the color of the tick at each custom division or you can use the TickColor property to change the color of all the custom division ticks. </remarks>
		[Category("Appearance"), Description("The color of the custom division tick mark."), RefreshProperties(RefreshProperties.Repaint)]
		public Color TickColor
		{
			get
			{ 
				return Division.TickColor;
			}
			set
			{ 
				Division.TickColor = value;
			}
		}
		
		private bool ShouldSerializeTickColor()
		{
			return Division.ShouldSerializeValue(DivisionBase.PropertyTickColor);
		}
		
		private void ResetTickColor()
		{
			Division.ResetValue(DivisionBase.PropertyTickColor);
		}

		/// <summary>Determines whether the custom division tick mark is displayed.</summary>
		/// <value>A value specifying whether the custom division tick mark is displayed.</value>
		/// <remarks>Hide the tick mark by setting the TickVisible property to false. By setting the TickVisible property to true, the tick mark will be displayed as long as the TickLength property is greater than zero.</remarks>
		[Category("Appearance"), Description("Determines whether the custom division tick mark is displayed.")]
		public bool TickVisible
		{
			get
			{ 
				return Division.TickVisible;
			}
			set
			{ 
				Division.TickVisible = value;
			}
		}
		
		private bool ShouldSerializeTickVisible()
		{
			return Division.ShouldSerializeValue(DivisionBase.PropertyTickVisible);
		}
		
		private void ResetTickVisible()
		{
			Division.ResetValue(DivisionBase.PropertyTickVisible);
		}

		/// <summary>Gets or sets the format string used to format the custom division label text.</summary>
		/// <value>A FormatString that describes the format of the custom division label.</value>
		/// <exception cref="FormatException">The LabelFormat property was set to an invalid format string.</exception>
		/// <remarks>The format is used only for the value when the DisplayStyle property is set to ShowValue or ShowBoth.</remarks>
		[Category("Appearance"), Description("The format string used to format the custom division label text.")]
		public FormatString LabelFormat
		{
			get
			{ 
				return Division.LabelFormat;
			}
			set
			{
				// Null is refused here, before the element sees it, so LabelFormat is never null.
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				// A format the element cannot accept is rethrown as this library's
				// FormatException, and the stored format is left to the element.
				try
				{
					Division.LabelFormat = value;
				}
				catch (FormatException)
				{
					throw ExceptionBuilderBase.Format();
				}
			}
		}
		
		private bool ShouldSerializeLabelFormat()
		{
			return Division.ShouldSerializeValue(DivisionBase.PropertyLabelFormat);
		}
		
		private void ResetLabelFormat()
		{
			Division.ResetValue(DivisionBase.PropertyLabelFormat);
		}

		/// <summary>Gets or sets the foreground color of the label.</summary>
		/// <value>A Color structure that represents the foreground color of the label. The default value is the value of the LabelForeColor property.</value>
		[Category("Appearance"), Description("The foreground color of the custom division label."), RefreshProperties(RefreshProperties.Repaint), AmbientValue(typeof(Color), "")]
		public Color LabelForeColor
		{
			get
			{ 
				return Division.LabelForeColor;
			}
			set
			{ 
				Division.LabelForeColor = value;
			}
		}
		
		private bool ShouldSerializeLabelForeColor()
		{
			return Division.ShouldSerializeValue(DivisionBase.PropertyLabelForeColor);
		}
		
		private void ResetLabelForeColor()
		{
			Division.ResetValue(DivisionBase.PropertyLabelForeColor);
		}

		/// <summary>Specifies the background color of the label.</summary>
		/// <value>A Color structure that represents the background color of the label. The default value is the value of the LabelBackColor property.</value>
		[Category("Appearance"), Description("The background color of the custom division label."), RefreshProperties(RefreshProperties.Repaint), AmbientValue(typeof(Color), "")]
		public Color LabelBackColor
		{
			get
			{ 
				return Division.LabelBackColor;
			}
			set
			{ 
				Division.LabelBackColor = value;
			}
		}
		
		private bool ShouldSerializeLabelBackColor()
		{
			return Division.ShouldSerializeValue(DivisionBase.PropertyLabelBackColor);
		}
		
		private void ResetLabelBackColor()
		{
			Division.ResetValue(DivisionBase.PropertyLabelBackColor);
		}

		/// <summary>Gets or sets the font of the label.</summary>
		/// <value>A Font structure that represents the font of the label.</value>
		[Category("Appearance"), Description("The font of the custom division label."), AmbientValue(null)]
		public Font LabelFont
		{
			get
			{ 
				return Division.LabelFont;
			}
			set
			{ 
				Division.LabelFont = value;
			}
		}
		
		private bool ShouldSerializeLabelFont()
		{
			return Division.ShouldSerializeValue(DivisionBase.PropertyLabelFont);
		}
		
		private void ResetLabelFont()
		{
			Division.ResetValue(DivisionBase.PropertyLabelFont);
		}

		/// <summary>Determines whether the label is displayed.</summary>
		/// <value>A value specifying whether the label is displayed.</value>
		/// <remarks>Even if the this property is true, the label will not be visible unless the TickVisible property is also true. Labels will still not be displayed even if this property is true and TickVisible is true if the DisplayStyle is set to ShowNothing.</remarks>
		[Category("Appearance"), Description("Determines whether the label is displayed.")]
		public bool LabelVisible
		{
			get
			{ 
				return Division.LabelVisible;
			}
			set
			{ 
				Division.LabelVisible = value;
			}
		}
		
		private bool ShouldSerializeLabelVisible()
		{
			return Division.ShouldSerializeValue(DivisionBase.PropertyLabelVisible);
		}
		
		private void ResetLabelVisible()
		{
			Division.ResetValue(DivisionBase.PropertyLabelVisible);
		}

		/// <summary>Gets or sets the value of the custom division tick mark.</summary>
		/// <value>A double that represents the value at which to add the custom division tick mark to the graph's axis scale. </value>
		/// <remarks>Label Text: if the Text property specifies a text value, the label displays this text.  If the Text property value is an empty string, the Value property is used to provide the text for the label.</remarks>
		/// <exception cref="ArgumentOutOfRangeException">The value assigned to the Value property is NaN, PositiveInfinity, or NegativeInfinity.</exception>
		[Category("Behavior"), Description("The value of the custom division tick mark.")]
		public double Value
		{
			get { return Division.Value; }
			set
			{
				// NaN and both infinities are refused, so a custom division always sits at a
				// finite position.
				if (MathInternal.IsSpecialValue(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}
				Division.Value = value;
			}
		}
		
		private bool ShouldSerializeValue()
		{
			return Division.ShouldSerializeValue(CustomDivision.PropertyValue);
		}
		
		private void ResetValue()
		{
			Division.ResetValue(CustomDivision.PropertyValue);
		}

		/// <summary>Specifies the custom division label text.</summary>
		/// <value>A String that represents the text of the custom division. The default is the empty string ("").</value>
		[Category("Behavior"), Description("The custom division label text.")]
		public string Text
		{
			get { return Division.Text; }
			// No check is made here; null and empty text are passed to the element as given.
			set { Division.Text = value; }
		}

		private bool ShouldSerializeText()
		{
			return Division.ShouldSerializeValue(CustomDivision.PropertyText);
		}
		
		private void ResetText()
		{
			Division.ResetValue(CustomDivision.PropertyText);
		}

		/// <summary>Gets or sets the display style of the custom division label.</summary>
		/// <value>A CustomDivisionDisplayStyle. The default value is CustomDivisionDisplayStyle.ShowText.</value>
		[Category("Appearance"), Description("The display style of the label."), Editor("NationalInstruments.UI.Internal.Design.CustomDivisionDisplayStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
		public CustomDivisionDisplayStyle DisplayStyle
		{
			get { return Division.DisplayStyle; }
			set
			{ 
				// A cast integer outside the enum's defined members is rejected, so only named
				// styles are stored.
				if (!Enum.IsDefined(typeof(CustomDivisionDisplayStyle), value))
				{
					throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(CustomDivisionDisplayStyle));
				}
		    	Division.DisplayStyle = value;
		    }
		}
		
		private bool ShouldSerializeDisplayStyle()
		{
			return Division.ShouldSerializeValue(CustomDivision.PropertyDisplayStyle);
		}
		
		private void ResetDisplayStyle()
		{
			Division.ResetValue(CustomDivision.PropertyDisplayStyle);
		}
		#endregion

		#region Methods
		/// <summary>Returns a string that represents the ScaleCustomDivision object.</summary>
		/// <seealso cref="object.GetType()"/>
		public override string ToString()
		{
			// Uses the current culture, so the decimal separator in the value follows the user's
			// settings.
			return string.Format(
				CultureInfo.CurrentCulture, 
				"{0}: Value={1}", GetType().Name, Value);
		}
		#endregion

		#endregion	
        #region ICloneable Members

        /// <summary>Creates a copy of this object.</summary>
        /// <returns>A copy of this object, a copy of the object on which the method is called.</returns>
        public virtual object Clone()
        {
			// The new instance's constructor wires its own element and handler, then this element
			// copies its state into it. Listeners on this object are not carried over.
			ScaleCustomDivision newDivision = new ScaleCustomDivision();
			Division.Clone(newDivision.Division);
			return newDivision;
        }

        #endregion
		#region INotifyPropertyChanged Members

		/// <include file='Shared.xml' path='NationalInstruments.UI/Members[@name="OnPropertyChanged"]/doc/*'/>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) 
		{
			if (PropertyChanged != null) 
			{
				PropertyChanged(this, e);
			}
		}
        
		private void OnElementPropertyChanged(object sender, NationalInstruments.Restricted.PropertyChangedEventArgs e)
		{
			// Element changes arrive as property keys; only keys whose name matches a public
			// property of this type are re-raised, and others are dropped.
			string propertyName = GetPropertyName(e.PropertyKey);
			if (propertyName != null)
				OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		internal virtual string GetPropertyName(PropertyKey propertyKey)
		{
			// TypeDescriptor lists the properties of the runtime type, so subclasses that add
			// properties also get their changes forwarded.
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
			if (properties[propertyKey.PropertyName] != null)
				return propertyKey.PropertyName;
			else
				return null;
		}

		/// <include file='Shared.xml' path='NationalInstruments.UI/Members[@name="IUIPropertyChanged_PropertyChanged"]/doc/*'/>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion
	}
}
