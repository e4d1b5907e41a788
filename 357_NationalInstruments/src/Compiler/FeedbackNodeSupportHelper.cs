using NationalInstruments.Composition;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// A class that provides a method to test whether feedback nodes are supported.
  /// </summary>
  public static class FeedbackNodeSupportHelper
  {
    /// <summary>
    /// Returns true if feedback nodes are supported for the calling application
    /// </summary>
    /// <param name="host">The <see cref="CompositionHost"/> to get the shared exported value from.</param>
    public static bool IsFeedbackNodeSupported(ICompositionHost host)
    {
      var provider = host.GetSharedExportedValueOrDefault<IFeedbackNodeSupport>();
      // With no provider exported, feedback nodes count as supported. Only a provider that says
      // false turns them off.
      return provider?.IsFeedbackNodeSupported ?? true;
    }
  }

}
