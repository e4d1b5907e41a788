using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Callback for actually touching/applying the side effects from a <see cref="ChildrenInspector.InspectionResult"/>
    /// </summary>
    /// <typeparam name="T">Kind of <see cref="IChildContribution"/> from inspection</typeparam>
    /// <param name="inspectionResult">Results from calling <see cref="ChildrenInspector.InspectionResult"/>.</param>
    public delegate void ApplySideEffectsFunc<T>(T inspectionResult);
}
