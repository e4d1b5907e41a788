using System;
using System.Windows;
using NationalInstruments.Common;
using NationalInstruments.LabVIEW.Editor.Interfaces.ColorPalette;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Diagnostics;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling.Tester;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Rendering;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    #region Text Selection

    /// <summary>
    /// Exports an editing context for dealing with context ribbons that deal with text, avoiding showing a context
    /// if the text is for something like a table with multiple controls.
    /// </summary>
    [ExportContextualRibbonTabGroup("TextSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    public class TextSelectionContext : ControlRibbonContext
    {
        #region Members
        #region Consts/statics
        /// <summary>
        /// Type prefix all controls started with in the designer
        /// </summary>
        public const string TextPrefix = "Text";

        #endregion

        #endregion

        #region Properties

        /// <inheritdoc />
        public override string ControlPrefix
        {
            get
            {
                // Exported under the "TextSelectionContext" name, which must match the string
                // returned by TextConfigureRibbonContent.
                return TextPrefix;
            }
        }
        #endregion

    }
    #endregion
}
