using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This class contains properties, methods, and events for configuring the sequence iteration complete toggle. 
    /// </summary>
    public sealed class DCPowerSequenceIterationCompleteEventToggle : DCPowerSubObject
    {
        #region Internal Constructor

        /// <summary>
        /// Created only by the session it configures; the base stores that session, and every
        /// property below goes through it.
        /// </summary>
        internal DCPowerSequenceIterationCompleteEventToggle(ZalvaRen session) : base(session)
        {
        }

        #endregion Internal Constructor

        #region Properties (public)

        /// <summary>
        /// Specifies the initial state of the Sequence Iteration Complete Event Toggle. 
        /// <para>[Supported Instruments: NI PXIe-4154, NI PXIe-4139/4140/4141]</para>
        /// </summary>
        public DCPowerEventToggleInitialState InitialState
        {
            get
            {
                // The session lock is held for the whole read, so no other property access on the
                // same session can run while this value is fetched.
                using (Session.Utility.Lock())
                    return (DCPowerEventToggleInitialState)Session.Properties.GetEnum(DCPowerPropertyId.SequenceIterationCompleteEventToggleInitialState, string.Empty);
            }
            set
            {
                // The enum is passed as its underlying integer, so the values 1149 and 1150 reach
                // the driver unchanged; a cast from an undefined integer is passed along without a
                // check here.
                using (Session.Utility.Lock())
                    Session.Properties.SetEnum(DCPowerPropertyId.SequenceIterationCompleteEventToggleInitialState, (int)value);
            }
        }

        #endregion Properties (public)
    }
}
