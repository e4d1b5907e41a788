/*
 * Converts between VxiTriggerProtocol and NativeTriggerProtocol using one BidirectionalMap that
 * pairs the four same-named members and is built once in the static constructor. The key type
 * picks the indexer direction, so ToNative and ToStandard share one table, and unlisted values get
 * whatever that indexer does.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
   internal static class VxiTriggerProtocolMap
   {
      static BidirectionalMap<VxiTriggerProtocol, NativeTriggerProtocol> _map;

      static VxiTriggerProtocolMap()
      {
         _map = new BidirectionalMap<VxiTriggerProtocol, NativeTriggerProtocol>
         {
            { VxiTriggerProtocol.Default, NativeTriggerProtocol.Default },
            { VxiTriggerProtocol.On, NativeTriggerProtocol.On },
            { VxiTriggerProtocol.Off, NativeTriggerProtocol.Off },
            { VxiTriggerProtocol.Sync, NativeTriggerProtocol.Sync }
         };
      }

      public static NativeTriggerProtocol ToNative(VxiTriggerProtocol protocol)
      {
         return _map[protocol];
      }

      public static VxiTriggerProtocol ToStandard(NativeTriggerProtocol protocol)
      {
         return _map[protocol];
      }
   }
}
