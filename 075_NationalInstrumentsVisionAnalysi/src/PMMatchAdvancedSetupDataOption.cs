using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// A single match advanced setup option.
    /// </summary>
    [Serializable]
    public sealed class PMMatchAdvancedSetupDataOption : IEquatable<PMMatchAdvancedSetupDataOption>
    {
        /// <summary>
        /// This mirrors the learn option class, but for MatchSetupOption; no range checking is
        /// done.
        /// </summary>
        MatchSetupOption type;
        double value;

        #region Public Properties

        /// <summary>
        /// Represents the value of the option.
        /// The valid range for this value depends upon the <see cref="Type"/>.
        /// </summary> 
        public double Value
        {
            get 
            {
                return value;
            }
            set
            {
                // The value is stored as given; only the consumer of Type can validate it.
                this.value = value;
            }
        }
        /// <summary>
        /// Specifies the match setup option.
        /// </summary> 
        public MatchSetupOption Type
        {
            get 
            { 
                return type; 
            }
            set 
            { 
                type = value; 
            }       
        }
        #endregion

        //--------------------------------------------------------------------//
        #region Constructors & Finalizer
        /// <summary>
        /// Initializes a new instance of the <see cref="PMMatchAdvancedSetupDataOption"/> class using
        /// specified match advanced setup option and option value.
        /// </summary>
        /// <param name="setupOption">The match setup option.</param> 
        /// <param name="value">The value of the option.
        /// The valid range for this value depends upon the <var>setupOption</var>.</param>
        public PMMatchAdvancedSetupDataOption(MatchSetupOption setupOption, double value)
        {
            type = setupOption;
            this.value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PMMatchAdvancedSetupDataOption"/> class using an existing one. A 
        /// copy constructor.
        /// </summary>
        /// <param name="matchOption">The existing <see cref="PMMatchAdvancedSetupDataOption"/> instance that 
        /// is used to initialize the new instance.</param>
        public PMMatchAdvancedSetupDataOption(PMMatchAdvancedSetupDataOption matchOption)
        {
            type = matchOption.Type;
            // The field is read directly here, while the learn option copy uses the property; the
            // result is the same. A null argument throws NullReferenceException.
            value = matchOption.value;
        }
        #endregion Constructors & Finalizer   

        //--------------------------------------------------------------------//
        #region Public Methods

        #region Equality and Inequality methods

        /// <summary>
        /// Checks if an object is equal to the current <see cref="PMMatchAdvancedSetupDataOption"/>.
        /// </summary>
        /// <param name="other">The <see cref="PMMatchAdvancedSetupDataOption"/> to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the <see cref="PMMatchAdvancedSetupDataOption"/> 
        /// is not equal to the current instance.
        /// </returns>
        public bool Equals(PMMatchAdvancedSetupDataOption other)
        {
            // Exact comparison of the double value; NaN is never equal.
            return other != null && type == other.type && value == other.value;
        }
       
        /// <summary>
        /// Checks if an object is equal to the current <see cref="PMMatchAdvancedSetupDataOption"/>.
        /// </summary>
        /// <param name="obj">The object to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the object is not
        /// equal to the current instance.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            PMMatchAdvancedSetupDataOption value = (PMMatchAdvancedSetupDataOption)obj;
            return Equals(value);
        }
        
        /// <summary>
        /// Returns the hash code of the current instance.
        /// </summary>
        /// <returns>A hash code of the current instance.</returns>
        public override int GetHashCode()
        {
            // XOR hash of the option kind and value; equal options always hash the same.
            return type.GetHashCode() ^ value.GetHashCode();
        }
        #endregion // Equality and Inequality methods

        #endregion // Public Methods
    }
}
