using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The view model of a generic refnum literal (a literal with the generic refnum behavior, such as the "Not A Refnum"
    /// constant); the constant's view model draws it framed. Written new: declared in no part; its subclass uses only
    /// what <see cref="LiteralViewModel"/> gives.
    /// </summary>
    public class GenericRefnumLiteralViewModel : LiteralViewModel
    {
        /// <summary>
        /// Creates the view model of a generic refnum literal.
        /// </summary>
        /// <param name="literal">The literal.</param>
        public GenericRefnumLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
        }
    }
}
