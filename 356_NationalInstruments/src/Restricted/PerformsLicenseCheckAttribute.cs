namespace NationalInstruments.Restricted
{
  using System;
  using System.ComponentModel;

  /// <summary>
  /// Apply implies the class checks for license(s).
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
  public sealed class PerformsLicenseCheckAttribute : Attribute
  {
    /// <summary>
    /// Initializes a new instance of the PerformsLicenseCheckAttribute class.
    /// </summary>
    public PerformsLicenseCheckAttribute()
    { 
    }
  }
}
