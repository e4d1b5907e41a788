namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    // Written new (declared in no part): the RTSI command content service's export names the content type it targets.

    /// <summary>
    /// The type identities (as the composition cache writes them: the type's full name) of the plug-in's system model types.
    /// </summary>
    internal static class DAQmxUniqueIdentities
    {
        /// <summary>The type identity of the RTSI cable's kind (<see cref="RtsiKind"/>).</summary>
        public const string SystemModelRtsiType = "NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.RtsiKind";
    }
}
