using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type where the top row is taller than the bottom
    /// row.  The bottom row has a small fixed height of 80 and the top row consumes the
    /// rest of the space.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "BigSmallRows")]
    public sealed class BigSmallRowsTemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="BigSmallRowsTemplateLayoutType"/> class.
        /// </summary>
        public BigSmallRowsTemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static BigSmallRowsTemplateLayoutType()
        {
            // These sit in the columns list: 224 : 80 out of 304 gives about 74% and 26%.
            // SmallBigRows uses the same pair reversed.
            List<Double> columns = new List<double>
            {
                224,
                80
            };

            List<Double> rows = new List<double>
            {
                1
            };

            // The first index steps 0 and 1 across the two columns entries, while rows has only
            // one entry.
            List<LayoutCell> layout = new List<LayoutCell>
            {
                new LayoutCell(0, 0),
                new LayoutCell(1, 0)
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
