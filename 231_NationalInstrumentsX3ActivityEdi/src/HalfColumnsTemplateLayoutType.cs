using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type consiting of two equal columns.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "HalfColumns")]
    public sealed class HalfColumnsTemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Static and shared by all instances; MEF also creates this part once because of
        /// CreationPolicy.Shared.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="HalfColumnsTemplateLayoutType"/> class.
        /// </summary>
        public HalfColumnsTemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static HalfColumnsTemplateLayoutType()
        {
            List<Double> columns = new List<double>
            {
                1
            };

            // Two equal weights of 1 each make a 1:1 split, so each half takes 50% of the space.
            List<Double> rows = new List<double>
            {
                1,
                1
            };

            // The second index of each cell counts up to 1, so it must stay below the two entries
            // in rows.
            List<LayoutCell> layout = new List<LayoutCell>
            {
                new LayoutCell(0, 0),
                new LayoutCell(0, 1)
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
