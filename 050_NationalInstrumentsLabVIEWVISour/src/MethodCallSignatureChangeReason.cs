using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Enum describing the various reasons why a MethodCall's 
    /// signature will change.
    /// </summary>
    public enum MethodCallSignatureChangeReason
    {
        /// <summary>
        /// Relinking a node caused the Method to change.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Relink", Justification = "TODO")]
        Relink = 1,

        /// <summary>
        /// Relinking a node interactively caused the Method to change.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Relink", Justification = "TODO")]
        InteractiveRelink = 2,

        /// <summary>
        /// User replaced the method on the diagram.
        /// </summary>
        Replace = 0,
    }
}
