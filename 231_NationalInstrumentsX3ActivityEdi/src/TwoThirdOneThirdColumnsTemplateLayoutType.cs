using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type where a single column takes 2/3 of space within
    /// the step and two rows take up 1/3 of the step with one overlapping the whole step.
    /// The overlapping row can be collapsed to show just the first column.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "TwoThirdOneThirdColumns")]
    public sealed class TwoThirdOneThirdColumnsTemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="TwoThirdOneThirdColumnsTemplateLayoutType"/> class.
        /// </summary>
        public TwoThirdOneThirdColumnsTemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static TwoThirdOneThirdColumnsTemplateLayoutType()
        {
            List<Double> columns = new List<double>
            {
                1
            };

            // This reverses the OneThird pair, so here 477 / 704 is about 68% and 227 / 704 is
            // about 32%.
            List<Double> rows = new List<double>
            {
                477,
                227
            };

            // There is one cell per entry in rows, and indexes 0 and 1 match the two weights.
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
