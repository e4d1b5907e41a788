using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type consiting of two rows with the top spanning 
    /// two columns and the bottom split into two columns of unequal
    /// width.  Each row is heavily bordered by an inset and the outer bound is 
    /// therefore not heavily bordered.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "Complex3")]
    public sealed class Complex3TemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="Complex3TemplateLayoutType"/> class.
        /// </summary>
        public Complex3TemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static Complex3TemplateLayoutType()
        {
            // The weights are unequal: 80 of 304 is about 26%, and 224 of 304 is about 74%.
            List<Double> columns = new List<double>
            {
                80,
                224
            };

            List<Double> rows = new List<double>
            {
                1,
                1
            };

            // The first two cells divide row 0. The last cell, in row 1, uses 2 as its third
            // argument, matching the two columns entries.
            List<LayoutCell> layout = new List<LayoutCell>
            {
                new LayoutCell(0, 0),
                new LayoutCell(1, 0),
                new LayoutCell(0, 1, 2, 1)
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
