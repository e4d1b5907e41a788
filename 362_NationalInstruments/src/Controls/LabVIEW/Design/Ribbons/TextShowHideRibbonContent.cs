using System.Collections.Generic;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Controls;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    #region Text ShowHide Ribbon Content

    /// <summary>
    /// Exports a content provider that will control the ability to Show/Hide property options for context ribbon elements.
    /// </summary>
    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(TextBlock))]
    public class TextShowHideRibbonContent : IProvideShowHideRibbonContent
    {
        #region Members

        #region Consts/statics

        /// <summary>
        /// An empty entry list means text blocks get no show/hide options at all.
        /// </summary>
        private static readonly ShowHideInfo _showHideInfo = new ShowHideInfo(new List<PropertyInfoAndModelValueEntry>(), false);

        #endregion

        #endregion

        #region IProvideShowHideRibbonContent

        /// <inheritdoc />
        public ShowHideInfo ShowHideInfo
        {
            get { return _showHideInfo; }
        }
        #endregion
    }
    #endregion
}
