using System;
using System.Collections.Generic;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator
{
    /// <summary>
    /// Marks the differences in one side's editor of the compare view (exported; each decorator runs after the ones it depends on).
    /// </summary>
    public interface ICompareViewDecorator
    {

        /// <summary>Decorates the side's editor.</summary>
        void Initialize(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side);

        /// <summary>Decorates the side's editor again.</summary>
        void Refresh(CompareDocument compareDocument, DocumentEditControl subEditControl, CompareSide side);

        /// <summary>Gives the object view model the bounds of the element's view.</summary>
        void UpdateBounds(IViewModel elementViewModel, OneSideObjectViewModel oneSideObjectViewModel, DocumentEditControl editControl, Dictionary<Element, IViewModel> modelToViewModelMapping, SMPoint rootElementOffset);

        /// <summary>Whether the element is outlined with a dotted border.</summary>
        bool HasDottedBorder(Element element);

        /// <summary>Called when the view navigates to another difference.</summary>
        void OnNavigation(CompareDocumentEditControl compareEditControl);
    }
}
