/*
 * Supplies the designer action list for a web forms Slide. The designer casts its control to Slide
 * and wraps it, together with itself as the service argument, in one SlideDesignerActionList that
 * exposes the slide's properties and verbs.
 */
using System.ComponentModel.Design;

using NationalInstruments.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// A <see cref="LinearNumericPointerDesigner"/> that edits <see cref="NationalInstruments.UI.WebForms.Slide"/>.
    /// </summary>
    internal class SlideDesigner : LinearNumericPointerDesigner
    {

        /// <summary>
        /// Creates the appropriate DesignerActionList object.
        /// </summary>
        protected override DesignerActionList[] GetDesignerActionList()
        {
            // The as-cast gives null instead of an exception if Control is some other type.
            NationalInstruments.UI.WebForms.Slide c = Control as NationalInstruments.UI.WebForms.Slide;
            SlideDesignerActionList<NationalInstruments.UI.WebForms.Slide, SlideDesigner> list =
                new SlideDesignerActionList<NationalInstruments.UI.WebForms.Slide, SlideDesigner>(c, this);
            // Each call returns a freshly built one-element array.
            return new DesignerActionList[] { list };
        }


    }
}
