using System.Windows;
using System.Windows.Documents;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator
{
    /// <summary>
    /// Makes the adorner that marks an object's difference on its view (see CompareViewDecorationUtilities' Create* methods).
    /// </summary>
    public delegate GenericAdorner CreateGenericAdorner(OneSideObjectViewModel viewModel, Document document, UIElement adornedElement, AdornerLayer adornerLayer, SMPoint forcedOffset, IAdornedElementModifier adornedElementModifier);

    /// <summary>
    /// Makes the modifier of an adorned element's look, or null.
    /// </summary>
    public delegate IAdornedElementModifier CreateAdornedElementModifier();
}
