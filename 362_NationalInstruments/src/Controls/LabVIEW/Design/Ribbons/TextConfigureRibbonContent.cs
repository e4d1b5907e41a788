/*
 * Links a selected TextBlock to the ribbon context named TextSelectionContext, instead of
 * supplying ribbon controls directly.
 */
using System.Collections.Generic;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Controls;
using System.Windows;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    #region Configure Ribbon Content

    /// <summary>
    /// Exports a content provider that will control what ribbon context is exported for text controls.
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(TextBlock))]
    public class TextConfigureRibbonContent : IProvideRibbonContent
    {
        #region IProvideRibbonContent Members

        /// <inheritdoc />
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> selection)
        {
            // Returns null for any selection, so no controls come from this provider; the
            // selection argument is not read.
            return null;
        }

        /// <inheritdoc />
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> selection)
        {
            // Matches the string that TextSelectionContext passes to
            // ExportContextualRibbonTabGroup. Renaming one without the other breaks that
            // correspondence.
            return new[]
                   {
                       "TextSelectionContext"
                   };
        }

        #endregion
    }
    #endregion
}
