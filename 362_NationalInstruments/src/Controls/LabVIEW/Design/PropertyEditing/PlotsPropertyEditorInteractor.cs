/*
 * Manages the plot list of a CartesianPlotsPropertyEditor and the undo transaction around its
 * plot-editing dialog. AddPlot and DeletePlot copy the editor's current Plots into a new
 * PlotCollection, change the copy and assign it back to _editor.Plots. LaunchDialog begins an
 * async transaction owned by this object and opens an EditPlotDialog modally. CloseDialog records
 * the user's choice and closes the dialog, and the close handler then ends the transaction,
 * cancelling it unless the dialog was confirmed. TransactionManager returns the explicitly set
 * manager if there is one, otherwise the graph model's.
 */
using System;
using System.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interface with the property editor
    /// </summary>
    internal class PlotsPropertyEditorInteractor : IAsyncTransactionCreator
    {
        #region Data Members
        /// <summary>
        /// The editor whose Plots, PlotsModel and GraphModel this class reads and replaces.
        /// </summary>
        CartesianPlotsPropertyEditor _editor;
        /// <summary>
        /// The dialog opened by the latest LaunchDialog; CloseDialog and PlotsDialogCloseHandler
        /// read its DialogOK flag.
        /// </summary>
        EditPlotDialog _dialog;
        /// <summary>
        /// Explicitly set manager; while null, the TransactionManager getter falls back to the
        /// graph model's manager.
        /// </summary>
        ITransactionManager _manager;
        #endregion

        /// <summary>
        /// Initialize the interactor
        /// </summary>
        /// <param name="editor">
        /// property editor
        /// </param>
        public PlotsPropertyEditorInteractor(CartesianPlotsPropertyEditor editor)
        {
            _editor = editor;
        }

        /// <summary>
        /// Add a Plot item to the collection
        /// </summary>
        public void AddPlot()
        {
            // Numeric suffix for the new label, starting at 1; itemCount is taken before the new
            // plot is added, so it indexes the current last plot.
            int count = 1;
            int itemCount = _editor.Plots != null ? _editor.Plots.Count : 0;
            string label = "Plot";

            // 1) Determine name of the plot
            if (_editor.Plots != null && _editor.Plots.Count > 0)
            {
                bool labelFound = true;
                // Each pass rescans every label, so their order does not matter. Example: with
                // Plot1 and Plot2 present, the first pass matches Plot1 (count 2), the second
                // matches Plot2 (count 3), the third finds nothing and the label becomes Plot3.
                // With no plots the loop is skipped and the label is Plot1.
                while (labelFound)
                {
                    labelFound = false;
                    for (int i = 0; (i < _editor.Plots.Count); i++)
                    {
                        if (((string)(_editor.Plots[i].Label)) == (label + count))
                        {
                            labelFound = true;
                            break;
                        }
                    }

                    if (labelFound)
                    {
                        count++;
                    }
                }
            }

            // Works on a copy and assigns it at the end, so the editor's Plots setter receives a
            // new collection object instead of an in-place change.
            PlotCollection newPlots = CreateCollectionForEditing();
            Plot newPlot = new Plot();
            // Every fill or line stroke taken over from the template gets this red brush; only
            // whether the template had a brush is inherited, not its color.
            Color color = Colors.Red;

            PlotRendererGroup rendererGroup = new PlotRendererGroup();
            LinePlotRenderer lineRenderer = new LinePlotRenderer();
            PointPlotRenderer pointRenderer = new PointPlotRenderer();
            AreaPlotRenderer areaRenderer = new AreaPlotRenderer();
            BarPlotRenderer barRenderer = new BarPlotRenderer();
            // The bar renderer starts with no brushes, so for the first plot, or a template bar
            // without brushes, it stays without them.
            barRenderer.Stroke = null;
            barRenderer.Fill = null;

            // 2) Create new renderer from last plot renderer if not the first plot
            if (itemCount > 0)
            {
                // The last plot serves as the template for the new plot's renderers.
                PlotRendererGroup templateRenderer = _editor.Plots[itemCount - 1].Renderer as PlotRendererGroup;
                LinePlotRenderer lpr = templateRenderer.PlotRenderers.OfType<LinePlotRenderer>().FirstOrDefault();
                PointPlotRenderer point = templateRenderer.PlotRenderers.OfType<PointPlotRenderer>().FirstOrDefault();
                AreaPlotRenderer area = templateRenderer.PlotRenderers.OfType<AreaPlotRenderer>().FirstOrDefault();
                BarPlotRenderer bar = templateRenderer.PlotRenderers.OfType<BarPlotRenderer>().FirstOrDefault();

                if (lpr != null)
                {
                    // Line dash pattern is taken from the template, while a present stroke is
                    // replaced by red.
                    if (lpr.Stroke != null)
                    {
                        lineRenderer.Stroke = new SolidColorBrush(color);
                    }

                    lineRenderer.StrokeDashArray = lpr.StrokeDashArray;
                }

                if (point != null)
                {
                    if (point.Fill != null)
                    {
                        pointRenderer.Fill = new SolidColorBrush(color);
                    }

                    // Point and bar strokes reuse the template's brush unchanged, unlike fills,
                    // which become red.
                    if (point.Stroke != null)
                    {
                        pointRenderer.Stroke = point.Stroke;
                    }

                    pointRenderer.Size = point.Size;
                    pointRenderer.Shape = point.Shape;
                }

                if (area != null)
                {
                    if (area.Fill != null)
                    {
                        areaRenderer.Fill = new SolidColorBrush(color);
                    }

                    areaRenderer.FillBaseline = area.FillBaseline;
                }

                if (bar != null)
                {
                    if (bar.Fill != null)
                    {
                        barRenderer.Fill = new SolidColorBrush(color);
                    }

                    if (bar.Stroke != null)
                    {
                        barRenderer.Stroke = bar.Stroke;
                    }

                    barRenderer.BarWidth = bar.BarWidth;
                    barRenderer.FillBaseline = bar.FillBaseline;
                }
            }

            // All four renderers are added even for the first plot, in the order area, bar, line,
            // point.
            rendererGroup.PlotRenderers.Add(areaRenderer);
            rendererGroup.PlotRenderers.Add(barRenderer);
            rendererGroup.PlotRenderers.Add(lineRenderer);
            rendererGroup.PlotRenderers.Add(pointRenderer);

            newPlot.Renderer = rendererGroup;
            newPlot.Label = label + count;
            newPlots.Add(newPlot);
            _editor.Plots = newPlots;
        }

        /// <summary>
        /// Deletes a plot from the collection
        /// </summary>
        /// <param name="plot">
        /// plot to delete
        /// </param>
        public void DeletePlot(Plot plot)
        {
            int itemCount = _editor.Plots != null ? _editor.Plots.Count : 0;
            // Deleting is refused while one or no plots exist, so at least one plot remains; a
            // plot not in the collection leaves the copy unchanged, yet Plots is still reassigned.
            if (itemCount > 1)
            {
                PlotCollection tempCollection = CreateCollectionForEditing();
                tempCollection.Remove(plot);
                _editor.Plots = tempCollection;
            }
        }

        /// <summary>
        /// Launches a dialog
        /// </summary>
        /// <param name="plot">plot</param>
        public void LaunchDialog(IPlot plot)
        {
            // Maps the plot to its model element by position in PlotsModel.
            int index = _editor.PlotsModel.IndexOfObject(plot);
            XamlElement plotElement = _editor.PlotsModel[index];
            if (plotElement != null && plotElement.TransactionManager != null)
            {
                // The transaction starts before the dialog opens and is ended in
                // PlotsDialogCloseHandler through CompleteTransaction.
                plotElement.TransactionManager.BeginAsyncTransaction("Change plot properties", this);
                _dialog = new EditPlotDialog(plotElement);
                _dialog.ShowModal(_editor, PlotsDialogCloseHandler, plot);
            }
        }

        /// <summary>
        /// Closes the dialog
        /// </summary>
        /// <param name="cancel">cancel</param>
        public void CloseDialog(bool cancel)
        {
            if (_dialog != null)
            {
                // The inverse of the cancel flag is stored as DialogOK, and the close handler cancels
                // the transaction when DialogOK is false.
                _dialog.DialogOK = !cancel;
                _dialog.Close();
            }
        }

        private void PlotsDialogCloseHandler(BaseWindow who, object userState)
        {
            // A dialog closed without confirmation cancels the transaction; a confirmed one
            // commits it.
            if (_dialog.DialogOK == false)
            {
                CompleteTransaction(true);
                return;
            }

            CompleteTransaction(false);
        }

        /// <summary>
        /// The copy holds the same Plot instances; only the collection is new. A null Plots yields
        /// an empty collection.
        /// </summary>
        private PlotCollection CreateCollectionForEditing()
        {
            PlotCollection tempCollection = new PlotCollection();
            if (_editor.Plots != null)
            {
                foreach (Plot tempPlot in _editor.Plots)
                {
                    tempCollection.Add(tempPlot);
                }
            }

            return tempCollection;
        }

        /// <summary>
        /// Completes a transaction
        /// </summary>
        /// <param name="cancel">cancel transaction</param>
        public void CompleteTransaction(bool cancel)
        {
            // Ends the transaction only while this object owns it, so a repeated call, or one made
            // after another owner took over, does nothing.
            ITransactionManager manager = this.TransactionManager;
            if ((TransactionManager.ActiveTransactionOwner == this))
            {
                manager.EndAsyncTransaction(this, cancel);
            }
        }

        /// <summary>
        /// Called after the policy is determined but before the new transaction is actually being started.
        /// </summary>
        /// <param name="newTransaction">the new transaction being started</param>
        /// <returns>Ignore</returns>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // Returns AlreadyEnded whatever the new transaction is.
            return TransactionTransferPolicy.AlreadyEnded;
        }

        /// <summary>
        /// Gets or sets the transaction manager
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get
            {
                // An explicitly set manager wins; otherwise the graph model's manager is used, and
                // null when there is no graph model.
                if (_manager != null)
                {
                    return _manager;
                }

                if (_editor.GraphModel != null)
                {
                    return _editor.GraphModel.TransactionManager;
                }

                return null;
            }

            set
            {
                _manager = value;
            }
        }
    }
}
