using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.DataValues;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Helpers that decide which fonts and unlinked-label tool tips apply to panel control views.
    /// </summary>
    static class PanelControlViewModelHelper
    {
        /// <summary>
        /// Returns whether the control is connected to type definition and has no font setting.
        /// In this case the control get font from the font setting of the type definition.
        /// </summary>
        public static bool IsConnectedToTypeDefinitionAndNoFontSetting(UIModel model)
        {
            var visualModel = model as VisualModel;
            return visualModel != null && visualModel.FontSetting == null &&
                   TypeDefinitionSupport.HasControlDefinitionDependency(visualModel);
        }

        /// <summary>
        /// Clearing the local values lets the fonts come from inheritance or style again.
        /// </summary>
        public static void ClearViewFont(Control view)
        {
            if (view != null)
            {
                view.ClearValue(Control.FontFamilyProperty);
                view.ClearValue(Control.FontSizeProperty);
                view.ClearValue(Control.FontStyleProperty);
            }
        }

        /// <summary>
        /// Displays the <see cref="UIModel.Name" />/<see cref="IPanelControlModel.BindableName" /> as a <see cref="ToolTip" />,
        /// if the <paramref name="visualModel" /> is an unlinked label with an owner that is not an <see cref="IArrayModel" />
        /// or <see cref="IClusterModel" />.
        /// </summary>
        /// <param name="visualModel">The <see cref="VisualModel" /> to show the unlinked label <see cref="ToolTip" />.</param>
        /// <param name="frameworkElement">The <see cref="VisualModel" />'s <see cref="FrameworkElement" />.</param>
        /// <returns>True, if the <paramref name="visualModel" /> is unlinked and supports the tool tip; false otherwise.</returns>
        internal static bool DisplayUnlinkedLabelToolTipIfNecessary(VisualModel visualModel, FrameworkElement frameworkElement)
        {
            // A null model counts as unlinked here, but the support check that follows requires a
            // model.
            var isUnlinked = visualModel?.LabelLinked != true;
            if (!isUnlinked || visualModel == null || !ModelSupportsUnlinkedLabelToolTip(visualModel) || frameworkElement == null)
            {
                return false;
            }

            // The text is the control's name followed by its bindable name in parentheses.
            frameworkElement.ToolTip = visualModel.ToPanelControl().Name + @" (" + visualModel.ToBindable().Name + @")";

            return true;
        }

        /// <summary>
        /// Determines if the <paramref name="uiModel" /> and its owner can support attaching the unlinked label tool tip.
        /// </summary>
        /// <param name="uiModel">The <see cref="UIModel" /> for a visual control.</param>
        /// <returns>True, if the <paramref name="uiModel" />'s owner is not an <see cref="IArrayModel" /> and it has no <see cref="IClusterModel" /> ancestor.</returns>
        internal static bool ModelSupportsUnlinkedLabelToolTip(UIModel uiModel)
        {
            // Support is withheld when the direct owner is an array, or when the model itself or
            // any ancestor is a cluster.
            bool isInArray = uiModel.Owner is IArrayModel;
            bool hasClusterOwner = uiModel.GetFirstAncestorOfType<IClusterModel>(StopAtAncestor.Self) != null;

            return !isInArray && !hasClusterOwner;
        }
    }
}
