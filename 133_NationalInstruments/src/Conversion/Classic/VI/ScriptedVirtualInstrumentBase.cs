using NationalInstruments.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Conversion.Classic.VI
{
    /// <summary>
    /// Base class for Strict Type Def and Owned Controls.
    /// </summary>
    public abstract class ScriptedVirtualInstrumentBase : ClassicFile
    {
        protected ScriptedVirtualInstrumentBase(NationalInstruments.Composition.ICompositionHost host, LVPath path) : base(host, path)
        {
        }

        /// <summary>
        /// Left empty; this base class holds no loaded state of its own to release.
        /// </summary>
        protected override void UnloadInternal()
        {
        }      
    }
}
