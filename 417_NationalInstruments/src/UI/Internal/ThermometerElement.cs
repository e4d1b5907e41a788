/*
 * A linear numeric pointer element for a thermometer. It sets its own defaults for range, fill
 * colors, style and bulb size, and keeps ShouldSerializeValue and ResetValue in step with them.
 * Each property has one key check in both methods, and any other key falls back to the base
 * element.
 */
using System.Drawing;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class ThermometerElement : LinearNumericPointerElement
	{
        #region Fields

        public static readonly PropertyKey PropertyMaximumBulbDiameter = new PropertyKey("MaximumBulbDiameter");

	    /// <summary>
	    /// The defaults live in static fields, so the constructor, ShouldSerializeValue and
	    /// ResetValue all compare against and restore the same values.
	    /// </summary>
	    private static readonly Range s_defaultRange = new Range(0, 100);
	    private static readonly Color s_defaultFillBackColor = Color.Silver;
	    private static readonly Color s_defaultFillColor = Color.Red;
        private static readonly ThermometerStyle s_defaultStyle = ThermometerStyle.Raised;

	    public const float DefaultMaximumBulbDiameter = 25f;
	    private float m_maximumBulbDiameter;

        #endregion

	    #region Constructors

        public ThermometerElement(IThermometer thermometer)
            : base(thermometer)
        {
            // We have to set these properties in the constructor because of the way
            // ControlDefault works (it relies on the default properties in the
            // constructor).

            using (GenericScope.CreateEventLockScope(Events))
            {
                Range = s_defaultRange;
                FillBackColor = s_defaultFillBackColor;
                FillColor = s_defaultFillColor;
                ThermometerStyle = s_defaultStyle;
                // The field is written directly, so no layout or property change is raised during
                // construction.
                m_maximumBulbDiameter = DefaultMaximumBulbDiameter;
            }
        }

	    #endregion

        protected override ControlElement CreateClone()
        {
            return new ThermometerElement(null);
        }

        #region Public Properties

	    public ThermometerStyle ThermometerStyle
	    {
	        get
	        {
	            // Null if the inherited Style is not a ThermometerStyle.
	            return Style as ThermometerStyle;
	        }

	        set
	        {
	            Style = value;
	        }
	    }

	    public float MaximumBulbDiameter
	    {
	        get
	        {
	            return m_maximumBulbDiameter;
	        }

	        set
	        {
	            // This is an exact float comparison: any different value, however small, triggers
	            // a layout pass and the change notification.
	            if (value != m_maximumBulbDiameter)
	            {
	                m_maximumBulbDiameter = value;
	                OnLayoutChanged();
	                OnPropertyChanged(PropertyMaximumBulbDiameter);
	            }
	        }
	    }

        #endregion

	    public override bool ShouldSerializeValue(object propertyKey)
	    {
	        if (propertyKey == PropertyRange)
	        {
	            // Colors compare by value, the style by reference, and the bulb diameter as an
	            // exact float.
	            return Range != s_defaultRange;
	        }
	        if (propertyKey == PropertyFillBackColor)
	        {
	            return FillBackColor != s_defaultFillBackColor;
	        }
	        if (propertyKey == PropertyFillColor)
	        {
	            return FillColor != s_defaultFillColor;
	        }
	        if (propertyKey == PropertyStyle)
	        {
	            return !ReferenceEquals(ThermometerStyle, s_defaultStyle);
	        }
	        if (propertyKey == PropertyMaximumBulbDiameter)
	        {
	            // Example: a diameter of 25 is not serialized; 25.5 is.
	            return MaximumBulbDiameter != DefaultMaximumBulbDiameter;
	        }
	        return base.ShouldSerializeValue(propertyKey);
	    }

	    public override void ResetValue(object propertyKey)
	    {
	        if (propertyKey == PropertyRange)
	        {
	            Range = s_defaultRange;
	        }
	        else if (propertyKey == PropertyFillBackColor)
	        {
	            FillBackColor = s_defaultFillBackColor;
	        }
	        else if (propertyKey == PropertyFillColor)
	        {
	            FillColor = s_defaultFillColor;
	        }
	        else if (propertyKey == PropertyStyle)
	        {
	            ThermometerStyle = s_defaultStyle;
	        }
	        else if (propertyKey == PropertyMaximumBulbDiameter)
	        {
	            // Goes through the property setter, so resetting from a different value triggers a
	            // layout pass and raises the change.
	            MaximumBulbDiameter = DefaultMaximumBulbDiameter;
	        }
	        else
	        {
	            base.ResetValue(propertyKey);
	        }
	    }
	}
}
