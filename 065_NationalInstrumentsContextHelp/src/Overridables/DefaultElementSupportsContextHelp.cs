using System.Windows;

namespace NationalInstruments.ContextHelp.Overridables
{
    /// <summary>
    /// This class helps to get default support context help mechanisms like Tool Tip Help and Work area Mode Help
    /// </summary>    
    public class DefaultElementSupportsContextHelp : IElementSupportsContextHelp
    {
        /// <summary>
        /// Determines whether this elements supports help. Elements are considered as helpable
        /// if those elements want work area mode to show help.
        /// </summary>
        /// <param name="element">Dependency Object</param>
        /// <returns>Returns True if this can show help in work area mode, other wise False</returns>
        public bool CanShowContextHelp(DependencyObject element)
        {
            // The interface allows null elements; they never support help.
            if (element == null)
            {
                return false;
            }

            // Either a non-empty explicit help id or the HasHelp flag is enough. An element with
            // neither returns false, even though DefaultHelpIdGenerator would give it a type-name
            // id.
            if (!string.IsNullOrEmpty(AttachedProperties.GetHelpId(element)) || AttachedProperties.GetHasHelp(element))
            {
                return true;
            }
            return false;
        }
    }
}
