using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Customization for array viewer UIModelWrapper.
    /// </summary>
    public class ArrayViewerModelWrapper : VisualModelWrapper
    {
        /// <summary>
        /// Differences on these value properties are removed from the array element's compare
        /// result, whichever control type the element is.
        /// </summary>
        private readonly IEnumerable<PropertySymbol> IgnoredArrayElementProperties = new List<PropertySymbol>()
        {
            StringControlModel.TextSymbol,
            NumericControlModel.ValueSymbol,
            BooleanControlModel.ValueSymbol
        };

        /// <summary>
        ///     Initialize a new instance of the <see cref="ArrayViewerModelWrapper" /> class.
        /// </summary>
        /// <param name="arrayViewerModel">The array viewer UI model.</param>
        /// <param name="owner">The owner.</param>
        public ArrayViewerModelWrapper(ArrayViewerModel arrayViewerModel, ContentWrapper owner) : base(arrayViewerModel, owner)
        {
        }
        
        /// <summary>
        ///     Provide documentation for children UI models when displaying the tree.
        /// </summary>
        /// <param name="child">The child.</param>
        /// <returns>The documentation type for the child.</returns>
        public override IDocumentation GetDocumentationForChild(ElementWrapper child)
        {
            // Only the array's element child gets a name. Other children return null and keep
            // their default documentation.
            if (((ArrayViewerModel)Element).ArrayElement == child.Element)
            {
                return new Documentation() { Name = LocalizedStrings.ArrayElement_Name };
            }

            return null;
        }

        /// <inheritdoc />
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // Base runs first so the child results it builds exist before they are pruned here.
            base.CustomizeCompareResult(target, matchResult, compareResult);

            var sourceArray = Element as ArrayViewerModel;
            var targetArray = target.Element as ArrayViewerModel;
            // Picks the child result pairing both sides' ArrayElement; the null-conditionals cover
            // a missing side or a non-array element.
            var arrayElementCompareResult = compareResult.ChildResults.OfType<CompareResultModified>()
                .FirstOrDefault(x => x.Source?.Element == sourceArray?.ArrayElement && x.Target?.Element == targetArray?.ArrayElement);

            // Nothing is removed unless both sides are array viewers and a matching element result
            // exists.
            if (sourceArray != null && targetArray != null && arrayElementCompareResult != null)
            {
                // The position of an array element slot does not have meaningful layout information to compare
                arrayElementCompareResult.RemoveDifference(PositionPropertySymbol);

                // The values of array elements should be ignored
                foreach (PropertySymbol property in IgnoredArrayElementProperties)
                {
                    arrayElementCompareResult.RemoveDifference(property);
                }

                // Since we still don't have a solution about array index and position, we remove it for now
                var labelCompareResult = arrayElementCompareResult.ChildResults.FirstOrDefault(x => x.Source is LabelModelWrapper && x.Target is LabelModelWrapper) as CompareResultModified;
                // An array element without a label on both sides leaves nothing more to remove.
                if (labelCompareResult == null)
                {
                    return;
                }

                labelCompareResult.RemoveDifference(PositionPropertySymbol);
            }
        }
    }
}
