using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type where a single column takes just one level of 
    /// space within a step.  The steps fill the entire space and should not be bordered in 
    /// any way on this layout.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "Full")]
    public sealed class FullTemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Built once in the static constructor and shared by every instance, so it must never be
        /// changed after construction.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="FullTemplateLayoutType"/> class.
        /// </summary>
        public FullTemplateLayoutType()
            : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static FullTemplateLayoutType()
        {
            // The single-entry lists give exactly one track in each direction, and the one cell at
            // (0, 0) fills it.
            List<Double> columns = new List<double>
            {
                1
            };

            List<Double> rows = new List<double>
            {
                1
            };

            List<LayoutCell> layout = new List<LayoutCell>
            {
                new LayoutCell(0, 0)
            };

            // Callers only read this data through the TemplateGridLayoutData property.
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
