using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using ArrayViewer = NationalInstruments.Controls.Primitives.ArrayViewer;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Binds view to viewModel when focusing element in array viewer
    /// </summary>
    public class BindToArrayElementBehavior
    {
        /// <summary>
        /// The behavior binds one element view model per array constant and rebinds it whenever the
        /// focused cell changes.
        /// </summary>
        readonly ArrayConstantViewModel _owningViewModel;
        private ArrayViewer _parentArrayViewer;
        /// <summary>
        /// True only while the focused cell is being bound, so focus changes raised by binding can
        /// be refused.
        /// </summary>
        bool _bindingElement = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel">View model</param>
        public BindToArrayElementBehavior(ArrayConstantViewModel viewModel)
        {
            _owningViewModel = viewModel;
        }

        /// <summary>
        /// Parent array viewer target
        /// </summary>
        public ArrayViewer Target
        {
            get
            {
                return _parentArrayViewer;
            }
            set
            {
                // Handlers move from the old viewer to the new one, so only one viewer ever raises
                // events into this behavior; setting null detaches.
                if (_parentArrayViewer != value)
                {
                    if (_parentArrayViewer != null)
                    {
                        _parentArrayViewer.LogicalFocusCellVisualChanged -= ViewOnLogicalFocusCellVisualChanged;
                        _parentArrayViewer.PreviewLostKeyboardFocus -= ParentArrayViewer_PreviewLostKeyboardFocus;
                    }
                    _parentArrayViewer = value;
                    if (_parentArrayViewer != null)
                    {
                        _parentArrayViewer.LogicalFocusCellVisualChanged += ViewOnLogicalFocusCellVisualChanged;
                        _parentArrayViewer.PreviewLostKeyboardFocus += ParentArrayViewer_PreviewLostKeyboardFocus;
                    }
                }
            }
        }

        private void ParentArrayViewer_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var oldFocus = e.OldFocus as FrameworkElement;
            // While binding, the viewer is not allowed to lose keyboard focus; focus is pushed
            // back to the element that had it.
            if (oldFocus != null && _bindingElement)
            {
                KeyboardHelpers.Focus(oldFocus);
                e.Handled = true;
            }
        }

        private IViewElement ElementModel
        {
            get { return ElementViewModel.Element as IViewElement; }
        }

        private IViewElementViewModel ElementViewModel
        {
            get { return _owningViewModel.ArrayElementViewModel; }
        }

        private void ViewOnLogicalFocusCellVisualChanged(object sender, LogicalFocusCellVisualChangedEventArgs logicalFocusCellVisualChangedEventArgs)
        {
            BindGeneratedViewToViewModel();
        }

        internal void BindGeneratedViewToViewModel()
        {
            // The element model is cast to Element without a type check, so it must be an Element
            // whenever the view model is present.
            if (_parentArrayViewer != null && ElementViewModel != null && ((Element)ElementModel).TransactionManager != null)
            {
                var focusedCell = _parentArrayViewer.GetFocusedLogicalCell();
                if (focusedCell != null)
                {
                    // The flag is reset without a finally block, so an exception in binding leaves
                    // focus changes blocked.
                    _bindingElement = true;
                    BindToView(ElementViewModel, focusedCell);
                    _bindingElement = false;
                    ((Element)ElementModel).TransactionManager.TransactViewControlsSizeBehavior(string.Empty, UpdateBounds);
                }
            }
            // Runs even when nothing was bound, so the model value is refreshed on every call.
            _owningViewModel.UpdateArrayElementModelValue();
        }

        private void BindToView(IViewElementViewModel viewModel, FrameworkElement element)
        {
            var uiviewModel = viewModel as IUIViewModel;

            // Proxied and editing element are only reassigned when the editing element actually
            // changes.
            if (uiviewModel != null && uiviewModel.Entry.EditingElement != element)
            {
                uiviewModel.Entry.ProxiedElement = element;
                uiviewModel.Entry.EditingElement = element;
            }

            // Binding replaces the element's DataContext; it is restored so the cell keeps the
            // data context the viewer gave it.
            var dataContext = element.DataContext;
            viewModel.BindToView(element);
            element.DataContext = dataContext;
            viewModel.EditControl.RegisterDesignerItem(viewModel, viewModel.Model as Element);

            var parentViewModel = viewModel as ViewElementParentViewModel;
            if (parentViewModel != null)
            {
                var cluster = element as Cluster;
                if (cluster == null)
                {
                    var arrayViewer = element as ArrayLiteralElementView;
                    if (arrayViewer != null)
                    {
                        cluster = arrayViewer.Content as Cluster;
                    }
                }

                var panel = element as System.Windows.Controls.Panel;
                IEnumerable<KeyValuePair<IViewElementViewModel, System.Windows.FrameworkElement>> zippedViewModels;
                // Child views are paired with child view models by position, so both sequences
                // must be in the same order; the pairing stops with the shorter one if lengths
                // differ.
                if (cluster != null)
                {
                    zippedViewModels = EnumerableHelper.Zip(parentViewModel.ChildViewModels, cluster.Children.OfType<FrameworkElement>());
                }
                else if (panel != null)
                {
                    zippedViewModels = EnumerableHelper.Zip(parentViewModel.ChildViewModels, panel.Children.OfType<FrameworkElement>());
                }
                else return;

                foreach (var kvp in zippedViewModels)
                {
                    var childElement = kvp.Value;
                    BindToView(kvp.Key, childElement);
                }
            }
        }

        private void UpdateBounds()
        {
            try
            {
                if (_parentArrayViewer != null)
                {
                    var focusedCell = _parentArrayViewer.GetFocusedLogicalCell();
                    if (focusedCell != null)
                    {
                        var pointToTest = default(Point);
                        // The cell's top-left corner in the viewer's coordinates, for example a
                        // cell at 40,12 inside the viewer gives Left 40 and Top 12.
                        pointToTest = focusedCell.TransformToAncestor(_parentArrayViewer).Transform(pointToTest);
                        // we calculate the view model bounds using the actual position of the generated control since the decorator does not 
                        // contain all pieces of the control.
                        var viewModel = this.ElementModel;
                        if (viewModel != null)
                        {
                            viewModel.Left = (float)pointToTest.X;
                            viewModel.Top = (float)pointToTest.Y;
                        }
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // This is a hack. Trying to transposition from the cell visual the ancestor while the 
                // cell visual was removed from the visual tree will cause an exception.
                // Unfortunately there is no way to check if the element is being removed from the tree and
                // it does not seems possible to have the proper ordering of events (i.e attempt to unregistered from 
                // on visual change while the cell visual has not been removed from the visual tree but the parent)
                // has been changed and hence the relation between is gone.
            }
        }
    }
}
