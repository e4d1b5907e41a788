/*
 * Supplies the fixed set of style options the ribbon offers for an Odometer placed as a
 * XamlElement: five brush properties and three size or thickness values, bundled into one
 * XamlElementStyleInfo. The arrays and the bundle are static readonly. They are built once, when
 * the type is first used, and shared by every instance, so StyleInfo returns the same object each
 * time and any change to an entry affects all odometers.
 */
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.Editor.Interfaces.ColorPalette;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Diagnostics;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling.Tester;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Rendering;
using NationalInstruments.SourceModel.Shell;
using System.Windows.Media;
using System.Windows.Controls;
using NationalInstruments.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    #region Odometer Style Ribbon Content
    /// <summary>
    /// Exports a content provider that will control what style options are shown for odometers.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Odometer))]
    public class OdometerStyleRibbonContent : IProvideStyleRibbonContent
    {
        #region Members
        #region Consts/statics

        #region Brushes
        /// <summary>
        /// Each entry pairs a property name on the odometer with a display string. The two Fraction
        /// entries are brush properties of their own, separate from Foreground and Background.
        /// </summary>
        private static readonly StyleInfoBrushEntry[] _colorProperties = new[]
            {
                new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
                new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
                new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
                new StyleInfoBrushEntry(new PropertyIdentifier("FractionForeground"), "Fraction Font"),
                new StyleInfoBrushEntry(new PropertyIdentifier("FractionBackground"), "Fraction Background")
            };
        #endregion

        #region Values
        /// <summary>
        /// Each value entry also names the type its value must have. Width and Height take a
        /// double, while BorderThickness takes a Thickness struct, which has four sides rather than
        /// one number.
        /// </summary>
        private static readonly StyleInfoValueEntry[] _valueProperties = new[]
            {
                new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),
            };
        #endregion

        /// <summary>
        /// _colorProperties and _valueProperties are declared above this field, so static
        /// initialisation has already filled them when this constructor runs. Moving this field
        /// above them would pass null arrays.
        /// </summary>
        private static readonly XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties,
                    true, _valueProperties);
        #endregion
        #endregion

        #region IRibbonContentInfoProvider

        /// <inheritdoc />
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }
        #endregion
    }
    #endregion
}
