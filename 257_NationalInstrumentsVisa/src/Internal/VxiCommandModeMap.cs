/*
 * Translates VxiCommandMode values to and from short codes using one BidirectionalMap of seven
 * pairs, built in the static constructor. ToNative looks up by mode and ToStandard by code, and
 * both rely on the map's indexer, so an unlisted value gets whatever that indexer does on a miss.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
   internal static class VxiCommandModeMap
   {
      static BidirectionalMap<VxiCommandMode, short> _map;

      static VxiCommandModeMap()
      {
         _map = new BidirectionalMap<VxiCommandMode, short>
         {
            { VxiCommandMode.Command16, 0x0200 },
            { VxiCommandMode.Command32, 0x0400 },
            { VxiCommandMode.Command32Response16, 0x0402 },
            { VxiCommandMode.Command16Response16, 0x0202 },
            { VxiCommandMode.Command32Response32, 0x0404 },
            { VxiCommandMode.Response16, 0x0002 },
            { VxiCommandMode.Response32, 0x0004 }
         };
      }

      public static short ToNative(VxiCommandMode mode)
      {
         return _map[mode];
      }

      public static VxiCommandMode ToStandard(short mode)
      {
         return _map[mode];
      }
   }
}
