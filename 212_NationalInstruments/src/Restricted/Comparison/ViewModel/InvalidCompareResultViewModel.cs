using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    // Written new (no part declares it): the difference result a compare document shows when its comparison failed
    // (CompareDocument.CreateCompareResultAsync sets it instead of an overview); it has no results, so the document's
    // navigation (which works on an OverviewCompareResultViewModel) does nothing over it.

    /// <summary>The result of a comparison that could not be made.</summary>
    public class InvalidCompareResultViewModel : ViewModelBase
    {
    }
}
