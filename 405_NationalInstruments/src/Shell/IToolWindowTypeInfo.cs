namespace NationalInstruments.Shell
{
    // Written new (this generation declares none; 094 holds the older generation's, in NationalInstruments.SourceModel.Shell):
    // the metadata of a tool window type's export, which an application's feature set checks in AllowToolWindow
    // (212, 246) and a tool window's view model is initialized with (259).

    /// <summary>The description of a tool window type.</summary>
    public interface IToolWindowTypeInfo
    {
        /// <summary>Gets the unique identifier of the tool window type.</summary>
        string UniqueID { get; }

        /// <summary>Gets the name of the tool window.</summary>
        string Name { get; }
    }
}
