using System.Diagnostics;

namespace NationalInstruments.VI.SourceModel
{
   /// <summary>
   /// Envoy service to provide the cached basic signature information for a Block Diagram.
   /// </summary>
   [DebuggerDisplay("VIFunctionSignatureCacheService: Name = {Name.ToString()}, " 
      + "FunctionSignatureCacheCreated = {FunctionSignatureCache != null}, "
      + "VirtualInstrumentLoaded = {VirtualInstrument != null}")]
   public sealed class VIFunctionSignatureCacheService : FunctionDefinitionSignatureCacheService
   {
      /// <summary>
      /// Property for target VirtualInstrument.
      /// </summary>
      public VirtualInstrument VirtualInstrument
      {
         // Null when the target model is not a VirtualInstrument, including when no model is
         // loaded.
         get { return AssociatedEnvoy?.ReferenceDefinition as VirtualInstrument; }
      }
   }
}
