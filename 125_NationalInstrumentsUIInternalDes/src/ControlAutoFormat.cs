using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// The base class for all autoformatting for the control.
    /// </summary>
    internal abstract class ControlAutoFormat : ComponentAutoFormat
    {
        /// <summary>
        /// Formats the specified component.
        /// </summary>
        /// <param name="component">The Component to format.</param>
        /// <param name="associatedComponents">The associated components whose appearance should be affected by the formatting of the collection.</param>
        /// <param name="provider">The service provider used to get the host and service for the designer.</param>
        public override void Format(IComponent component, ICollection associatedComponents, IServiceProvider provider)
        {
            // The parent repaint sits in finally so it runs even if formatting throws.
            try
            {
                base.Format(component, associatedComponents, provider);
            }
            finally
            {
                Control C = component as Control;
                if (C != null && C.Parent != null)
                {
                    // Passing true also invalidates the children, so sibling or associated
                    // controls that the format changed get redrawn.
                    C.Parent.Invalidate(true);
                }
            }
        }
    }
}
