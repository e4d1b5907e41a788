/*
 * Exported dialog factories implement this to build a WPF window from string arguments.
 */
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Internal.MAX.Interop
{
    public interface IDialogFactory
    {
        Window CreateWpfDialog(IEnumerable<string> arguments);
    }
}
