using System;
using System.Collections.ObjectModel;
using System.Windows;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// <see cref="IInformationAdornerComponent"/> used to display the domain value of a
    /// <see cref="NationalInstruments.Restricted.MultirateDiagram.SourceModel.ParameterPort"/>
    /// </summary>
    public class ParameterPortAdornerComponentViewModel : InformationAdornerComponentViewModel, IConfigurableInformationAdornerComponent, IConfigurableNodeDialogViewModel, IConfigurableNodeDialogPageViewModel
    {
        /// <summary>
        /// The component acts as its own single dialog page.
        /// </summary>
        private readonly ObservableCollection<IConfigurableNodeDialogPageViewModel> _pages = new ObservableCollection<IConfigurableNodeDialogPageViewModel>();
                
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterPortAdornerComponentViewModel"/> class.
        /// </summary>
        /// <param name="descriptionGetter">A function that gets the value of the adorner component.</param>
        /// <param name="owningViewModel">The owning view model.</param>
        /// <param name="owningViewModelProperty">Name of the owning view model property.</param>
        /// <param name="toolTipPrefix">Prefix to tool tip of component.</param>
        /// <param name="separatorVisible">True if the separator line should be displayed.</param>
        public ParameterPortAdornerComponentViewModel(Func<string> descriptionGetter, ParameterPortAdornerViewModel owningViewModel, string owningViewModelProperty, string toolTipPrefix, bool separatorVisible)
            : base(descriptionGetter, owningViewModel, owningViewModelProperty, toolTipPrefix, separatorVisible)
        {
            OwningViewModel = owningViewModel;
            Title = LocalizedStrings.ParameterPortAdornerComponentViewModel_Title;
            // After this, Pages holds exactly one entry, this instance, so the dialog shows
            // ParameterPortDisplayValueView bound to this component.
            _pages.Add(this);
        }
        
        /// <summary>
        /// Gets a tool  tip for this component if editing is allowed, otherwise an empty string.
        /// </summary>
        public override string ToolTip
        {
            get
            {
                // Empty when configuration is not supported. Because SupportsConfiguration returns
                // true here, the base tool tip is always returned.
                if (!SupportsConfiguration())
                {
                    return string.Empty;
                }
                return base.ToolTip;
            }
        }

        private ParameterPortAdornerViewModel OwningViewModel { get; set; }

        /// <summary>
        /// Gets the domain values of the port.
        /// </summary>
        public ObservableCollection<string> DomainValues
        {
            get
            {
                // Convert the integer domain values to strings
                ObservableCollection<string> result = new ObservableCollection<string>();

                // A new collection is built on every get, so edits to it are not written back. For
                // example, domain values 1, 4, 16 become "1", "4", "16" in invariant culture.
                foreach (var value in OwningViewModel.DomainValues)
                {
                    result.Add(value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                return result;
            }
        }

        /// <summary>
        /// Gets or sets the displayed domain value index of the port.
        /// </summary>
        public int SelectedValueIndex
        {
            // An index into DomainValues. The setter goes through the owning view model, which
            // records the change in a transaction.
            get { return OwningViewModel.DisplayValueIndex; }
            set { OwningViewModel.DisplayValueIndex = value; }
        }

        #region IConfigurableInformationAdornerComponent

        /// <summary>
        /// Begin configuring the component.
        /// </summary>
        public void ConfigureComponent()
        {
            // Show our standard dialog window.
            ConcreteConfigurableNodeDialogService.Instance.ShowConfigDialog(OwningViewModel.AdornerVisual, this);
        }

        /// <summary>
        /// Determines whether the configuration dialog page is enabled.
        /// </summary>
        /// <returns>True if the configuration dialog page is enabled.</returns>
        public bool SupportsConfiguration()
        {
            return true;
        }

        #endregion IConfigurableInformationAdornerComponent

        #region IConfigurableNodeDialogViewModel

        /// <summary>
        /// Gets the title for the node's dialog.
        /// </summary>
        /// <returns>The title for the dialog.</returns>
        public string Title { get; private set; }

        /// <summary>
        /// Gets the collection of pages to display.
        /// </summary>
        /// <remarks>The collection is empty if the page is not enabled or supported.</remarks>
        public ObservableCollection<IConfigurableNodeDialogPageViewModel> Pages
        {
            get { return _pages; }
        }

        #endregion
        
        #region IConfigurableNodeDialogPageViewModel
        
        /// <summary>
        /// Gets the custom view to use for the dialog
        /// </summary>
        public virtual FrameworkElement PageView
        {
            // A new view is created on every get, with this component as its DataContext.
            get { return new ParameterPortDisplayValueView { DataContext = this }; }
        }
        
        #endregion
    }
}
