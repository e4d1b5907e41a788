using System.ComponentModel;

namespace NationalInstruments.Restricted
{
  /// <summary>
  /// Feature names used when examining licenses.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public enum LicenseManagerFeature
  {
    /// <summary>
    /// The feature name which always returns a result of "grant" on the server with no questions asked,
    /// as long as it finds the server and is able to connect.  This will
    /// always return the features which are activated on the license.
    /// </summary>
    Enterprise = 0,

    /// <summary>
    /// The feature name which always returns a result of "grant" on the server with no questions asked,
    /// as long as it finds the server and is able to connect.  This will
    /// always return the features with the lowest "grant" flag.
    /// </summary>
    Professional = 1,

    /// <summary>
    /// The feature name which always returns a result of "grant" on the server with no questions asked,
    /// as long as it finds the server and is able to connect.  This will
    /// always return the features with the next to lowest "grant" flag.
    /// </summary>
    Standard = 2,

    /// <summary>
    /// The feature name which always returns a result of "grant" on the server
    /// with no questions asked, as long as it finds the server and is able to connect.
    /// This will always return the internal debug features specified in
    /// the grant in the license. 
    /// </summary>
    Debug = 3,

    /// <summary>
    /// The feature name which will allow you to compile source code with the LabVIEW compiler.
    /// </summary>
    Compile = 4,

    /// <summary>
    /// The feature of the DataSocket components; the license providers name it by its string.
    /// </summary>
    DataSocket,

    /// <summary>
    /// The feature of the analysis library; its license provider names it by its string.
    /// </summary>
    Analysis,

    /// <summary>
    /// The feature of the Windows Forms measurement controls; their license provider names it by its string.
    /// </summary>
    WindowsForms,

    /// <summary>
    /// The feature of the Web Forms measurement controls; their license provider names it by its string.
    /// </summary>
    WebForms
  }
}
