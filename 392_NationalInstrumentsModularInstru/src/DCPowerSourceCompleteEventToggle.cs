using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This class contains the properties and methods for configuring the source complete event toggle of the NI DC Power SMU. 
    /// </summary>
    public sealed class DCPowerSourceCompleteEventToggle : DCPowerSubObject
    {
        #region Internal Constructor

        /// <summary>
        /// Created only by the session it configures; the base stores that session, and every
        /// property below goes through it.
        /// </summary>
        internal DCPowerSourceCompleteEventToggle(ZalvaRen session) : base(session)
        {
        }

        #endregion Internal Constructor

        #region Properties (public)

        /// <summary>
        /// Specifies the inital state of the Source Complete Event Toggle.
        /// <para>[Supported Instruments: NI PXIe-4154, NI PXIe-4139/4140/4141]</para>
        /// </summary>
        public DCPowerEventToggleInitialState InitialState
        {
            get
            {
                // The session lock is held for the whole read, so no other property access on the
                // same session can run while this value is fetched.
                using (Session.Utility.Lock())
                    return (DCPowerEventToggleInitialState)Session.Properties.GetEnum(DCPowerPropertyId.SourceCompleteEventToggleInitialState, string.Empty);
            }
            set
            {
                // The enum is passed as its underlying integer, so the values 1149 and 1150 reach
                // the driver unchanged; a cast from an undefined integer is passed along without a
                // check here.
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(DCPowerPropertyId.SourceCompleteEventToggleInitialState, (int)value);
            }
        }

        #endregion Properties (public)
    }
}
