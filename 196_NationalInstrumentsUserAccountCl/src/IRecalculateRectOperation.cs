/*
 * Declares one operation computing a size from parent and final sizes.
 */
using System.Windows;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    internal interface IRecalculateRectOperation
    {
        Size Recalculate(Size parentSize, Size finalSize);
    }
}
