using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type consiting of two columns with the left spanning 
    /// two rows and the right split into two rows.  The rows and columns are
    /// heavily bordered by an inset and the outer bound is therefore not heavily
    /// bordered.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "Complex4")]
    public sealed class Complex4TemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="Complex4TemplateLayoutType"/> class.
        /// </summary>
        public Complex4TemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static Complex4TemplateLayoutType()
        {
            List<Double> columns = new List<double>
            {
                1,
                1
            };

            // The weights are 477 : 227, about 68% and 32% of 704.
            List<Double> rows = new List<double>
            {
                477,
                227
            };

            // Index 0 has one cell per row. The cell at index 1 uses 2 as its fourth argument,
            // matching the two rows entries.
            List<LayoutCell> layout = new List<LayoutCell>
            {
                new LayoutCell(0, 0),
                new LayoutCell(0, 1),
                new LayoutCell(1, 0, 1, 2)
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
