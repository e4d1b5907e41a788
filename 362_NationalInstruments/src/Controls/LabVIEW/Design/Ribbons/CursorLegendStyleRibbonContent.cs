/*
 * Gives the CursorLegend style ribbon group only its font, background and border color entries.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(CursorLegend))]
    public class CursorLegendStyleRibbonContent : IProvideStyleRibbonContent
    {
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border")
        };

        /// <summary>
        /// The value list is empty, so no width, height or opacity entries are offered. That list
        /// is created once here and shared through the static field.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, new List<StyleInfoValueEntry>());

        #region IProvideStyleRibbonContent implementation
        /// <summary>
        /// Information about the font, background and border colors
        /// that appear on the group in the ribbon.
        /// </summary>
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }
        #endregion
    }
}
