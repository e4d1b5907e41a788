using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.PluginInterfaces
{
    /// <summary>
    /// Kinds of plugin types: a control, or a window (the sound editor).
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
    public enum PluginType
    {
        Control,
        Window,
        // The data-log file viewer, the kind of plug-in the X3 studio window (077) lists.
        DatalogFileViewer,
    }
}
