using System.ComponentModel;

namespace NationalInstruments.Restricted
{
  /// <summary>
  /// Not flags, so one value applies at a time. Numbers are explicit, so adding a member cannot
  /// shift existing values.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public enum LicenseType
  {
    /// <summary>
    /// Normal operating license.
    /// </summary>
    Release = 0,

    /// <summary>
    /// Versions are in "Evaluation" mode.  Some capabilities (specifically, "Compile") are disabled.
    /// </summary>
    Eval = 1,

    /// <summary>
    /// Versions are in "Beta".
    /// </summary>
    Beta = 2,

    /// <summary>
    /// Versions are in an invalid state.
    /// </summary>
    Invalid = 3,

    /// <summary>
    /// Versions are in "Beta Release" mode, meaning they have an expiration date, but can run in "RunOnly" mode after expiration.
    /// </summary>
    BetaRelease = 4

  }
}
