/*
 * Supplies the designer action list for a web forms Led. The designer casts its control to Led and
 * wraps it in a single LedDesignerActionList, passing itself as the service argument that the list
 * calls back into.
 */
using System.ComponentModel.Design;

using NationalInstruments.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// A <see cref="BooleanDesigner"/> that edits <see cref="NationalInstruments.UI.WebForms.Led"/>.
    /// </summary>
    internal class LedDesigner : BooleanDesigner
    {

        /// <summary>
        /// Creates the appropriate DesignerActionList object.
        /// </summary>
        protected override DesignerActionList[] GetDesignerActionList()
        {
            // The as-cast yields null rather than throwing when Control is not a web forms Led.
            NationalInstruments.UI.WebForms.Led c = Control as NationalInstruments.UI.WebForms.Led;
            LedDesignerActionList<NationalInstruments.UI.WebForms.Led, LedDesigner> list =
                new LedDesignerActionList<NationalInstruments.UI.WebForms.Led, LedDesigner>(c, this);
            // A new list is built on every call, so nothing carries over between requests.
            return new DesignerActionList[] { list };
        }

    }
}
