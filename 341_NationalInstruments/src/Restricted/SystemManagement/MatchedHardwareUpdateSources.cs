/*
 * Bit flags naming why a match update happened; one value can combine several causes.
 */
using System;

namespace NationalInstruments.Restricted.SystemManagement
{
  [Flags]
  internal enum MatchedHardwareUpdateSources
  {
    None = 0,
    Initialization = 1 << 0,
    DiagramChange = 1 << 1,
    DiscoveryChange = 1 << 2,
  }
}
