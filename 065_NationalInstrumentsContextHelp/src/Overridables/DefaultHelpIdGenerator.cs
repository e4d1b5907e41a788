using System.Windows;

namespace NationalInstruments.ContextHelp.Overridables
{
    /// <summary>
    /// This class helps to find or generate help id for the elements which support context help.
    /// </summary>
    public class DefaultHelpIdGenerator : IHelpIdGenerator
    {
        /// <summary>
        /// Finds the help id  on the given dependency object. If help id is not found then 
        /// generates it. Type name is the default implementation for the help id.
        /// </summary>
        /// <param name="element">dependency object</param>
        /// <returns>Help Id for the given dependency object.</returns>
        public string FindOrGenerateHelpId(DependencyObject element)
        {
            // Null element gives an empty string, never null.
            if (element == null)
            {
                return string.Empty;
            }

            string helpId = AttachedProperties.GetHelpId(element);
            if (string.IsNullOrEmpty(helpId))
            {
                // Fallback is the full type name, e.g. "System.Windows.Controls.Button". Every
                // element of that type without an explicit id shares this help id.
                helpId = element.GetType().FullName;
            }
            return helpId;
        }
    }
}
