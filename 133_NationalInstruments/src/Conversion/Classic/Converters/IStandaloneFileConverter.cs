using NationalInstruments.SourceModel;


namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Interface for converters that can create file references without creating definters.
    /// This is used when building TypeC library FPGA LabVIEW VIs.
    /// </summary>
    public interface IStandaloneFileConverter
    {
        /// <summary>
        /// Creates a FileReference in the specified target.
        /// This is used, among other things, to fetch a reference to the targetClass for the Target Referencing class.
        /// </summary>
        /// <param name="target">The target scope service to add the file reference to.</param>
        void CreateFileReference(ITargetScopeService target);
    }
}
