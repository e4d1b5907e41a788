using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This class is an override of the control proxy for runtime panels.
    /// It handles the specificity needed for Classes.
    /// </summary>
    [HiddenInClassHierarchy]
    [HasLocalizableResources("ClassControlProxy")]
    public class ClassControlProxy : ControlProxy
    {
    }
}
