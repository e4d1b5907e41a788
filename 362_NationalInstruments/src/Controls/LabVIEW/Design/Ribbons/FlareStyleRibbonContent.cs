/*
 * Describes the style ribbon for Flare elements: one brush entry labelled "Flame" for Background,
 * and numeric entries for Width, Height and Opacity. All of it is built once in static fields, so
 * every instance returns the same style info. CanAcceptAdornedType limits the content to elements
 * whose runtime type is exactly Flare.
 */
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Flare))]
    public class FlareStyleRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        #region Data
        static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[] {
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Flame")};
        static PropertyInfoAndModelValueEntry[] _valueProperties = new PropertyInfoAndModelValueEntry[] {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))};
        /// <summary>
        /// Built from the two arrays above, which must be initialized first; C# runs static field
        /// initializers in textual order, so these declarations must stay above this one.
        /// </summary>
        static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, false, _valueProperties);
        #endregion

        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }

        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // Compares exact types, so a subclass of Flare gets CannotAcceptAdornedType.
            if (element.GetType() == typeof(Flare))
            {
                return AdornedTypeAcceptability.CanAcceptAdornedType;
            }
            else
            {
                return AdornedTypeAcceptability.CannotAcceptAdornedType;
            }
        }
    }
}
