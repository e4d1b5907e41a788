
namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// Definition of how a configurable informational adorner component should behave.
    /// </summary>
    public interface IConfigurableInformationAdornerComponent
    {
        /// <summary>
        /// Deterimine whether this component allows for user configuration.
        /// </summary>
        /// <returns>True if user configuration is permitted, false otherwise.</returns>
        bool SupportsConfiguration();

        /// <summary>
        /// Configure this control.  This method should open a dialog
        /// allowing the user to specify parameters on the bound diagram element
        /// and will commit any user changes through the user interaction service component.
        /// </summary>
        void ConfigureComponent();
    }
}
