using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    /// <summary>
    /// Errors related to rule violations against the VI source model.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "TODO")]
    public enum RuleErrors
    {
        /// <summary>
        /// The error that is thrown when a somebody attempts to delete a built in on a loop.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Builtin", Justification = "TODO")]
        CannotDeleteLoopBuiltin = 000000,
    }
}
