using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Wrapper for DiagramText.
    /// </summary>
    public class DiagramLabelWrapper : DiagramDecorationWrapper
    {
        /// <summary>
        /// Tell if the node wrapper would be the candidate for zOrder comparison.
        /// Labels are not zOrder comparable.
        /// </summary>
        public override bool ParticipateZOrderComparison
        {
            // Because labels return false, a parent comparing in stack order skips them entirely,
            // so a label move in z-order produces no difference.
            get { return false; }
        }

        /// <summary>
        /// Gets the wrapped diagram label.
        /// </summary>
        public DiagramLabel SpecificLabel
        {
            get
            {
                return (DiagramLabel)Element;
            }
        }

        /// <summary>
        /// Gets the element to be highlighted
        /// </summary>
        public override Element HighlightElement
        {
            get
            {
                // A hidden label has nothing to highlight.
                if (!SpecificLabel.Visible)
                {
                    return null;
                }
                else
                {
                    return base.HighlightElement;
                }
            }
        }

        public DiagramLabelWrapper(DiagramLabel label, ContentWrapper owner) : base(label, owner)
        {
        }

        /// <summary>
        /// GetDifferenceTypesForDynamicProperty
        /// </summary>
        protected override DifferenceTypes GetDifferenceTypesForDynamicProperty(PropertySymbol propertySymbol, object sourceValue, object targetValue)
        {
            //only the Content difference is functional;
            if (propertySymbol == DiagramText.ContentPropertySymbol)
                return DifferenceTypes.FunctionalChanged;
            // Every label property other than its content counts as a visual change only.
            return DifferenceTypes.VisualChanged;
        }

        /// <summary>
        /// Customizes the compare result.
        /// </summary>
        protected override void CustomizeCompareResult(ElementWrapper target, Comparison.Matching.IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            base.CustomizeCompareResult(target, matchResult, compareResult);

            var targetLabel = target as DiagramLabelWrapper;
            // When both labels size to their text, the size follows the text, so a size difference
            // is dropped. The text change itself is still reported through the content property.
            if (SpecificLabel.SizeToText && targetLabel.SpecificLabel.SizeToText)
            {
                compareResult.RemoveDifference(ContentWrapper.SizePropertySymbol);
            }
        }
    }
}
