using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type where a single column takes 1/3 of space within
    /// the step and the lower 2/3 of the step contains two equal columns.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "OneThirdTwoThirdWithRightSplit")]
    public sealed class OneThirdTwoThirdWithRightSplitTemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="OneThirdTwoThirdWithRightSplitTemplateLayoutType"/> class.
        /// </summary>
        public OneThirdTwoThirdWithRightSplitTemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static OneThirdTwoThirdWithRightSplitTemplateLayoutType()
        {
            List<Double> columns = new List<double>
            {
                1,
                1
            };

            // The weights are about 32% and 68% of 704; the same pair appears in the TwoThird
            // layouts in reverse order.
            List<Double> rows = new List<double>
            {
                227,
                477
            };

            // The four-argument cell's third argument is 2, matching the two equal columns. The
            // two 2-argument cells sit side by side in the second row, at index 1.
            List<LayoutCell> layout = new List<LayoutCell>
            {
                new LayoutCell(0, 0, 2, 1),
                new LayoutCell(0, 1),
                new LayoutCell(1, 1)
            };

            _templateGridLayoutData = new TemplateGridLayoutData(columns, rows, layout);
        }

        /// <summary>
        /// Gets the TemplateGridLayout data.
        /// </summary>
        protected override TemplateGridLayoutData TemplateGridLayoutData
        {
            get
            {
                return _templateGridLayoutData;
            }
        }
    }
}
