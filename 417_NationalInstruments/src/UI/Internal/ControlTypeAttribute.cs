using System;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Specifies whether the property is legal in Limits or Coercion Points panels
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class ControlTypeAttribute : Attribute
    {
        private ControlType m_controlType;

        // Specifies the default type of an unknown attribute: Any
        public static readonly ControlTypeAttribute Default = new ControlTypeAttribute(ControlType.Any);

        public ControlTypeAttribute(ControlType controlType)
        {
            m_controlType = controlType;
        }

        /// <summary>
        /// Returns the control type 
        /// </summary>
        public ControlType ControlType
        {
            get
            {
                return m_controlType;
            }
        }

        /// <summary>
        /// Overriden attribute 
        /// </summary>
        public override bool IsDefaultAttribute()
        {
            // Returns true for Any, so a property marked Any counts the same as one with no
            // attribute.
            return (ControlType == ControlType.Any);
        }
    }
}
