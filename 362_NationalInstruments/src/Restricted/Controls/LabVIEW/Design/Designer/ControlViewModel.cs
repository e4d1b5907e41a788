/*
 * Keeps a panel control's label in step with the control's main view model and answers palette
 * questions about the control. The constructor subscribes to the main view model's selected,
 * deselected and added-to-visual-tree events. Select and deselect are passed on to the label view
 * model. During a move, the label's view is handed to MovementHelper, and the returned handle is
 * disposed when the operation ends. Cluster and array eligibility and palette keywords are derived
 * from the concrete model type and its owners, always reading the main view model's element cast
 * to UIModel.
 */
using NationalInstruments.Core;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    public class ControlViewModel : SecondaryElementViewModel, IClusterable, IArrayable, IPaletteContext
    {
        /// <summary>
        /// The base is given the main view model's element, so both view models share one model;
        /// the three subscriptions are the only route by which the private handlers run.
        /// </summary>
        public ControlViewModel(IUIViewModel mainViewModel) : base(mainViewModel.Element, mainViewModel)
        {
            this._mainViewModel = mainViewModel;
            mainViewModel.AddedToVisualTree += AddToVisualTree;
            mainViewModel.Selected += OnSelected;
            mainViewModel.Deselected += OnDeselected;
        }

        /// <summary>
        /// Returns null when the element has no panel control, the panel control has no label, or
        /// the label is not a VisualModel; a null from TryGetViewModelForModel also passes through
        /// the cast as null.
        /// </summary>
        private LabelViewModel GetLabelViewModel()
        {
            var panelControlModel = ((UIModel)this._mainViewModel.Element).ToPanelControl();
            var elementLabel = panelControlModel?.Label as NationalInstruments.SourceModel.VisualModel;
            LabelViewModel labelViewModel = null;
            if (elementLabel != null)
            {
                labelViewModel = (LabelViewModel)this._mainViewModel.EditControl.TryGetViewModelForModel(elementLabel);
            }
            return labelViewModel;
        }

        private void OnDeselected(object sender, UIViewModelDeselectEventArgs args)
        {
            LabelViewModel labelViewModel = GetLabelViewModel();
            if (labelViewModel != null)
            {
                // Unlike OnSelected there is no visibility check, so a hidden label is still
                // cleared; the flags pass through so the label drops the same kind of selection.
                labelViewModel.Deselect(args.WasHardSelected, args.DeselectSoftSelectionOnly);
            }
        }

        private void OnSelected(object sender, UIViewModelSelectEventArgs args)
        {
            LabelViewModel labelViewModel = GetLabelViewModel();
            // A hidden label is not selected along with its control.
            if (labelViewModel != null && labelViewModel.Model.Visible)
            {
                labelViewModel.Select(args.Mode, args.Source, args.ElementSelection, args.Position);
            }
        }

        public override void BeginInteractiveOperation(NationalInstruments.SourceModel.InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            // Only Move prepares the label; for other kinds the cleanup field stays null, so
            // EndInteractiveOperation only calls the base.
            if (kind == NationalInstruments.SourceModel.InteractiveOperationKind.Move)
            {
                var labelViewModel = GetLabelViewModel();
                if (labelViewModel != null && labelViewModel.Model.Visible)
                {
                    // An empty view skips preparation and leaves the cleanup handle null.
                    if (!labelViewModel.View.IsEmpty)
                    { _interactionActionCleanup = MovementHelper.PrepareVisualForMovement(labelViewModel.View); }
                }
            }
        }


        public override void EndInteractiveOperation(NationalInstruments.SourceModel.InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            // Resetting to null after disposing keeps a second End call from disposing the same
            // handle again.
            _interactionActionCleanup?.Dispose();
            _interactionActionCleanup = null;
        }

        /// <summary>
        /// The as cast hands null to AddRequiredSkins when the main view model is not a
        /// ViewElementViewModel.
        /// </summary>
        private void AddToVisualTree(object sender, EventArgs args)
        {
            //Add any skins required to display this control
            //this SourceModel.SkinHelpers is in PanelCommon
            NationalInstruments.PanelCommon.SourceModel.SkinHelpers.AddRequiredSkins(this._mainViewModel as ViewElementViewModel);
        }

        private readonly IUIViewModel _mainViewModel;
        /// <summary>
        /// Set only between a Move Begin and the matching End.
        /// </summary>
        private IDisposable _interactionActionCleanup;

        public bool IsClusterable
        {
            get
            {
                // The cast throws if the element is not a UIModel.
                UIModel control = (UIModel)this._mainViewModel.Element;
                // Exclusion list: attitude, tab, chart and data grid models are refused, and any
                // other UIModel counts as clusterable.
                if (control is AttitudeModelOld ||  control is AttitudeModel || control is LVTabControlModel ||
                   control is ChartModel || control is LVDataGridModelBase)
                {
                    return false;
                }
                return true;
            }
        }

        public bool IsArrayable
        {
            get
            {
                UIModel control = (UIModel)this._mainViewModel.Element;
                // Allow list, so any type not named returns false; for example a
                // NumericControlModel qualifies unless it is a LockedDoubleNumericControlModel,
                // and a BooleanControlModel unless it is an LVRadioButtonModel.
                if (control is ClusterModel || (control is NumericControlModel && !(control is LockedDoubleNumericControlModel))
                    || (control is BooleanControlModel && !(control is LVRadioButtonModel)) || control is StringControlModel || control is PathSelectorModel
                    || control is LVSelectorModel || control is WaveformViewerModel || control is DigitalViewerModelBase || control is IONameControlModel
                    || control is OpaqueRefnumModel || control is VariantControlModel || control is LVColorBoxModel || control is ValueClassModel
                    || control is MaskedInputControlModel)
                {
                    return true;
                }
                return false;
            }
        }

        public IEnumerable<string> Keywords
        {   
            get
            {
                // As an iterator this runs again on each enumeration; a control directly inside a
                // cluster that itself sits in an array yields ReplaceInCluster,
                // ReplaceInClusterHierarchy, then ReplaceInArrayHierarchy.
                UIModel model = (UIModel)this._mainViewModel.Element;
                //Add specific keywords for items inside clusters
                if (model.Owner is IClusterModel)
                {
                    yield return LocalizationHelpers.NotLocalized("ReplaceInCluster");
                    yield return LocalizationHelpers.NotLocalized("ReplaceInClusterHierarchy");
                }
                else
                {
                    // The ancestor search runs only when the direct owner is not a cluster, so
                    // ReplaceInClusterHierarchy is never yielded twice.
                    if (model.GetFirstAncestorOfType<IClusterModel>(StopAtAncestor.NeverStop) != null)
                    {
                        yield return LocalizationHelpers.NotLocalized("ReplaceInClusterHierarchy");
                    }
                }  
                
                //Add specific keywords for items inside arrays
                if (model.Owner is IArrayModel)
                {
                    yield return LocalizationHelpers.NotLocalized("ReplaceInArray");
                    yield return LocalizationHelpers.NotLocalized("ReplaceInArrayHierarchy");
                }
                else
                {
                    // Same rule as for clusters: a deeper array ancestor adds only the hierarchy
                    // keyword.
                    if (model.GetFirstAncestorOfType<IArrayModel>(StopAtAncestor.NeverStop) != null)
                    {
                        yield return LocalizationHelpers.NotLocalized("ReplaceInArrayHierarchy");
                    }
                }
            }
        }
    }
}
