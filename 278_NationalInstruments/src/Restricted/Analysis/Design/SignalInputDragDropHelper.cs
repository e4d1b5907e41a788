/*
 * Connects WPF drag and drop on the input signal graph to the analysis test panel view model.
 * Assigning InputSignalGraph attaches drag-over, drag-leave and drop handlers and enables
 * dropping. During a drag, the dragged type and identifier are read from the data object, and the
 * graph shows a highlight or an error-message adorner. The drop marker counts as acceptable when
 * any supported type can convert from the dragged one and the view model knows the identifier.
 * Leaving or dropping removes the adorner, and a drop of a convertible type rebuilds the view
 * model's drop-down items before selecting the dropped identifier.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.TestPanel.Design;
using System.Windows.Controls;
using System.Windows.Documents;
using System;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon;
using NationalInstruments.DataManagement;
using NationalInstruments.Analysis.Design.Resources;
using NationalInstruments.DataManagement.SourceModel;
using IDataObject = System.Windows.IDataObject;

namespace NationalInstruments.Restricted.Analysis.Design
{
    internal class SignalInputDragDropHelper
    {
        private PlatformVisual _inputSignalGraph;
        /// <summary>
        /// This holds at most one adorner at a time, either a highlight or an error message, and is
        /// null when none is shown.
        /// </summary>
        private Adorner _graphAdorner;

        public BaseAnalysisTestPanelViewModel TestPanelViewModel { get; private set; }

        public PlatformVisual InputSignalGraph
        {
            get { return _inputSignalGraph; }
            set
            {
                _inputSignalGraph = value;
                // The graph must be assigned before any drag reaches it, since this is where the
                // handlers are attached.
                DragDrop.AddDragLeaveHandler(_inputSignalGraph, HandleDragLeave);
                DragDrop.AddDragOverHandler(_inputSignalGraph, HandleDragOver);
                DragDrop.AddDropHandler(_inputSignalGraph, HandleDrop);
                DragDrop.SetAllowDrop(_inputSignalGraph, true);
            }
        }

        public SignalInputDragDropHelper(BaseAnalysisTestPanelViewModel viewModel)
        {
            TestPanelViewModel = viewModel;
        }

        private void HandleDragOver(object sender, DragEventArgs e)
        {
            bool isPossibleDataTarget;
            string errorMessage;
            // The event is handled only when both drag formats are present; otherwise it is left
            // unhandled and its effects are not changed here.
            e.Handled = ProcessDragOver(e.Data, out isPossibleDataTarget, out errorMessage);

            if (e.Handled)
            {
                // The null check adds the highlight only once per drag, however many drag-over
                // events arrive.
                if (isPossibleDataTarget && _graphAdorner == null)
                {
                    _graphAdorner = new HighlightAdorner(InputSignalGraph);
                    AdornerLayer.GetAdornerLayer(InputSignalGraph).Add(_graphAdorner);
                }

                // An error message replaces any current adorner. Since a new text adorner is
                // created on each drag-over, the message follows the cursor position.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    if (_graphAdorner != null)
                    {
                        AdornerLayer.GetAdornerLayer(InputSignalGraph).Remove(_graphAdorner);
                        _graphAdorner = null;
                    }

                    _graphAdorner = new TextMessageAdorner(InputSignalGraph) { Message = errorMessage, Position = e.DragPosition.GetPosition(InputSignalGraph) };
                    AdornerLayer.GetAdornerLayer(InputSignalGraph).Add(_graphAdorner);
                }

                e.Effects = isPossibleDataTarget ? System.Windows.DragDropEffects.Copy : System.Windows.DragDropEffects.None;
            }
        }

        private void HandleDragLeave(object sender, DragEventArgs e)
        {
            if (_graphAdorner != null)
            {
                // The adorner layer is looked up from the adorned element, so removal does not
                // depend on InputSignalGraph.
                AdornerLayer.GetAdornerLayer(_graphAdorner.AdornedElement).Remove(_graphAdorner);
                _graphAdorner = null;
                e.Handled = true;
            }
        }

        private void HandleDrop(object sender, DragEventArgs e)
        {
            if (_graphAdorner != null)
            {
                AdornerLayer.GetAdornerLayer(_graphAdorner.AdornedElement).Remove(_graphAdorner);
                _graphAdorner = null;
            }

            // The callback runs only for a convertible type; it rebuilds the drop-down items first
            // and then selects the dropped identifier.
            e.Handled = ProcessDrop(new Action<string>(
                (s) =>
                {
                    TestPanelViewModel.PopulateDropDownItems();
                    TestPanelViewModel.UpdateSignalRingItem(s);
                }),
                 e.Data);
        }

        private bool ProcessDragOver(IDataObject dataObject, out bool isPossibleTarget, out string errorMessage)
        {
            bool handled = false;
            isPossibleTarget = false;
            errorMessage = string.Empty;

            if (dataObject.GetDataPresent(DataDragDropHelper.TypeFormatString)
                   && dataObject.GetDataPresent(DataDragDropHelper.IdentifierFormatString))
            {
                var sourceDataType = (ValriTor)dataObject.GetData(DataDragDropHelper.TypeFormatString);
                string sourceIdentifier = (string)dataObject.GetData(DataDragDropHelper.IdentifierFormatString);

                // A drag is acceptable when at least one supported data type can be converted from
                // the dragged type.
                isPossibleTarget = BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any((ValriTor targetType) => { return DataServices.CanConvertData(sourceDataType, targetType); });

                // An identifier the view model cannot match makes the drag unacceptable even when
                // its type converts.
                if (TestPanelViewModel.FindSignalItemMatchingIdentifier(sourceIdentifier) == null)
                {
                    errorMessage = LocalizedStrings.SignalInputDragDrop_CannotCopyDataItemGroup;
                    isPossibleTarget = false;
                }

                // Handled is true whenever both formats are present, even for rejected data, so
                // the caller sets the effect to None.
                handled = true;
            }

            return handled;
        }

        private bool ProcessDrop(Action<string> updateSelectedSignal, IDataObject dataObject)
        {
            if (!dataObject.GetDataPresent(DataDragDropHelper.TypeFormatString)
                || !dataObject.GetDataPresent(DataDragDropHelper.IdentifierFormatString))
            {
                return false;
            }

            var sourceDataType = (ValriTor)dataObject.GetData(DataDragDropHelper.TypeFormatString);
            string sourceIdentifier = (string)dataObject.GetData(DataDragDropHelper.IdentifierFormatString);

            // Unlike the drag-over check, the drop is accepted from type conversion alone, without
            // matching the identifier.
            if (BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any((ValriTor targetType) => { return DataServices.CanConvertData(sourceDataType, targetType); }))
            {
                updateSelectedSignal(sourceIdentifier);
                return true;
            }

            return false;
        }
    }
}
