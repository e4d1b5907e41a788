using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type where the top row takes full width and the lower 
    /// row is split in half into two columns.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "HalfWithRightSplit")]
    public sealed class HalfWithRightSplitTemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="HalfWithRightSplitTemplateLayoutType"/> class.
        /// </summary>
        public HalfWithRightSplitTemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static HalfWithRightSplitTemplateLayoutType()
        {
            List<Double> columns = new List<double>
            {
                1,
                1
            };

            List<Double> rows = new List<double>
            {
                1,
                1
            };

            // The four-argument cell uses 2 as its third argument, which matches the two entries
            // in columns. The two 2-argument cells then take indexes 0 and 1 in the second row.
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
