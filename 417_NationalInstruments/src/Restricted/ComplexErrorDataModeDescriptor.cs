#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using NationalInstruments.UI;

#endregion

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Describes the modes of complex data for error
    /// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[Serializable]
	[System.Security.Permissions.StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
	public class ComplexErrorDataModeDescriptor : ErrorDataModeDescriptor
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ComplexErrorDataModeDescriptor"/> class using
		/// <paramref name="modeType"/>
		/// </summary>
		/// <param name="modeType"><see cref="ErrorDataModeType"/> that specifies the type of this mode.</param>
		public ComplexErrorDataModeDescriptor(ErrorDataModeType modeType) : base(modeType)
		{
		}

		#endregion // Constructor

		#region Methods

		#region Public methods

		/// <summary>
		/// Creates a new descriptor of the given mode type.
		/// </summary>
		/// <param name="modeType">The <see cref="ErrorDataModeType"/> of the descriptor to create.</param>
		/// <returns>A new instance of <see cref="ComplexErrorDataModeDescriptor"/> with the given mode type</returns>
		public override ErrorDataModeDescriptor CreateDescriptor(ErrorDataModeType modeType)
		{
			// This override ignores the state of this instance. The new descriptor starts with
			// default offsets and no properties marked as set.
			ComplexErrorDataModeDescriptor descriptor;
			
			descriptor = new ComplexErrorDataModeDescriptor(modeType);
			return descriptor;
		}
        /// <summary>
        /// Creates a mode from the descriptors settings
        /// </summary>
        /// <returns>The data mode</returns>
		public override IServiceProvider CreateMode()
		{
            // This stays null for any mode type other than None, Constant or Percent, so callers
            // may get null back.
            ComplexErrorDataMode mode = null;

			switch (this.ModeType)
			{
				case ErrorDataModeType.None:
					mode = ComplexErrorDataMode.CreateNoneMode();
					break;
				case ErrorDataModeType.Constant:
					// When IsSymmetric is true, only SymmetricOffset is used and HighOffset and
					// LowOffset are ignored. When it is false, the reverse applies.
					if (this.IsSymmetric)
                        mode = ComplexErrorDataMode.CreateConstantErrorMode(this.SymmetricOffset);
					else
                        mode = ComplexErrorDataMode.CreateConstantErrorMode(HighOffset, LowOffset);
					break;
				// In Percent mode the offsets are passed through as given, for example 10 for ten
				// percent. The division by 100 seen in GetExampleOffsets is not done here.
				case ErrorDataModeType.Percent:
					if (this.IsSymmetric)
                        mode = ComplexErrorDataMode.CreatePercentErrorMode(SymmetricOffset);
					else
                        mode = ComplexErrorDataMode.CreatePercentErrorMode(HighOffset, LowOffset);
					break;
			}
			
			return mode;
		}
		#endregion // Public methods

		#endregion // Methods

	}
}
