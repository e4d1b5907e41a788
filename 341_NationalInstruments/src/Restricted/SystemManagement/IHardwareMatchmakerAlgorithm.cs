using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.SystemManagement
{
  /// <summary>
  /// The algorithm for matching content in a system to detected targets.
  /// Is given a <see cref="IGraphMatcher"/>, to which is given a designed graph
  /// to match via its <see cref="IHardwareMatchmakerAlgorithm"/>.
  /// </summary>
  internal interface IHardwareMatchmakerAlgorithm
  {
    /// <summary>
    /// Matches hardware between a designed system and an observed (i.e. discovery) system.
    /// </summary>
    IEnumerable<GraphMatchingResult<ISystemModelContent>> DetectHardwareMatches();
  }
}
