namespace NationalInstruments.SystemApi {
  using System;

  /// <summary>
  /// Flags grouped by byte: normal in the low byte, warnings next, errors above.
  /// </summary>
  [Flags]
  public enum OperationalState : uint {
    
    Unknown = 0x00000000,
    
    Normal = 0x00000001,
    
    Degraded = 0x00000100,
    
    ConfigWarning = 0x00000200,
    
    PredictiveFailure = 0x00000400,
    
    RecoverableErrorProgrammatic = 0x00010000,
    
    RecoverableErrorUserAction = 0x00020000,
    
    NonRecoverableError = 0x00040000,

    // A plain value (named by 339's resource change service, which softens it to Unknown for a driver-less device).
    NotAccessible = 0x00080000,



    /// <summary>
    /// Masks select a severity band; for example, state &amp; ErrorMask being nonzero means an
    /// error.
    /// </summary>
    NormalMask = 0x000000FF,

    WarningMask = 0x0000FF00,

    ErrorMask = 0x00FF0000,

  }
}
