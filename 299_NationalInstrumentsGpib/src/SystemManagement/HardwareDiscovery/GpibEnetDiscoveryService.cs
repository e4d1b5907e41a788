/*
 * Owns a native discovery session as a safe handle. The constructor starts the session and stores
 * its handle, and the native side then invokes TriggerUpdate whenever results change. Each update
 * reads the current items, builds entries from them and appends the new ones to the shared list.
 * Releasing the handle stops the session.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Win32.SafeHandles;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Gpib.SystemManagement.HardwareDiscovery
{
   internal sealed class GpibEnetDiscoveryService : SafeHandleZeroOrMinusOneIsInvalid
   {
      private readonly object _lock = new object();
      /// <summary>
      /// Keeping the delegate in a field keeps it alive for as long as native code may still call
      /// back through it.
      /// </summary>
      private readonly GpibEnetDiscoveryLibrary.TriggerUpdateCallback _callback;
      private readonly GpibEnetDiscoveryLibrary _library;
      private readonly ObservableCollection<AvailableHardwareInfo> _discoveredHardware;
      /// <summary>
      /// Becomes true only when the native stop succeeds; after a failed stop, the next Stop call
      /// tries again.
      /// </summary>
      private bool _stopped;

      public GpibEnetDiscoveryService(
         GpibEnetDiscoveryLibrary library,
         ObservableCollection<AvailableHardwareInfo> discoveredHardware)
         : base(true)
      {
         _callback = TriggerUpdate;
         _library = library;
         _discoveredHardware = discoveredHardware;
         // Writes the session handle straight into the SafeHandle field; base(true) means
         // ReleaseHandle runs when the handle is closed or finalized.
         _library.StartGpibDiscovery(_callback, out handle);
      }

      public bool Stop()
      {
         if (!_stopped)
         {
            _stopped = _library.StopGpibDiscovery(handle);
         }

         return _stopped;
      }

      protected override bool ReleaseHandle()
      {
         return Stop();
      }

      private void TriggerUpdate()
      {
         // If the items can't be read, this update is skipped and the list stays as it was.
         if (!_library.GetDiscoveryItems(handle, out var propertyBagArrayHandle, out var arrayLength))
         {
            return;
         }

         using (var safeArrayHandle = new SafePropertyBagArrayHandle(
                   _library,
                   propertyBagArrayHandle,
                   arrayLength))
         {
            var unfilteredHardware = safeArrayHandle.Select(GpibEnetAvailableHardwareInfo.Build).ToList();
            // Build returns null for an unknown model or missing attributes, and those entries are
            // dropped here.
            var hardware = unfilteredHardware.Where(info => info != null).ToList();
            lock (_lock)
            {
               // Except uses base equality and yields distinct items, so a controller already in
               // the list, or repeated within this batch, is added only once.
               foreach (var info in hardware.Except(_discoveredHardware))
               {
                  _discoveredHardware.Add(info);
               }
            }
         }
      }
   }
}
