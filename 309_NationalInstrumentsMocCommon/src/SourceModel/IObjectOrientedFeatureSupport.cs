namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Indicates support for object oriented programming.
    /// </summary>
    public interface IObjectOrientedFeatureSupport
    {
        /// <summary>
        /// False hides class and type definition features for this model of computation.
        /// </summary>
        bool IsObjectOrientedProgrammingSupported { get; }
    }
}
