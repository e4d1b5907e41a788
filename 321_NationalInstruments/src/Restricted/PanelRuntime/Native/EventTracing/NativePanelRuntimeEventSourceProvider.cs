using NationalInstruments.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.PanelRuntime.Native.EventTracing
{
   /// <summary>
   /// Provides the NI-NativePanelRuntime event source name.
   /// </summary>
   [PartCreationPolicy(CreationPolicy.Shared)]
   [PartMetadata("RootContainer", "")]
   [Export(typeof(IEventSourceProvider))]
   public class NativePanelRuntimeEventSourceProvider : IEventSourceProvider
   {
      /// <summary>
      /// The name of the NI-NativePanelRuntime event source.
      /// </summary>
      public string EventSourceName => NativePanelRuntimeEventSource.EventSourceName;
   }
}
