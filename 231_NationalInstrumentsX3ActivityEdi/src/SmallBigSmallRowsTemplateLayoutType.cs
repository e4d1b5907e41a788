using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type where the middle row is taller than the 
    /// top and bottom rows.  The top and bottom row have a height of 52 and the 
    /// middle row consumes the rest of the space.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "SmallBigSmallRows")]
    public sealed class SmallBigSmallRowsTemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmallBigSmallRowsTemplateLayoutType"/> class.
        /// </summary>
        public SmallBigSmallRowsTemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static SmallBigSmallRowsTemplateLayoutType()
        {
            // The weights sum to 282: each 52 is about 18% and 178 is about 63%. The split variant
            // repeats these three values.
            List<Double> columns = new List<double>
            {
                52,
                178,
                52
            };

            List<Double> rows = new List<double>
            {
                1
            };

            // There are three cells with first indexes 0 to 2, one per columns entry.
            List<LayoutCell> layout = new List<LayoutCell>
            {
                new LayoutCell(0, 0),
                new LayoutCell(1, 0),
                new LayoutCell(2, 0)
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
