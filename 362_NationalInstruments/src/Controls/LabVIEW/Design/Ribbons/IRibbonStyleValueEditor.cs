using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Common;
using NationalInstruments.Composition.Utilities;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Common.Localization;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Principal interface used to edit a RibbonStyle
    /// </summary>
    public interface IRibbonStyleValueEditor
    {
        /// <summary>
        /// Return a string indicating which DataTemplate to use for the host LabelledContentControl
        /// </summary>
        /// <remarks>Should not be NULL, use empty string for default DataTemplate</remarks>
        string DataTemplateName { get; }

        /// <summary>
        /// Initialize the editor
        /// </summary>
        /// <param name="ribbonStyleEditor">A RibbonStyleEditor</param>
        void Initialize(FrameworkElement ribbonStyleEditor);

        /// <summary>
        /// The value of the object being edited
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// Called when the values of the property is mixed
        /// </summary>
        void SetMixed();

        /// <summary>
        /// Clean up resources held by the implementing instance
        /// </summary>
        void Cleanup();
    }
}
