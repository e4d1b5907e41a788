using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// A single learn/train advanced setup option.
    /// </summary>
    [Serializable]
    public sealed class PMLearnAdvancedSetupDataOption : IEquatable<PMLearnAdvancedSetupDataOption>
    {
        /// <summary>
        /// A pair of option kind and value. No range is checked here; what values are valid depends
        /// on Type.
        /// </summary>
        LearnSetupOption type;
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
                // The value is not checked against the current Type, and neither is changing Type
                // later.
                this.value = value;
            }
        }

        /// <summary>
        /// Specifies the learn setup option to which the value of the <see cref="Value"/> refers.
        /// </summary> 
        public LearnSetupOption Type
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
        /// Initializes a new instance of the <see cref="PMLearnAdvancedSetupDataOption"/> class.
        /// </summary>
        /// <param name="setupOption">The learn setup option to which the value of the 
        /// <var>value</var> refers.</param> 
        /// <param name="value">The value of the option
        /// The valid range for this value depends upon the value of the <var>setupOption</var>.</param>
        public PMLearnAdvancedSetupDataOption(LearnSetupOption setupOption,  double value)
        {
            type = setupOption;
            this.value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PMLearnAdvancedSetupDataOption"/> class using an existing one. A 
        /// copy constructor.
        /// </summary>
        /// <param name="learnOption">The existing <see cref="PMLearnAdvancedSetupDataOption"/> instance used to initialize 
        /// the new instance.</param>  
        public PMLearnAdvancedSetupDataOption(PMLearnAdvancedSetupDataOption learnOption)
        {
            // The copy is read through public properties. A null argument throws
            // NullReferenceException, not ArgumentNullException.
            type = learnOption.Type;
            value = learnOption.Value;
        }
        #endregion Constructors & Finalizer

        //--------------------------------------------------------------------//
        #region Public Methods

        #region Equality and Inequality methods

        /// <summary>
        /// Checks if an object is equal to the current <see cref="PMLearnAdvancedSetupDataOption"/>.
        /// </summary>
        /// <param name="other">The <see cref="PMLearnAdvancedSetupDataOption"/> to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the <see cref="PMLearnAdvancedSetupDataOption"/> is not
        /// equal to the current instance.
        /// </returns>
        public bool Equals(PMLearnAdvancedSetupDataOption other)
        {
            // The double is compared exactly; a NaN value makes an option unequal to itself.
            return other != null && type == other.type && value == other.value;
        }

        /// <summary>
        /// Checks if an object is equal to the current <see cref="PMLearnAdvancedSetupDataOption"/>.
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
            PMLearnAdvancedSetupDataOption value = (PMLearnAdvancedSetupDataOption)obj;
            return Equals(value);
        }

        /// <summary>
        /// Returns the hash code of the current instance.
        /// </summary>
        /// <returns>A hash code of the current instance.</returns>
        public override int GetHashCode()
        {
            // XOR of the two hashes; swapping the fields does not matter here, since they differ
            // in type.
            return type.GetHashCode() ^ value.GetHashCode();
        }

        #endregion // Equality and Inequality methods

        #endregion // Public Methods
    }
}
