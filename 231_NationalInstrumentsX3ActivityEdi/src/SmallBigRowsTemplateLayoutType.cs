using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type where the bottom row is taller than the top 
    /// row.  The top row has a height of 80 and the bottom row consumes the rest of the 
    /// available space.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "SmallBigRows")]
    public sealed class SmallBigRowsTemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmallBigRowsTemplateLayoutType"/> class.
        /// </summary>
        public SmallBigRowsTemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static SmallBigRowsTemplateLayoutType()
        {
            // This reverses the BigSmall pair: 80 of 304 is about 26%, and 224 of 304 is about
            // 74%.
            List<Double> columns = new List<double>
            {
                80,
                224
            };

            List<Double> rows = new List<double>
            {
                1
            };

            // There is one cell per columns entry, with the same indexes as the BigSmall layout.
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
