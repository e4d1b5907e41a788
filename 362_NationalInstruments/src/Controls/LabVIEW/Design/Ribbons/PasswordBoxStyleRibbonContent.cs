/*
 * Supplies the style ribbon's colour and value tables for LVPasswordBox elements. It defines no
 * CanAcceptAdornedType, so the only type filter in this class is the LVPasswordBox named in its
 * export attribute. StyleInfo returns one static object shared by all instances.
 */
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(NationalInstruments.Controls.LVPasswordBox))]
    public class PasswordBoxStyleRibbonContent : IProvideStyleRibbonContent
    {

        public XamlElementStyleInfo StyleInfo { get { return _styleInfo; } }

        #region Member Variables

        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
            {
                new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
                new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
                new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border")
            };
        /// <summary>
        /// Holds the same size, opacity and border entries as the numeric text box table, without
        /// its alignment and button entries.
        /// </summary>
        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
            {
                new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),
            };

        /// <summary>
        /// Must follow both arrays, because static initializers run in textual order. Passing true
        /// includes the content colour entry, as the control style providers do.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(
            _colorProperties,
            true, // Include content color entry.
            _valueProperties);

        #endregion
    }
}
