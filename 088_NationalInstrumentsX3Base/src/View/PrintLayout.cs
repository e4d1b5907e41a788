namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Enum for depecitng print layout
    /// </summary>
    public enum PrintLayout
    {
        /// <summary>
        /// Singles on portrait
        /// </summary>
        Single,

        /// <summary>
        /// Double on portrait
        /// </summary>
        Double,

        /// <summary>
        /// Quadruple on portrait
        /// </summary>
        Quadruple,

        /// <summary>
        /// Sextuple on landscape
        /// </summary>
        Sextuple,

        /// <summary>
        /// Single on landscape
        /// </summary>
        SingleLandscape,

        /// <summary>
        /// Double on landscape
        /// </summary>
        DoubleLandscape,

        /// <summary>
        /// Quadruple on landscape
        /// </summary>
        QuadrupleLandscape,

        /// <summary>
        /// Sextuple on landscape
        /// </summary>
        SextupleLandscape
    }
}
