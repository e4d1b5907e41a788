using NationalInstruments.Internal.Design;
using System.ComponentModel.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Represents the XYAnnotation designer.
    /// </summary>
    internal class XYAnnotationDesigner : AnnotationDesigner
    {
        /// <summary>
        /// Generates the AutoFormat Properties.
        /// </summary>
        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            // Appearance properties of XYAnnotation are added on top of those the base designer
            // generates.
            GenerateAutoFormatAppearanceProperties(typeof(XYAnnotation));
        }    
    }
}
