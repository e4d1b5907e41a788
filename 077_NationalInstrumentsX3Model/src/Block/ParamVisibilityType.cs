namespace NationalInstruments.X3.Model.Block
{
    /// <summary>
    /// Visibility of the block inputs.
    /// </summary>
    public enum ParamVisibilityType
    {
        /// <summary>
        /// The parameter should be visible.
        /// </summary>
        Visible = 0,

        /// <summary>
        /// The parameter should be hidden.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// The parameter should be handled specially.
        /// </summary>
        Special = 2
    }
}
