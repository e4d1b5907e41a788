using System.Diagnostics;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Manages the cache of FunctionDefinitionSignatures, this is used to signal function invokeability.
    /// </summary>
    [DebuggerDisplay("VIFunctionSignatureCacheService: Name = {Name.ToString()}, FunctionSignatureCacheCreated = {FunctionSignatureCache != null}, VirtualInstrumentLoaded = {VirtualInstrument != null")]
    public sealed class VIFunctionSignatureCacheService : FunctionDefinitionSignatureCacheService
    {
        /// <summary>
        /// Gets the bound VirtualInstrument.
        /// </summary>
        public VirtualInstrument VirtualInstrument => TargetModel as VirtualInstrument;
    }
}
