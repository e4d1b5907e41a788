using System.Windows.Controls;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part; the edit controls of 259, 295, 309 and 381 call it as they are activated): the
    // edit site's one find and replace pane moves into the host panel of the editor that becomes active.

    /// <summary>
    /// Places the find and replace pane of an edit site in an editor's host panel.
    /// </summary>
    public static class FindReplaceControlProviderExtension
    {
        /// <summary>
        /// Moves the find and replace pane of the edit site (when a part exports one) into <paramref name="container"/>,
        /// taking it out of the panel that held it.
        /// </summary>
        /// <param name="editSite">The edit site.</param>
        /// <param name="container">The editor's host panel.</param>
        public static void AddFindReplaceControlToContainer(this DocumentEditSite editSite, Panel container)
        {
            var control = editSite?.GetFindReplaceControl();
            if (control == null || container == null || control.Parent == container)
            {
                return;
            }
            (control.Parent as Panel)?.Children.Remove(control);
            container.Children.Add(control);
        }
    }
}
