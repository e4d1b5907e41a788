using System.IO;
using System.Threading.Tasks;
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
        /// A scripted VI is made in memory, not read from a stream: its load has nothing to parse (as an in-memory component's).
        /// </summary>
        protected override Task<LoadResult> LoadInternal(Stream stream)
        {
            return Task.FromResult(LoadResult.Success);
        }

        /// <summary>
        /// Left empty; this base class holds no loaded state of its own to release.
        /// </summary>
        protected override void UnloadInternal()
        {
        }      
    }
}
