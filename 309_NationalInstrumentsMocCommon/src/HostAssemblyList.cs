namespace NationalInstruments.MocCommon
{
    /// <summary>
    /// The assembly that plug-ins of a model of computation open their internals to
    /// (<c>[assembly: InternalsVisibleTo(HostAssemblyList.CompleteList)]</c>, as 307's compiler services do): this
    /// common layer, which hosts them. The tree names no other host assembly.
    /// </summary>
    public static class HostAssemblyList
    {
        /// <summary>The host assembly's name.</summary>
        public const string CompleteList = "NationalInstruments.MocCommon";
    }
}
