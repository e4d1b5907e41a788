#region Using Directives

using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

#endregion

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Describes the modes of error data for a graph
    /// </summary>
    [Serializable]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public abstract class ErrorDataModeDescriptor
	{
		#region Private fields

        // Default property values
        static readonly bool DefaultIsSymmetric = false;
        /// <summary>
        /// Both offsets default to 0, so an unset constant band has zero width.
        /// </summary>
        static readonly double DefaultHighOffset = 0;
        static readonly double DefaultLowOffset = 0;
        /// <summary>
        /// The set-properties mask starts empty, so IsPropertySet returns false for every flag
        /// until a setter runs.
        /// </summary>
        static readonly ErrorDataModeProperties DefaultSetProperties = ErrorDataModeProperties.None;
        
        // Description Properties
        ErrorDataModeType _modeType;
        /// <summary>
        /// IsSymmetric decides whether SymmetricOffset or the High and Low pair is used by
        /// GetExampleOffsets and CreateMode.
        /// </summary>
        bool _isSymmetric;
        double _highOffset;
        double _lowOffset;
        /// <summary>
        /// The constructor never assigns this field, so it keeps the CLR default of 0 until the
        /// setter runs.
        /// </summary>
        double _symmetricOffset;

        // Properties explicitly set
        ErrorDataModeProperties _setProperties;

		#endregion // Private fields

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorDataModeDescriptor"/> class using
        /// <paramref name="modeType"/>
        /// </summary>
        /// <param name="modeType"><see cref="ErrorDataModeType"/> that specifies the mode type</param>
        protected ErrorDataModeDescriptor(ErrorDataModeType modeType)
        {
            _modeType = modeType;
            _isSymmetric = DefaultIsSymmetric;
            _highOffset = DefaultHighOffset;
            _lowOffset = DefaultLowOffset;
            // Only setters add flags to the mask. Constructor defaults do not count as explicitly
            // set.
            _setProperties = DefaultSetProperties;
        }
        #endregion

        #region Public properties
        // All Data Modes
        /// <summary>
        /// Gets the mode type
        /// </summary>
        public ErrorDataModeType ModeType
        {
            get { return _modeType; }
        }

        /// <summary>
        /// Gets or sets whether the offsets is symmetric
        /// </summary>
        public bool IsSymmetric
        {
            get { return _isSymmetric; }
            set
            {
                _isSymmetric = value;
                // Every setter marks its flag, even when the new value equals the old one.
                // Assigning the default therefore still counts as set.
                SetProperty(ErrorDataModeProperties.IsSymmetric);
            }
        }

        /// <summary>
        /// Gets or sets the positive offset
        /// </summary>
        public double HighOffset
        {
            get { return _highOffset; }
            set
            {
                _highOffset = value;
                SetProperty(ErrorDataModeProperties.HighOffset);
            }
        }

        /// <summary>
        /// Gets or sets the negative offset
        /// </summary>
        public double LowOffset
        {
            get { return _lowOffset; }
            set
            {
                _lowOffset = value;
                SetProperty(ErrorDataModeProperties.LowOffset);
            }
        }
        /// <summary>
        /// Gets or sets the symmetric offset.  Only used when isSymmetric is <b>true</b>.
        /// </summary>
        public double SymmetricOffset
        {
            get { return _symmetricOffset; }
            set
            {
                _symmetricOffset = value;
                // Writing SymmetricOffset does not switch IsSymmetric on; the two must be set
                // separately.
                SetProperty(ErrorDataModeProperties.SymmetricOffset);
            }
        }

        #endregion

        #region Methods
        #region Public Methods
        /// <summary>
        /// Given a value, returns the highOffset, and lowOffset that would be created from the descriptor
        /// </summary>
        /// <param name="value">The value to get the offsets.</param>
        /// <param name="highOffset">Output parameter: The high error offset.</param>
        /// <param name="lowOffset">Output parameter: The low error offset.</param>
        public void GetExampleOffsets(double value ,out double highOffset, out double lowOffset)
        {
            // NaN is the result for any mode type not handled below.
            highOffset = double.NaN;
            lowOffset = double.NaN;
            
            switch (this.ModeType)
            {
                case ErrorDataModeType.None:
                    highOffset = 0;
                    lowOffset = 0;
                    break;
                case ErrorDataModeType.Constant:
                    if (IsSymmetric)
                    {
                        // In symmetric Constant mode both outputs take the one offset. For
                        // example, SymmetricOffset 2 gives 2 and 2 whatever the value.
                        highOffset = lowOffset = this.SymmetricOffset;
                    }
                    else
                    {
                        highOffset = this.HighOffset;
                        lowOffset = this.LowOffset;
                    }
                    break;
                case ErrorDataModeType.Percent:
                    if (IsSymmetric)
                    {
                        // In Percent mode the offset is scaled by the value. For example, a value
                        // of 50 and SymmetricOffset 10 give 50 × 0.1 = 5 for both. A negative
                        // value gives negative offsets.
                        highOffset = lowOffset = value * (this.SymmetricOffset/100);
                    }
                    else
                    {
                        // With value 200, HighOffset 5 and LowOffset 2.5, this gives 10 and 5.
                        highOffset = value * (this.HighOffset/100);
                        lowOffset = value * (this.LowOffset/100);
                    }
                    break;
            }
        }

		/// <summary>
		/// Returns whether the property has been explicitly set.
		/// </summary>
        /// <param name="property">The property to check.</param>
		/// <returns>True if the property has been explicitly set.</returns>
		public bool IsPropertySet(ErrorDataModeProperties property)
		{
			// This checks that every flag in property is set. Passing a combined mask returns true
			// only if all of its flags are set. Passing None always returns true.
			return ((_setProperties & property) == property);
		}
		#endregion

		#region Private methods
		private void SetProperty(ErrorDataModeProperties prop)
		{
			// Flags are only ever added, and no code here clears them.
			_setProperties |= prop;
		}
		#endregion // Private methods

		#region Abstract methods
        /// <summary>
        /// Creates a new descriptor of the given mode type.
        /// </summary>
        /// <param name="modeType">The <see cref="ErrorDataModeType"/> of the descriptor to create</param>
        /// <returns>Returns a new instance of <see cref="ErrorDataModeDescriptor"/> with the given mode type</returns>
        public abstract ErrorDataModeDescriptor CreateDescriptor(ErrorDataModeType modeType);
        /// <summary>
        /// Returns a mode based on the properties of the descriptor.
        /// </summary>
        /// <returns> The data mode</returns>
        public abstract IServiceProvider CreateMode();
		#endregion
		#endregion // Methods

    }
}
