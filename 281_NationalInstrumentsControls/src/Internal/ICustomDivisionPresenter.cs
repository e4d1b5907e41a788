using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A scale presenter of one <see cref="CustomDivision"/>.
    /// </summary>
    internal interface ICustomDivisionPresenter : IScalePresenter
    {
        /// <summary>Gets the custom division presented.</summary>
        CustomDivision Division { get; }
    }
}
