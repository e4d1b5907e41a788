using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// A metadata view with information about ScriptOverloaded.
    /// </summary>
    public interface IOverloadGroupMetadataView
    {
        /// <summary>
        /// Name of the overload group, used for identifying what group(s) this QName belongs to.
        /// </summary>
        string OverloadGroup { get; }
    }
}
