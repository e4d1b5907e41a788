using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Declares that the <see cref="NationalInstruments.ExecutablePresentation.ConstantViewModel"/> has a literal
    /// value on it that can be accessed for copying, inspect data, etc.
    /// </summary>
    public interface ILiteralViewModel
    {
        /// <summary>
        /// Provides access to the Literal Model.
        /// </summary>
        ILiteralModel Literal { get; }

        /// <summary>
        /// Gets the view model that holds this one (an array constant holds its element's literal).
        /// </summary>
        NationalInstruments.Core.IViewModel ParentViewModel { get; }
    }
}
