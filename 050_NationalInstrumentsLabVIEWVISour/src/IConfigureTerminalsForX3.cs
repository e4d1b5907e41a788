namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Interface to provide implementations to configure configurableterminals before the load of the v-file in the 
    /// build generation process. 
    /// </summary>
    public interface IConfigureTerminalsForX3
    {
        /// <summary>
        /// The configuration to return
        /// </summary>
        void Configure(ConfigurableMethodCall configurableMethodCall);
    }
}
