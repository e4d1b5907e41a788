using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Represents a bounding layout type where a single column takes 1/3 of space within
    /// the step and two rows take up 2/3 of the step with one overlapping the whole step.
    /// The overlapping row can be collapsed to show just the first column.
    /// </summary>
    [Export(typeof(ITemplateLayoutControlType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "OneThirdTwoThirdColumns")]
    public sealed class OneThirdTwoThirdColumnsTemplateLayoutType : TemplateLayoutControlType<BaseTemplateLayout>
    {
        /// <summary>
        /// Shared across instances; built once in the static constructor.
        /// </summary>
        private static TemplateGridLayoutData _templateGridLayoutData;

        /// <summary>
        /// Initializes a new instance of the <see cref="OneThirdTwoThirdColumnsTemplateLayoutType"/> class.
        /// </summary>
        public OneThirdTwoThirdColumnsTemplateLayoutType() : base()
        {
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static OneThirdTwoThirdColumnsTemplateLayoutType()
        {
            List<Double> columns = new List<double>
            {
                1
            };

            // These are relative weights and need not sum to a fixed total: 227 / (227 + 477) is
            // about 32%, roughly one third, and 477 / 704 is about 68%.
            List<Double> rows = new List<double>
            {
                227,
                477
            };

            // There is one cell per entry in rows; adding an entry to rows needs a matching cell
            // here.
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
