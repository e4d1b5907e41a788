/*
 * Declares a pair of readable and writable left and top canvas offsets that implementing view
 * models expose.
 */
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.X3.Model.Behavior
{
    public interface IShiftableViewModel
    {
        double CanvasOffsetLeft { get; set; }

        double CanvasOffsetTop { get; set; }
    }
}
