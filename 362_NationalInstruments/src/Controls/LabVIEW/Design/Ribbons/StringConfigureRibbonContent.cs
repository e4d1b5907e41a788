using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Ribbon content to configure Silverlight TextBox Control
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(System.Windows.Controls.TextBox))]
    public class StringConfigureRibbonContent :
        IProvideRibbonContent, IRibbonContentInfoRestrictions
    {
        /// <summary>
        /// Determines what editing context this provide ribbon content will be associated with.
        /// </summary>
        /// <param name="selection">Currently selected design items.</param>
        /// <returns>Returns a string defining which IEditingContext this ribbon content will appear in.</returns>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> selection)
        {
            // The group always goes to the "ControlSelectionContext" context, whatever is
            // selected; this is the same name StringControlSelectionContext is exported under.
            return new[] { "ControlSelectionContext" };
        }

        /// <summary>
        /// Determines if the ribbon content can adorn the type of given element.
        /// </summary>
        /// <param name="element">Element to check</param>
        /// <returns>What type of acceptance this customization can have for the type of the given element.</returns>
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // TextBox, StringControl and any subclass of either are accepted; every other element
            // gets No.
            if (!typeof(System.Windows.Controls.TextBox).IsAssignableFrom(element.GetType()) &&
                !typeof(StringControl).IsAssignableFrom(element.GetType()))
                return AdornedTypeAcceptability.No;

            return AdornedTypeAcceptability.ExactOrSubType;
        }

        /// <summary>
        /// Returns a collection of Controls that will be displayed on the ribbon
        /// when the selection has changed (see <see cref="NationalInstruments.LabVIEW.Editor.Interfaces.IRibbonContentInfoRestrictions.CanAcceptAdornedType"/>)
        /// </summary>
        /// <param name="selection">Currently selected objects.</param>
        /// <returns>Returns a collection of ribbon controls to show.</returns>
        public IEnumerable<System.Windows.Controls.Control> CreateRibbonContent(IEnumerable<IDesignerItem> selection)
        {
            // An empty selection yields null, not an empty sequence, so callers must handle null.
            if (selection.Count() == 0)
                return null;

            // One view model and one ribbon group serve the whole selection, built from each
            // item's View.
            TextBoxConfigureRibbonContentViewModel viewModel =
                new TextBoxConfigureRibbonContentViewModel(selection.Select(item => item.View));
            StringControlConfigureRibbonGroup ribbonContent =
                new StringControlConfigureRibbonGroup { DataContext = viewModel };

            return new [] { ribbonContent };
        }
    }
}
