using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Primitives
{
/// <summary>
/// Observes changes in a <see cref="ColorScale"/> within a <see cref="LayeredGraph" />.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary",
    Justification = "Bug in rule")]
public sealed class ColorScaleObserver : ScaleObserver
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ColorScaleObserver"/> class.
    /// </summary>
    /// <param name="parent">The <see cref="IQueryableGraph"/> for which changes in the supplied
    /// <see cref="IScale"/> will be observed.</param>
    /// <param name="component">The <see cref="IScale"/> to observe.</param>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary",
        Justification = "Bug in rule")]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented",
        Justification = "Bug in rule")]
    public ColorScaleObserver(IQueryableGraph parent, IScale component)
        : base(parent, component, ObserverConstants.ColorScaleProperties)
    {
    }
}

}
