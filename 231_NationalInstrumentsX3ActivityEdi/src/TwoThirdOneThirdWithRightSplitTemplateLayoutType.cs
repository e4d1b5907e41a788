using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type where the top 2/3 of the step shows two columns
    /// and the bottom row shows a single column that takes up the right portion of the step.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "TwoThirdOneThirdWithRightSplit")]
    public sealed class TwoThirdOneThirdWithRightSplitTemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="TwoThirdOneThirdWithRightSplitTemplateLayoutType"/> class.
        /// </summary>
        public TwoThirdOneThirdWithRightSplitTemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static TwoThirdOneThirdWithRightSplitTemplateLayoutType()
        {
            List<Double> columns = new List<double>
            {
                1,
                1
            };

            // The larger weight comes first: 477 of 704 is about 68%, and 227 of 704 is about 32%.
            List<Double> rows = new List<double>
            {
                477,
                227
            };

            // The layout is the same as the OneThird split variant; only the order of the row
            // weights differs.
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
