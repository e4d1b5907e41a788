using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;
using ExceptionBuilder = NationalInstruments.UI.Internal.ExceptionBuilder;
using DivisionBase = NationalInstruments.UI.Internal.ScaleElement.DivisionBase;
using Divisions = NationalInstruments.UI.Internal.ScaleElement.Divisions;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;

namespace NationalInstruments.UI
{
	/// <summary>Represents the major or minor divisions for the axis scale. </summary>
	[DebuggerDisplay("\\{Base={Base} Interval={Interval}}"), TypeConverter(typeof(UnsitedObjectConverter))]
	public class ScaleDivisions : IServiceProvider, INotifyPropertyChanged
	{
		#region Fields
		/// <summary>
		/// The shared divisions element this wrapper forwards to; CreateDivisions chooses which
		/// one.
		/// </summary>
		Divisions element;
		#endregion

		#region Constructor

		internal ScaleDivisions(Internal.ScaleElement element)
		{
			// CreateDivisions is virtual and runs inside the base constructor, so an override runs
			// before the derived class's own constructor body.
			this.element = CreateDivisions(element);
			// If CreateDivisions returns null, this subscription throws, so an override must
			// return an existing element.
			this.element.PropertyChanged += OnElementPropertyChanged;
		}
		#endregion

		#region Internal Properties
		internal NationalInstruments.UI.Internal.ScaleElement.Divisions Division
		{
			get { return element; }
		}
		#endregion

		#region IScaleDivisions Implementation

		#region Properties
		/// <summary>Returns the object that owns this object.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public IControlBase Owner
		{
			get
			{
				IControlBase control = null;
				if (element != null)
				{
					ControlBroker broker = element.Owner;
					if (broker != null)
						control = broker.Control;
				}
				return control;
			}
		}

		/// <summary>Gets or sets the width of the minor or major divisions tick marks.</summary>
		/// <value>The width of the minor or major divisions tick marks in pixels.</value>
		/// <exception cref="ArgumentOutOfRangeException">The LineWidth property was set to a negative value.</exception>
		[Category("Appearance"), NotifyParentProperty(true), Description("The width of the minor or major divisions tick marks.")]
		public float LineWidth
		{
			get
			{ 
				return Division.LineWidth;
			}
			set
			{
				// NaN passes this test because comparisons with NaN are false; the next check
				// catches it together with infinity.
				if (value <= 0)
				{
					throw ExceptionBuilder.LineWidthOutOfRange("value");
				}

		    	else if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
		    	{
		        	throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
		    	}
		    	Division.LineWidth = value;
			}
		}

		private bool ShouldSerializeLineWidth()
		{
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
			// If the element has no service of the requested type, this object answers for itself
			// when it matches that type.
			object service = Division.GetService(serviceType);
			if (service == null && serviceType.IsInstanceOfType(this))
				service = this;
			return service;
		}

		/// <summary>Gets or sets the length of the major or minor divisions tick marks on the scale.</summary>
		/// <value>The length of the minor or major divisions tick marks in pixels. Valid settings include any positive integer. The default is 5. </value>
		/// <remarks>Setting the TickLength property sets the TickVisible property to true. </remarks>
		/// <exception cref="ArgumentOutOfRangeException">The TickLength property was set to a negative value.</exception>
		[Category("Appearance"), NotifyParentProperty(true), Description("The length of the major or minor divisions tick marks on the scale.")]
		public float TickLength
		{
			get
			{ 
				return Division.TickLength;
			}
			set
			{ 
				// Zero is rejected, so valid lengths are strictly positive and finite.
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

		/// <summary>Gets or sets the color of the major or minor divisions tick marks on the scale.</summary>
		/// <value>A Color structure that represents the color of the minor or major divisions tick marks on the scale.</value>
		[Category("Appearance"), Description("The color of the major or minor divisions tick marks on the scale."), AmbientValue(typeof(Color), ""), RefreshProperties(RefreshProperties.Repaint), NotifyParentProperty(true)]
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

		/// <summary>Determines whether the major or minor divisions tick marks are displayed.</summary>
		/// <value>true to show the minor or major divisions tick marks on the scale; otherwise false. </value>
		/// <remarks>Hide the tick marks by setting the TickVisible property to false. By setting the TickVisible to true, the tick marks will be displayed as long as the TickLength property is greater than zero.</remarks>
		[Category("Appearance"), Description("Determines whether the major or minor divisions tick marks are displayed."), NotifyParentProperty(true)]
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

		/// <summary>Gets or sets the value used for calculating where the major or minor division tick marks are placed on a scale.</summary>
		/// <value>A double value that represents the division base. The default is NaN. </value>
		/// <exception cref="ArgumentOutOfRangeException">The value assigned to the Base property is NaN, PositiveInfinity, or NegativeInfinity.</exception>
		/// <remarks>Setting the value of the Base property of the MajorDivisions and MinorDivisions to a special value, such as NaN, Infinity, or -Infinity, results in automatic placement of the divisions, regardless of whether or not the interval is also set to a special value. When the Base property value is NaN, the graph automatically decides the best value for the base and the interval. For automatic calculations of the axis divisions, specify NaN as the Base and the Interval of both the XAxis and YAxis objects. </remarks>
		[Category("Behavior"), NotifyParentProperty(true), Description("The value used for calculating where the major or minor division tick marks are placed on a scale.")]
		public double Base
		{
			get { return Division.Base; }
			set
			{
				// Although automatic placement is tied to special values, the setter refuses them;
				// a NaN base can only come from the element's default or from a reset.
				if (MathInternal.IsSpecialValue(value))
				{
			    	throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}
		    	Division.Base = value;
			}
		}
		
		private bool ShouldSerializeBase()
		{
			return Division.ShouldSerializeValue(Divisions.PropertyBase);
		}
		
		private void ResetBase()
		{
			Division.ResetValue(Divisions.PropertyBase);
		}

		/// <summary>Gets or sets the number of units between major or minor division tick marks.</summary>
		/// <value>A double value that represents the interval, in units, between major or minor division tick marks along the scale. The default is NaN.
		/// </value>
		/// <exception cref="ArgumentOutOfRangeException">The value assigned to the Interval property is a negative value, or NaN, PositiveInfinity, or NegativeInfinity.</exception>
		/// <remarks>Setting the value of the Interval property of the MajorDivisions and MinorDivisions to a special value, such as NaN, Infinity or -Infinity, results in automatic placement of the divisions because these values cannot be safely used to place divisions on the axis.</remarks>
		[Category("Behavior"), NotifyParentProperty(true), Description("The number of units between major or minor division tick marks.")]
		public double Interval
		{
			get
			{ 
				return Division.Interval;
			}
			set
			{ 
				// Runs before the special-value check; negative infinity fails here, and NaN and
				// positive infinity fall through to the next test.
				if (value <= 0)
				{
					throw ExceptionBuilderBase.ArgumentOutOfRange("value");
				}
				// Together with the previous check, this keeps any stored interval finite and
				// greater than zero.
				if (MathInternal.IsSpecialValue(value))
				{
					throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
				}
		    	Division.Interval = value;
			}
		}
		
		private bool ShouldSerializeInterval()
		{
			return Division.ShouldSerializeValue(Divisions.PropertyInterval);
		}
		
		private void ResetInterval()
		{
			Division.ResetValue(Divisions.PropertyInterval);
		}
		#endregion

		/// <summary>Returns a string that represents the ScaleDivisions object.</summary>
		/// <seealso cref="object.GetType()"/>
		/// <seealso cref="ScaleDivisions.TickLength"/>
		public override string ToString()
		{
			return string.Format(
				CultureInfo.CurrentCulture, 
				"{0}: TickLength={1}", GetType().Name, TickLength);
		}

		#endregion

		#region IScaleDivisionInternal Members

		internal virtual Divisions CreateDivisions(Internal.ScaleElement element)
		{
			// The base class binds to the minor divisions; derived types override this to pick
			// another element. The cast yields null if the element is not a Divisions.
			return element.MinorDivisions as NationalInstruments.UI.Internal.ScaleElement.Divisions;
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

			// Only keys named after a public property of this runtime type are forwarded, so
			// internal element changes stay silent.
			string propertyName = GetPropertyName(e.PropertyKey);
			if (propertyName != null)
			   OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		internal virtual string GetPropertyName(PropertyKey propertyKey)
		{
			// Uses the runtime type, so properties added by AxisDivisions, such as the grid
			// settings, are forwarded too.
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
