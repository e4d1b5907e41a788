using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type consiting of two rows with the top spanning 
    /// two columns and the bottom split into two equal columns.  Each row is
    /// heavily bordered by an inset and the outer bound is therefore not heavily
    /// bordered.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "Complex1")]
    public sealed class Complex1TemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="Complex1TemplateLayoutType"/> class.
        /// </summary>
        public Complex1TemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static Complex1TemplateLayoutType()
        {
            List<Double> columns = new List<double>
            {
                1,
                1
            };

            // The weights sum to 682: 352 is about 52%, and each 165 is about 24%.
            List<Double> rows = new List<double>
            {
                352,
                165,
                165
            };

            // The cells at rows 0 and 1 use 2 as their third argument, matching the two columns
            // entries. Only row 2 is divided, into two cells.
            List<LayoutCell> layout = new List<LayoutCell>
            {
                new LayoutCell(0, 0, 2, 1),
                new LayoutCell(0, 1, 2, 1),
                new LayoutCell(0, 2),
                new LayoutCell(1, 2)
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
