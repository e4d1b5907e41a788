using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using Microsoft.CSharp;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// This designer will not allow the object to be edited.
    /// </summary>
    internal class UneditableEditor : UITypeEditor
    {
        /// <summary>
        /// Get the editor style.
        /// </summary>
        /// <param name="context">The context used for this.</param>
        /// <returns>The edit style of this editor.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // None hides both the drop-down and ellipsis buttons, so the value cannot be changed
            // through an editor in the property grid.
            return UITypeEditorEditStyle.None;
        }
    }
}
