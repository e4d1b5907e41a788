namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Shell;

    /// <summary>
    /// Provides XamlElement ribbon content for editing configuration properties.
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(NIButton))]
    public class ButtonConfigRibbonContent : IProvideRibbonContent
    {
        /// <summary>
        /// Provides the <see cref="Control" /> to be displayed in the ribbon. The object that the <see cref="Control" />
        /// is bound to should implement <see cref="IWeakEventListener" /> and <see cref="INotifyPropertyChanged" />.
        /// </summary>
        /// <param name="elements">The selected elements.</param>
        /// <returns>
        /// A <see cref="Control" />.
        /// </returns>
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            // OfType skips designer items whose model is not a XamlElement, so the data model may
            // get fewer elements than were selected.
            var xamlElements = elements.Select(element => element.Model).OfType<XamlElement>();
            var buttonModel = new ButtonDataModel(xamlElements);

            // One group is reused across selections, so its combo box is filled once and only the
            // DataContext changes for each new selection.
            if (_group == null)
            {
                _group = new ButtonConfigRibbonGroup();
            }
            // Replacing the DataContext rebinds the reused group to the current selection's model.
            _group.DataContext = buttonModel;

            return new Control[] { _group };
        }

        /// <summary>
        /// Gets the editing contexts.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <returns>
        /// An <see cref="string"/> collection.
        /// </returns>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // This name must match the ExportContextualRibbonTabGroup name on
            // ButtonSelectionContext for the group to appear in that tab.
            return new string[] { "ControlSelectionContext" };
        }

        /// <summary>
        /// Represents the Ribbon Group.
        /// </summary>
        private ButtonConfigRibbonGroup _group;
       
    }
}
