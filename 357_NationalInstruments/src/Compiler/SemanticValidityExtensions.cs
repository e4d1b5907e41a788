using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    internal static class SemanticValidityExtensions
    {
        #region Public Methods

        /// <summary>
        /// Indicates whether the <see cref="SemanticValidity"/> is <see cref="SemanticValidity.Valid"/> or <see cref="SemanticValidity.Invalid"/>.
        /// </summary>
        /// <returns>Returns true if the <see cref="SemanticValidity.Valid"/> or <see cref="SemanticValidity.Invalid"/>, and returns false for others.</returns>
        public static bool IsValidOrInvalid(this SemanticValidity semanticValidity)
        {
            // Any other SemanticValidity value gives false, so it counts as neither valid nor
            // invalid.
            return semanticValidity == SemanticValidity.Valid || semanticValidity == SemanticValidity.Invalid;
        }
        #endregion
    }
}
