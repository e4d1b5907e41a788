using NationalInstruments.Composition;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>The designer the user works in last.</summary>
    public partial class DesignerEditControl
    {
        /// <summary>Gets the designer of the edit control that was active last in the active document of a host's
        /// document manager (<see cref="GetActiveDesignerControl"/>), or null when no document is active or its edit
        /// control has no designer.</summary>
        /// <param name="host">The host.</param>
        /// <returns>The designer's view model, or null.</returns>
        public static DesignerEditControlViewModel GetActiveDesigner(ICompositionHost host)
        {
            return NationalInstruments.Shell.DocumentEditor.GetDesigner(GetActiveDesignerControl(host));
        }
    }
}
