namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: the services' Hidden (every implementer holds it) on the interface, as 212's file compare reads it.
    public partial interface IReferencedFileService
    {
        /// <summary>Gets whether the file is hidden from the user (not shown in the project's tree).</summary>
        bool Hidden { get; }
    }
}
