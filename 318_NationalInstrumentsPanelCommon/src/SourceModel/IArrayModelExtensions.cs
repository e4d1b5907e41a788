using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Extensions that operate on models that implement <see cref="IArrayModel"/>.
    /// </summary>
    public static class IArrayModelExtensions
    {
        /// <summary>
        /// Adjusts <see cref="IArrayModel.VisibleRows"/> to 2 or <see cref="IArrayModel.VisibleColumns"/> to 2
        /// the current value is 1. This should occur while the <see cref="IArrayModel.Dimensions"/> property is
        /// being changed in a command.
        /// </summary>
        /// <param name="model">the model containing the array that has just changed.</param>
        /// <param name="oldDimension">the previous dimension length.</param>
        /// <param name="newDimension">the current dimension length.</param>
        public static void AdjustVisibleRowsAndColumnsWhenDimensionChanges(this IArrayModel model, int oldDimension, int newDimension)
        {
            // Growing from 1 to several dimensions widens a single visible row or column to 2 so
            // the new dimension is visible; other values are kept.
            Verifier.VerifyArgumentIsNotNull(model, nameof(model));

            // Arrays without an element are left untouched.
            if (model.ArrayElement != null)
            {
                if (oldDimension == 1 && newDimension > 1)
                {
                    if (model.VisibleRows == 1)
                    {
                        model.VisibleRows = 2;
                    }
                    if (model.VisibleColumns == 1)
                    {
                        model.VisibleColumns = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts <see cref="IArrayModel.VisibleRows"/> to 1 or
        /// <see cref="IArrayModel.VisibleColumns"/> to 1 depending on <see cref="IArrayModel.Orientation"/>
        /// when the <see cref="IArrayModel.Dimensions"/> equals 1. This should occur while the
        /// <see cref="IArrayModel.Dimensions"/> property is being changed in a command.
        /// </summary>
        /// <param name="model">the model containing the array that has just changed.</param>
        public static void AdjustVisibleRowsOrColumnsWhenDimensionChangesToOne(this IArrayModel model)
        {
            Verifier.VerifyArgumentIsNotNull(model, nameof(model));

            if (model.Dimensions == 1)
            {
                // Orientation decides which axis collapses: horizontal keeps one row, vertical
                // keeps one column.
                if (model.Orientation == SMOrientation.Horizontal)
                {
                    model.VisibleRows = 1;
                }
                else
                {
                    model.VisibleColumns = 1;
                }
            }
        }

        /// <summary>
        /// Performs a shallow transfer of some subset of <see cref="IArrayModel"/> properties to another.
        /// </summary>
        /// <param name="source">source array model.</param>
        /// <param name="destination">target array model.</param>
        public static void TransferPropertiesTo(this IArrayModel source, IArrayModel destination)
        {
            Verifier.VerifyArgumentIsNotNull(source, nameof(source));
            Verifier.VerifyArgumentIsNotNull(destination, nameof(destination));

            destination.Orientation = source.Orientation;
            destination.VisibleColumns = source.VisibleColumns;
            destination.VisibleRows = source.VisibleRows;
        }
    }
}
