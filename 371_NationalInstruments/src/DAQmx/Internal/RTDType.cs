namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the type of the connected RTD sensor and for you to select 
    /// an RTD curve.
    /// </summary>
    internal enum RTDType
    {
        /// <summary>
        /// Uses the type and a resistance value of 375.0 ohms.
        /// </summary>
        Pt3750 = 12481,

        /// <summary>
        /// Uses a European curve and a resistance value of 385.1 ohms.
        /// </summary>
        Pt3851 = 10071,

        /// <summary>
        /// Uses a European curve and a resistance value of 391.1 ohms.
        /// </summary>
        Pt3911 = 12482,

        /// <summary>
        /// Uses a European curve and a resistance value of 391.6 ohms.
        /// </summary>
        Pt3916 = 10069,

        /// <summary>
        /// Uses an American curve and a resistance value of 392.0 ohms.
        /// </summary>
        Pt3920 = 10053,

        /// <summary>
        /// Uses the type and a resistance value of 392.8 ohms.
        /// </summary>
        Pt3928 = 12483,

        /// <summary>
        /// Uses a custom RTD curve.
        /// </summary>
        Custom = 10137
    }
}
