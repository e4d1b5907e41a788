/*
 * A linear numeric pointer element for a tank; it exposes the inherited Style as a TankStyle, with
 * TankStyle.Raised as the default for reset and serialization.
 */
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal
{
	internal class TankElement : LinearNumericPointerElement
	{
	    #region Private Members

	    private static readonly TankStyle s_defaultStyle = TankStyle.Raised;

	    #endregion

	    #region Constructors

        public TankElement(ITank tank)
            : base(tank)
        {
            // The default is set here in the constructor, inside an event lock scope on Events, so
            // it is in place from construction on.
            using (GenericScope.CreateEventLockScope(Events))
            {
                TankStyle = s_defaultStyle;
            }
        }

	    #endregion

	    protected override ControlElement CreateClone()
	    {
	        return new TankElement(null);
	    }

	    #region Public Properties

        /// <summary>
        /// Gets/sets the TankStyle of the TankElement
        /// </summary>
        public TankStyle TankStyle
	    {
	        get
            {
	            // Returns null if the inherited Style is not a TankStyle.
	            return Style as TankStyle;
	        }

	        set
            {
	            Style = value;
	        }
	    }

	    #endregion

        public override bool ShouldSerializeValue(object propertyKey)
	    {
	        if (propertyKey == PropertyStyle)
	        {
	            // Compared by reference, so only the default instance itself is treated as
	            // unchanged.
	            return !ReferenceEquals(TankStyle, s_defaultStyle);
	        }
	        return base.ShouldSerializeValue(propertyKey);
	    }

        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyStyle)
            {
                TankStyle = s_defaultStyle;
            } 
            else
            {
                base.ResetValue(propertyKey);
            }
        }
	}
}
