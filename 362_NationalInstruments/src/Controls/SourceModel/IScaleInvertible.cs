namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// This contract defines whether the axis can be inverted.
    /// </summary>
    public interface IScaleInvertible
    {
        /// <summary>
        /// Inverts all the values on this scale.
        /// </summary>
        bool IsInverted
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value that indicates whether the scale can change its IsInverted value.
        /// </summary>
        bool CanInvert
        {
            // IsInverted always has a setter in this contract, so check this before assigning it.
            get;
        }
    }
}
