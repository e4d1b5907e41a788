using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type consiting of two rows with the top spanning
    /// the three columns and the bottom split into three columns.  Each row is
    /// heavily bordered by an inset and the outer bound is therefore not heavily
    /// bordered.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "Complex2")]
    public sealed class Complex2TemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="Complex2TemplateLayoutType"/> class.
        /// </summary>
        public Complex2TemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static Complex2TemplateLayoutType()
        {
            // Three equal weights give each column one third.
            List<Double> columns = new List<double>
            {
                1,
                1,
                1
            };

            List<Double> rows = new List<double>
            {
                477,
                227
            };

            // The first cell's third argument of 3 matches the three columns entries. The next
            // three cells fill row index 1 one column each.
            List<LayoutCell> layout = new List<LayoutCell>
            {
                new LayoutCell(0, 0, 3, 1),
                new LayoutCell(0, 1),
                new LayoutCell(1, 1),
                new LayoutCell(2, 1)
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
