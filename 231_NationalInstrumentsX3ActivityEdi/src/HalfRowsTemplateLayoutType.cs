using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type where two rows consume equal space with columns 
    /// taking full width of step.  The rows are each separated by an inner bevel.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "HalfRows")]
    public sealed class HalfRowsTemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Static and shared by all instances, so it must not be mutated after the static
        /// constructor runs.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="HalfRowsTemplateLayoutType"/> class.
        /// </summary>
        public HalfRowsTemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static HalfRowsTemplateLayoutType()
        {
            // Two equal weights of 1 each give a 50/50 split along the columns list.
            List<Double> columns = new List<double>
            {
                1,
                1
            };

            List<Double> rows = new List<double>
            {
                1
            };

            // Here the first index varies while rows has a single entry, so the cells step along
            // the two-entry columns list.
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
