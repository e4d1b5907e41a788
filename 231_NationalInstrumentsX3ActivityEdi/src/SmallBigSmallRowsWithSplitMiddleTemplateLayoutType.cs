using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type where the middle is taller than the top and 
    /// bottom and the middle is split into two equal columns.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "SmallBigSmallRowsWithSplitMiddle")]
    public sealed class SmallBigSmallRowsWithSplitMiddleTemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmallBigSmallRowsWithSplitMiddleTemplateLayoutType"/> class.
        /// </summary>
        public SmallBigSmallRowsWithSplitMiddleTemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static SmallBigSmallRowsWithSplitMiddleTemplateLayoutType()
        {
            // These weights are identical to SmallBigSmallRows (52 + 178 + 52 = 282), so the outer
            // tracks keep the same size in both layouts.
            List<Double> columns = new List<double>
            {
                52,
                178,
                52
            };

            // Two equal weights split the other direction 50/50.
            List<Double> rows = new List<double>
            {
                1,
                1
            };

            // The outer cells at indexes 0 and 2 use 2 as their fourth argument, matching the two
            // rows entries. The middle index 1 gets one cell per row.
            List<LayoutCell> layout = new List<LayoutCell>
            {
                new LayoutCell(0, 0, 1, 2),
                new LayoutCell(1, 0),
                new LayoutCell(1, 1),
                new LayoutCell(2, 0, 1, 2)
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
