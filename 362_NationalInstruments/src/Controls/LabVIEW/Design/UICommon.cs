using System.Windows;
using System.Windows.Controls.Primitives;
using NationalInstruments.Utilities;
using NationalInstruments.Controls.Primitives.Path;
using System.Windows.Media.Effects;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Determines whether an action can execute for the given parameter
    /// </summary>
    /// <param name="parameter">The parameter of the action</param>
    /// <returns>True if the action can execute</returns>
    public delegate bool CanExecuteProc(object parameter);

    /// <summary>
    /// Executes an action for the given parameter
    /// </summary>
    /// <param name="parameter">The parameter of the action</param>
    public delegate void ExecuteProc(object parameter);
}
