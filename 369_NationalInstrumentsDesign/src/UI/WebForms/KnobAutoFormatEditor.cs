using System;
using System.ComponentModel;

using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// Provides the appearance editor for <see cref="KnobAutoFormat"/>.
    /// </summary>
    internal class KnobAutoFormatEditor : AutoFormatEditor
    {
        /// <summary>
        /// Constructs a new editor for the specified format type on the specified site.
        /// </summary>
        /// <param name="formatType"></param>
        /// <param name="site"></param>	
        public KnobAutoFormatEditor(Type formatType, ISite site)
            : base(formatType, site, KnobAutoFormat.Raised3DKnob)
        {
        }

        /// <summary>
        /// Creates an IControlBase to use to generate appearance previews.
        /// </summary>
        protected override IControlBase CreateFormatPreviewControl()
        {
            // A plain Knob is enough because the auto format applies all appearance settings to
            // it.
            return new Knob();
        }
    }
}
