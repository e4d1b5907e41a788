using NationalInstruments.Core;
using System;
using System.Diagnostics.Tracing;

namespace NationalInstruments.Restricted.PanelRuntime.Native.EventTracing
{
   /// <summary>
   /// An event source that traces the flow of the NativePanelRuntime.
   /// </summary>
   [EventSource(Name = EventSourceName)]
   public sealed class NativePanelRuntimeEventSource : EventSourceBase
   {
      /// <summary>
      /// The event source name.
      /// </summary>
      public const string EventSourceName = "NI-NativePanelRuntime";

      /// <summary>
      /// Created lazily on first read of Log, so the event source is only built once something
      /// traces. Lazy's default mode is thread-safe, so concurrent first calls from the UI thread
      /// and a host thread still share one instance.
      /// </summary>
      private static readonly Lazy<NativePanelRuntimeEventSource> _log = new Lazy<NativePanelRuntimeEventSource>(() => new NativePanelRuntimeEventSource());

      /// <summary>
      /// The singleton instance of this class.
      /// </summary>
      public static NativePanelRuntimeEventSource Log => _log.Value;

      /// <summary>
      /// Private so that Log is the only instance. Each WriteEvent id must equal the TraceEvent
      /// value in that method's Event attribute, and the arguments must follow the method's
      /// parameter order, or EventSource rejects the event.
      /// </summary>
      private NativePanelRuntimeEventSource()
      {
      }

      #region Events

      /// <summary>
      /// Contains keywords that describe the types of events that track NationalInstruments.PanelRuntime.Native
      /// activity.
      /// </summary>
      public static class Keywords
      {
         /// <summary>
         ///The built application is starting or stopping or has called programmatically calls to create and show a panel.
         /// </summary>
         public const EventKeywords BuiltAppMilestone = (EventKeywords)(1L << 32);
      }

      /// <summary>
      /// The set of trace events for this event source.
      /// </summary>
      public enum TraceEvent
      {
         /// <summary>
         /// No event.
         /// </summary>
         None = 0,

         /// <summary>
         /// The BuiltAppStart event identifier.
         /// </summary>
         BuiltAppStart = 1,

         /// <summary>
         /// The BuiltAppStop event identifier.
         /// </summary>
         BuiltAppStop = 2,

         /// <summary>
         /// The CreateAndShowPanelStart event identifier.
         /// </summary>
         CreateAndShowPanelStart = 3,

         /// <summary>
         /// The CreateAndShowPanelStop event identifier.
         /// </summary>
         CreateAndShowPanelStop = 4,
      }

      /// <summary>
      /// Built application starts.
      /// </summary>
      [Event((int)TraceEvent.BuiltAppStart, Message = "Built application starts.", Level = EventLevel.Informational, Keywords = Keywords.BuiltAppMilestone)]
      public void BuiltAppStart() => WriteEvent((int)TraceEvent.BuiltAppStart);

      /// <summary>
      /// Built application stops.
      /// </summary>
      [Event((int)TraceEvent.BuiltAppStop, Message = "Built application stops.", Level = EventLevel.Informational, Keywords = Keywords.BuiltAppMilestone)]
      public void BuiltAppStop() => WriteEvent((int)TraceEvent.BuiltAppStop);

      /// <summary>
      /// A call to create and show the front panel window starts.
      /// </summary>
      /// <param name="viRuntimeName">The name of the VI.</param>
      /// <param name="isModal">A boolean value that represents whether the window is modal or not.</param>
      [Event((int)TraceEvent.CreateAndShowPanelStart, Message = "Create and show panel for \"{0}\" starts. Is Modal: {1}", Level = EventLevel.Informational, Keywords = Keywords.BuiltAppMilestone)]
      public void CreateAndShowPanelStart(string viRuntimeName, bool isModal)
         => WriteEvent((int)TraceEvent.CreateAndShowPanelStart, viRuntimeName, isModal);

      /// <summary>
      /// A call to create and show the front panel window ends.
      /// </summary>
      /// <param name="viRuntimeName">The name of the VI.</param>
      [Event((int)TraceEvent.CreateAndShowPanelStop, Message = "Create and show panel for \"{0}\" stops.", Level = EventLevel.Informational, Keywords = Keywords.BuiltAppMilestone)]
      public void CreateAndShowPanelStop(string viRuntimeName)
         => WriteEvent((int)TraceEvent.CreateAndShowPanelStop, viRuntimeName);

      #endregion
   }
}
