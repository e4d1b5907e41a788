using System;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;

//Namespace must be under NationalInstruments.Controls.SourceModel
namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// A visual model for a <see cref="GraphLegend"/>.
    /// </summary>
    public abstract class GraphLegendModel : GraphFollowerModel
    {
        /// <summary>
        /// The name of the items source property.
        /// </summary>
        public const string ItemsSourceName = "ItemsSource";

        /// <summary>
        /// The symbol that identifies the items source property.
        /// </summary>
        public static readonly PropertySymbol ItemsSourceSymbol = ExposePropertySymbol<PlotLegendModel>(ItemsSourceName, null);

        /// <summary>
        /// Default height of one legend row, in device-independent units; the item height starts
        /// here until a font change supplies a measured value.
        /// </summary>
        private const double ElementHeight = 26;
        private double _itemHeight = ElementHeight;

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphLegendModel"/> class.
        /// </summary>
        protected GraphLegendModel()
        {
        }

        /// <summary>
        /// value of item sizing
        /// </summary>
        public double ItemHeight
        {
            get => _itemHeight;

            set
            {
                double currentItemHeight = _itemHeight;
                // Exact comparison is enough here: an unchanged height enlists nothing, so
                // repeated font updates with the same size add no undo entries.
                if (currentItemHeight != value)
                {
                    _itemHeight = value;
                    // Enlisted as a non-persisted change so undo and redo restore the old height
                    // through the setter lambda, while the value is never written to the saved
                    // file.
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(ItemHeight), currentItemHeight, _itemHeight, (newValue, _) => _itemHeight = newValue, TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// legend border height, need to call this to calculate the min height and also avoid different treatment for width & height, since we need to keep them the same.
        /// </summary>
        public virtual double LegendBorderHeight { get; } = 2;

        /// <summary>
        /// it need to be override by derived class when needed
        /// </summary>
        protected virtual void UpdateMinimumHeight()
        {
            // Minimum height is one full row plus the border, rounded up. For example an item height
            // of 26.6 with a border of 2 gives a minimum of 29.
            this.MinHeight = (float)Math.Ceiling(ItemHeight + LegendBorderHeight);
        }

        /// <summary>
        /// Determine the transaction hints for the specified symbol and proposed new value.
        /// </summary>
        /// <param name="identifier">The property symbol that will be changed.</param>
        /// <param name="newValue">The new value that will be assigned to the specified identifier.</param>
        /// <returns>One or more flags from <see cref="T:NationalInstruments.SourceModel.TransactionHints" /> indicating the resulting operation.</returns>
        protected override TransactionHints TransactionHintsForSymbol(PropertySymbol identifier, object newValue)
        {
            if (identifier.Name == WidthPropertyName)
            {
                // Width changes are treated as visual only, so resizing horizontally does not mark
                // the document as needing a save.
                return TransactionHints.Visual; // there is no actual width concept for this control, so we set it as visual which won't impact the persistence.
            }
            return base.TransactionHintsForSymbol(identifier, newValue);
        }

        /// <inheritdoc cref="VisualModel.IsSet" />
        public override bool IsSet(PropertySymbol symbol)
        {
            if (symbol.Name == WidthPropertyName)
            {
                // Reporting width as never set keeps it out of the persisted markup even after the
                // user has resized the legend.
                return false; // there is no actual width concept for this control, so we set it as false to make sure we won't persist it.
            }
            return base.IsSet(symbol);
        }

        internal virtual void UpdateLegendHeightFromFontChange(double newHeight, double newItemHeight)
        {
            // The item height must be updated first because the minimum height is derived from it,
            // and the new height is applied only after the minimum is in place.
            ItemHeight = newItemHeight;
            UpdateMinimumHeight();
            Height = (float)newHeight;
        }

        /// <summary>
        /// calculate the valid current height so the legend will always have full item shown in vertical
        /// </summary>
        internal virtual float GetActualCurrentHeight(float itemHeight)
        {
            // A zero item height would make the loop below never advance, so the current height is
            // returned unchanged.
            if (itemHeight == 0)
            {
                return Height;
            }
            // Starts from one row plus the border and grows row by row until reaching or passing
            // the current height.
            float current = itemHeight + (float)LegendBorderHeight;
            while (current < Height)
            {
                current += itemHeight;
            }
            // Rounds to the nearest whole row: if the last row is more than half outside the
            // current height it is dropped. For example with rows of 26, a border of 2 and a
            // height of 60, the loop reaches 80; 80 - 13 = 67 exceeds 60, so the result is 54.
            if (current - (itemHeight / 2) > Height)
            {
                current -= itemHeight;
            }
            // Rounded up so a fractional row height never leaves the last row clipped by a partial
            // pixel.
            return (float)Math.Ceiling(current);
        }
    }
}
