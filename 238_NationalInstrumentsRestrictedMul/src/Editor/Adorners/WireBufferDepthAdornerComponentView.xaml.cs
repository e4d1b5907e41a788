/*
 * Component view model for the buffer-depth entry in a wire adorner, which also acts as its own
 * configuration dialog and that dialog's only page. Its text colour, tooltip and epilog depend on
 * whether the diagram model holds a forced depth for the wire. ConfigureComponent fills the dialog
 * fields from the model and shows the dialog. If the dialog is confirmed and the settings changed,
 * it writes or removes the forced depth inside one user transaction.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.MultirateDiagram.SourceModel;
using System;
using System.Globalization;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    public class WireBufferDepthAdornerComponentViewModel : InformationAdornerComponentViewModel, IConfigurableInformationAdornerComponent, IConfigurableNodeDialogViewModel, IConfigurableNodeDialogPageViewModel
    {
        private bool _overrideChecked;
        private readonly ObservableCollection<IConfigurableNodeDialogPageViewModel> _pages = new ObservableCollection<IConfigurableNodeDialogPageViewModel>();

        public WireBufferDepthAdornerComponentViewModel(Func<string> descriptionGetter, WireBufferDepthAdornerViewModel owningViewModel, string owningViewModelProperty,
            string toolTipPrefix, bool separatorVisible) : base(descriptionGetter, owningViewModel, owningViewModelProperty, toolTipPrefix, separatorVisible)
        {
            OwningViewModel = owningViewModel;
            // Captured once from the wire when the object is built and may be null, which the
            // property getters below guard against.
            DiagramModel = Wire.GetModel();
            Title = LocalizedStrings.WireBufferDepthAdornerComponentViewModel_ConfigurationDialog_Title;
            // Registers itself as the single page, so the dialog shows this object's PageView.
            Pages.Add(this);
        }

        /// <summary>
        /// Red text marks a wire whose depth is forced rather than calculated.
        /// </summary>
        public override Brush TextColor => DiagramModel != null && DiagramModel.HasForcedBufferDepth(Wire) ? PlatformBrushes.Red.Brush : base.TextColor;

        /// <summary>
        /// With a model present but a calculated depth of zero, the normal tooltip is replaced by
        /// the buffer-eliminated text.
        /// </summary>
        public override string ToolTip => DiagramModel == null || SupportsConfiguration() ?  base.ToolTip : LocalizedStrings.WireBufferDepthAdornerComponentViewModel_BufferEliminated_ToolTip;

        public override string ToolTipEpilog => DiagramModel == null || !DiagramModel.HasForcedBufferDepth(Wire) ? LocalizedStrings.WireBufferDepthAdornerComponentViewModel_ClickToOverride_ToolTip : LocalizedStrings.WireBufferDepthAdornerComponentViewModel_ClickToEdit_ToolTip;

        private WireBufferDepthAdornerViewModel OwningViewModel { get; }

        private IDspDiagramModel DiagramModel { get; }

        private Wire Wire => OwningViewModel.Wire;

        /// <summary>
        /// Uses DiagramModel without a null test, so it is valid only while the wire has a model.
        /// </summary>
        public void ConfigureComponent()
        {
            var beginForced = DiagramModel.HasForcedBufferDepth(Wire);
            var beginDepth = DiagramModel.GetForcedBufferDepth(Wire);
            var calculatedDepth = DiagramModel.GetCalculatedBufferDepth(Wire);
            OverrideChecked = beginForced;
            // Falls back to 1 when the stored forced depth is zero or below, so the field starts
            // with a positive value.
            OverrideBufferDepth = beginDepth > 0 ? beginDepth : 1;
            CalculatedBufferDepthAsText = calculatedDepth.ToString(CultureInfo.InvariantCulture);

            var dialogService = ConcreteConfigurableNodeDialogService.Instance;
            // When the dialog service returns false, the method returns before anything is written
            // to the model.
            if (!dialogService.ShowConfigDialog(OwningViewModel.AdornerVisual, this))
            {
                return;
            }

            // Example: starting forced at 4 and staying checked, entering 4 is no change and
            // entering 8 is a change. Unchecking is always a change. Editing the depth while
            // unchecked before and after is no change.
            var changedSettings = (OverrideChecked != beginForced) || (OverrideChecked && (OverrideBufferDepth != beginDepth));
            if (changedSettings)
            {
                // Setting or removing the forced depth happens in a single user transaction,
                // committed once after the branch.
                using (IActiveTransaction transaction = DiagramModel.TransactionManager.BeginTransaction("Set Forced Buffer Depths", TransactionPurpose.User))
                {
                    if (OverrideChecked)
                    {
                        DiagramModel.SetForcedBufferDepth(Wire, OverrideBufferDepth);
                    }
                    else
                    {
                        DiagramModel.RemoveForcedBufferDepth(Wire);
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Configuration is offered only when the wire has a model and its calculated depth is
        /// nonzero.
        /// </summary>
        public bool SupportsConfiguration()
        {
            return DiagramModel != null && DiagramModel.GetCalculatedBufferDepth(Wire) != 0;
        }

        public int OverrideBufferDepth { get; set; }

        public string CalculatedBufferDepthAsText { get; private set; }

        /// <summary>
        /// Raises a change notification so bound dialog controls update. OverrideBufferDepth and
        /// CalculatedBufferDepthAsText raise none.
        /// </summary>
        public bool OverrideChecked
        {
            get => _overrideChecked;
            set
            {
                _overrideChecked = value;
                OnPropertyChanged("OverrideChecked");
            }
        }

        public string Title { get; }

        public ObservableCollection<IConfigurableNodeDialogPageViewModel> Pages => _pages;

        /// <summary>
        /// Builds a new view on every read, bound to this object.
        /// </summary>
        public virtual FrameworkElement PageView => new WireBufferDepthConfigurationPageView() { DataContext = this };


    }
}
