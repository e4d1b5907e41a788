/*
 * Maps the three VxiUtilitySignal values to the short codes 1, 2 and 3 and back, using one
 * BidirectionalMap built in the static constructor; unlisted codes get whatever its indexer does
 * on a miss.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
   internal static class VxiUtilitySignalMap
   {
      static BidirectionalMap<VxiUtilitySignal, short> _map;

      static VxiUtilitySignalMap()
      {
         _map = new BidirectionalMap<VxiUtilitySignal, short>
         {
            { VxiUtilitySignal.SystemReset, 1 },
            { VxiUtilitySignal.AssertSystemFail, 2 },
            { VxiUtilitySignal.DeassertSystemFail, 3 }
         };
      }

      public static short ToNative(VxiUtilitySignal signal)
      {
         return _map[signal];
      }

      public static VxiUtilitySignal ToStandard(short signal)
      {
         return _map[signal];
      }
   }
}
