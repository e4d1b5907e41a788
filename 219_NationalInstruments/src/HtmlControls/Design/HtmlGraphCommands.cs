/*
 * Supplies the designer commands for graph axes, plots and cursors, and the handlers behind them.
 * Each public command field pairs an execute method with a can-execute method. The collection
 * editor commands also take a method that lists the graph's items as CollectionEditorChildData
 * rows, and a method that selects the clicked item on its graph. A row's ChildModel holds the
 * axis, plot or cursor model, which the add, delete, rename and show handlers cast back in order
 * to change it. Model changes run in a user transaction that is committed before any row is
 * updated, and the add handlers then append their new row to the CollectionEditor passed as the
 * parameter's Parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Image = System.Windows.Controls.Image;
using Cursor = NationalInstruments.Controls.Cursor;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Commands available for use with Graphs and Charts
    /// </summary>
    public static class HtmlGraphCommands
    {
        /// <summary>
        /// Command to take the user to the Axes Tab of the Configuration Pane
        /// </summary>
        public static readonly ICommandEx AxesPropertyGridTabCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.GraphCommands_AxesPropertyGridTabCommandName,
            UniqueId = "NI.ConfigurationPaneCommands.AxesGroupCommand",
            Weight = 0.5,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(HtmlGraphCommands), "Resources/Settings_32x32.png")
        };

        /// <summary>
        /// Command to take the user to the Plots Tab of the Configuration Pane
        /// </summary>
        public static readonly ICommandEx PlotsPropertyGridTabCommand = new ShellRelayCommand()
            {
                LabelTitle = LocalizedStrings.GraphCommands_PlotsPropertyGridTabCommandName,
                Weight = 0.5,
                UniqueId = "NI.ConfigurationPaneCommands.PlotsGroupCommand",
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(HtmlGraphCommands), "Resources/Settings_32x32.png")
            };

        /// <summary>
        /// Command to take the user to the Cursors Tab of the Configuration Pane
        /// </summary>
        public static readonly ICommandEx CursorsPropertyGridTabCommand = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.GraphCommands_CursorsPropertyGridTabCommandName,
            Weight = 0.5,
            UniqueId = "NI.ConfigurationPaneCommands.CursorsGroupCommand",
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(HtmlGraphCommands), "Resources/Settings_32x32.png")
        };

        /// <summary>
        /// Makes the axis behind a row the selected axis of its graph. The owner is tried as a
        /// cartesian graph, then a polar graph, then a digital graph. The method returns true after
        /// the first assignment that applies, and false when the owner is none of the three.
        /// </summary>
        private static bool SelectAxis(IViewModel axis)
        {
            // The cast is unchecked, so a model that is not a ScaleBaseModel throws here instead
            // of returning false.
            var scaleBase = (ScaleBaseModel)axis.Model;
            var cartesian = scaleBase.Owner as ICartesianGraphModel;
            if (cartesian != null)
            {
                // Cartesian graphs type SelectedAxis as CartesianAxisModel, which needs this
                // downcast; the polar and digital branches assign the scale base as it is.
                cartesian.SelectedAxis = (CartesianAxisModel)scaleBase;
                return true;
            }

            var polar = scaleBase.Owner as PolarGraphModel;
            if (polar != null)
            {
                polar.SelectedAxis = scaleBase;
                return true;
            }

            var digital = scaleBase.Owner as DigitalGraphModel;
            if (digital != null)
            {
                digital.SelectedAxis = scaleBase;
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Sets the row's plot as the selected plot of its owning graph. A RenderablePlotModel goes
        /// to the owner's IRenderableGraphModel.SelectedPlot. Any other model is taken to be a
        /// DigitalPlotModel, and a model of a different type fails that cast. The method returns
        /// true whenever no cast throws.
        /// </summary>
        private static bool SelectPlot(IViewModel plot)
        {
            // Unlike SelectAxis, this casts the incoming view model itself, so it must be a
            // UIComponentViewModel.
            var plotViewModel = (UIComponentViewModel)plot;
            var renderable = plotViewModel.Model as RenderablePlotModel;
            if (renderable != null)
            {
                ((IRenderableGraphModel)renderable.Owner).SelectedPlot = renderable;
            }
            else
            {
                // This is reached for every non-renderable plot; its owner must then be a
                // DigitalGraphModel for the next line's cast to succeed.
                var digital = (DigitalPlotModel)plotViewModel.Model;
                ((DigitalGraphModel)digital.Owner).SelectedPlot = digital;
            }

            return true;
        }

        private static bool SelectCursor(IViewModel cursor)
        {
            // Both the view model and its model are cast unchecked. The owning graph must
            // implement ICursorGraphModel, and the method returns true once SelectedCursor is set.
            var cursorModel = (CursorModel)((CursorViewModel)cursor).Model;
            ((ICursorGraphModel)cursorModel.Owner).SelectedCursor = cursorModel;
            return true;
        }
        
        /// <summary>
        /// Builds the editor rows for one orientation of axes. A cartesian graph supplies all of
        /// its axes. Any other model is cast to DigitalGraphModel, and only its horizontal axis is
        /// offered. For a digital graph asked for vertical axes, the filter therefore leaves
        /// nothing and the collection is empty; asked for horizontal axes, it holds one row.
        /// </summary>
        private static CollectionEditorChildCollection GetAxesCollection(IViewModel viewModel, SMOrientation orientation)
        {
            var retValue = new CollectionEditorChildCollection();
            var graph = viewModel.Model as ICartesianGraphModel;
            IList<CartesianAxisModel> axes = graph != null
                                                 ? graph.Axes
                                                 : new[]
                                                       {
                                                           ((DigitalGraphModel)viewModel.Model).HorizontalAxis
                                                       };
            // Rows keep the order of Axes. For example, a graph with X0 (horizontal) and Y0, Y1
            // (vertical) gives rows Y0, Y1 for Vertical and X0 alone for Horizontal.
            foreach (var axis in axes.Where(a => a.Orientation == orientation))
            {
                // Only SMVisibility.Visible counts as shown; Hidden and Collapsed axes both get an
                // unchecked row.
                bool visible = (axis.Visibility == SMVisibility.Visible);
                // The icon follows the requested orientation, which matches every axis that passed
                // the filter.
                string icon = (orientation == SMOrientation.Vertical) ? @"Resources/Yaxis_16x16.png" : @"Resources/Xaxis_16x16.png";
                ImageSource imageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphBaseViewModel), icon);
                // ChildModel keeps the axis itself, so the delete, rename and show handlers can
                // reach the model from the row they receive.
                retValue.Add(new CollectionEditorChildData
                {
                    Name = axis.Label,
                    ImageContent = new Image
                    {
                        Source = imageSource
                    },
                    Visible = visible,
                    ChildModel = axis
                });
            }
            return retValue;
        }

        /// <summary>
        /// Lists every plot of the graph as a row, in the graph's own order. Each row gets the same
        /// plot icon and a Visible flag that is true only for SMVisibility.Visible.
        /// </summary>
        private static CollectionEditorChildCollection GetPlotsCollection( IViewModel viewModel)
        {      
            IEnumerable<PlotBaseModel> plots;
            // Renderable graphs expose their plots through IRenderableGraphModel.
            var renderableGraph = viewModel.Model as IRenderableGraphModel;
            if (renderableGraph != null)
            {
                plots = renderableGraph.Plots;
            }
            else
            {
                // Any graph that is not renderable is taken to be digital; the extra cast to
                // GraphBaseModel reaches the Plots collection declared on that base type.
                plots = ((GraphBaseModel)((DigitalGraphModel)viewModel.Model)).Plots;
            }

            var retValue = new CollectionEditorChildCollection();
            foreach (var plot in plots)
            {
                ImageSource imageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphBaseViewModel), @"Resources/Plot_16x16.png");
                retValue.Add(new CollectionEditorChildData
                {
                    Name = plot.Label,
                    ImageContent = new Image
                    {
                        Source = imageSource
                    },
                    Visible = (plot.Visibility == SMVisibility.Visible),
                    ChildModel = plot
                });
            }
            return retValue;
        }

        /// <summary>
        /// Produces one row per cursor in the graph's Cursors order. The model must implement
        /// ICursorGraphModel, otherwise the cast throws.
        /// </summary>
        private static CollectionEditorChildCollection GetCursorsCollection(IViewModel viewModel)
        {
            var retValue = new CollectionEditorChildCollection();
            var graph = (ICursorGraphModel)viewModel.Model;
            foreach (var cursor in graph.Cursors)
            {
                // As with axes and plots, only Visible gives a checked row.
                bool visible = (cursor.Visibility == SMVisibility.Visible);
                ImageSource imageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphBaseViewModel), @"Resources/Cursor_16x16.png");
                retValue.Add(new CollectionEditorChildData
                {
                    Name = cursor.Label,
                    ImageContent = new Image
                    {
                        Source = imageSource
                    },
                    Visible = visible,
                    ChildModel = cursor
                });
            }
            return retValue;
        }

        /// <summary>
        /// Showing or hiding an axis is enabled for every row and selection.
        /// </summary>
        private static bool CanShowAxis(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        /// <summary>
        /// Toggles one axis. Visible becomes Hidden, and any other state, Collapsed included,
        /// becomes Visible.
        /// </summary>
        private static void ShowAxis(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // The command parameter is the row the user toggled, and its ChildModel is the axis to
            // change.
            var childData = (CollectionEditorChildData)parameter;
            var axisModel = (ScaleBaseModel)childData.ChildModel;
            // First throws on an empty selection, so the command needs at least one selected
            // element.
            var selectedEntry = selection.First();
            // The transaction is opened on the first selected element's transaction manager, not
            // on the axis's own.
            using (var m = ((Element)selectedEntry.Model).TransactionManager.BeginTransaction("Show/Hide axis", TransactionPurpose.User))
            {
                axisModel.Visibility = axisModel.Visibility == SMVisibility.Visible ? SMVisibility.Hidden : SMVisibility.Visible;
                m.Commit();
            }
            // The row flag is read back from the model after the commit, so the check box matches
            // the new state. For example, an axis that was Hidden becomes Visible, and the row
            // reads true.
            parameter.Visible = axisModel.Visibility == SMVisibility.Visible;
        }

        private static bool CanSetAxisLabel(ICommandParameter parameter, IEnumerable<IViewModel> selection,
           ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        /// <summary>
        /// Copies the name typed into the row onto the axis label, inside one user transaction. The
        /// ChildModel must be a CartesianAxisModel, so polar and digital scale bases fail the cast.
        /// </summary>
        private static void SetAxisLabel(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var childData = (CollectionEditorChildData)parameter;
            var axisModel = (CartesianAxisModel)childData.ChildModel;
            string label = childData.Name;
            var selectedEntry = selection.First();
            using (var m = ((Element)selectedEntry.Model).TransactionManager.BeginTransaction("Name axis", TransactionPurpose.User))
            {
                axisModel.Label = label;
                m.Commit();
            }
        }

        /// <summary>
        /// Adds a horizontal axis to each selected cartesian graph in a single transaction, then
        /// appends one editor row. dataItem is overwritten on each pass, so with several graphs
        /// selected, only the axis made for the last graph becomes a row.
        /// </summary>
        private static void AddXAxis(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // parameter.Parameter is the CollectionEditor showing the rows; it is used after the
            // commit to append the new row.
            var editor = (CollectionEditor)parameter.Parameter;
            CollectionEditorChildData dataItem = null;
            var selectedEntry = selection.First();
            using (var m = ((Element)selectedEntry.Model).TransactionManager.BeginTransaction("Add x axis", TransactionPurpose.User))
            {
                foreach (var graphNode in selection)
                {
                    // Every selected model is cast to CartesianGraphModel; CanAddCartesianAxis
                    // keeps polar, digital and intensity graphs out of the selection.
                    var ownerModel = (CartesianGraphModel)graphNode.Model;
                    // The axis is created through the graph's own factory with the composition
                    // host, then made horizontal and given the graph's font.
                    var axis = ownerModel.CreateAxis(new ElementCreateInfo(host));
                    axis.Orientation = SMOrientation.Horizontal;
                    axis.ContentFont = ownerModel.Font;
                    
                    // The unique name is assigned before the row is built, so the row's Name shows
                    // that assigned label.
                    ownerModel.AssignAxisUniqueName(axis);
                    ownerModel.Axes.Add(axis);
                    ImageSource imageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphBaseViewModel), @"Resources/Xaxis_16x16.png");
                    dataItem = new CollectionEditorChildData
                    {
                        Name = axis.Label,
                        ImageContent = new Image
                        {
                            Source = imageSource
                        },
                        Visible = (axis.Visibility == SMVisibility.Visible),
                        ChildModel = axis
                    };
                }
                m.Commit();
            }
            if (dataItem != null)
            {
                // The row is appended directly instead of rebuilding the list through
                // GetAxesCollection.
                editor.Children.Add(dataItem);
            }
        }

        /// <summary>
        /// Disables adding cartesian axes if any selected item is a polar angular or radius axis, a
        /// polar graph, a digital graph, or an HTML intensity graph. Every other item passes, and
        /// an empty selection returns true. For example, a selection of a cartesian graph and a
        /// digital graph returns false.
        /// </summary>
        private static bool CanAddCartesianAxis(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            foreach (var item in selection)
            {
                if ((item is PolarAngularAxisViewModel) || (item is PolarRadiusAxisViewModel) ||
                    ((item is PolarGraphViewModel) || (item is DigitalGraphViewModel) || (item is HtmlIntensityGraphViewModel)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Mirrors AddXAxis with vertical orientation and the Y-axis icon; with several graphs
        /// selected, only the last graph's new axis is added as a row.
        /// </summary>
        private static void AddYAxis(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // The editor row is added only after the transaction commits, as in AddXAxis.
            var editor = (CollectionEditor)parameter.Parameter;
            CollectionEditorChildData dataItem = null;
            var selectedEntry = selection.First();
            using (var m = ((Element)selectedEntry.Model).TransactionManager.BeginTransaction("Add y axis", TransactionPurpose.User))
            {
                foreach (var graphNode in selection)
                {
                    var ownerModel = (CartesianGraphModel)graphNode.Model;
                    var axis = ownerModel.CreateAxis(new ElementCreateInfo(host));
                    axis.Orientation = SMOrientation.Vertical;
                    axis.ContentFont = ownerModel.Font;
                    
                    ownerModel.AssignAxisUniqueName(axis);
                    ownerModel.Axes.Add(axis);
                    ImageSource imageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphBaseViewModel), @"Resources/Yaxis_16x16.png");
                    dataItem = new CollectionEditorChildData
                    {
                        Name = axis.Label,
                        ImageContent = new Image
                        {
                            Source = imageSource
                        },
                        Visible = (axis.Visibility == SMVisibility.Visible),
                        ChildModel = axis
                    };
                }
                m.Commit();
            }
            if (dataItem != null)
            {
                editor.Children.Add(dataItem);
            }
        }

        /// <summary>
        /// Permits deleting an axis only when its graph keeps another axis of the same orientation,
        /// so every plot using the axis has somewhere to move. For example, with X0, Y0 and Y1,
        /// deleting Y1 returns true because Y0 remains, while deleting X0 returns false.
        /// </summary>
        private static bool CanDeleteAxis(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var childData = (CollectionEditorChildData)parameter;
            var axisToRemove = (CartesianAxisModel)childData.ChildModel;
            var orientation = axisToRemove.Orientation;
            var owner = (ICartesianGraphModel)axisToRemove.Owner;
            // The reference comparison excludes the axis being removed, so a lone axis of its
            // orientation finds nothing.
            var firstAxis = owner.Axes.FirstOrDefault(axis => axis.Orientation == orientation && axis != axisToRemove);
            return firstAxis != null;
        }

        /// <summary>
        /// Removes a cartesian axis after moving plots on it to another axis of the same
        /// orientation, all in one transaction.
        /// </summary>
        private static void DeleteAxis(ICommandParameter parameter, IEnumerable<IViewModel> selection,
           ICompositionHost host, DocumentEditSite site)
        {
            var childData = (CollectionEditorChildData)parameter;
            var axisToRemove = (CartesianAxisModel)childData.ChildModel;
            var orientation = axisToRemove.Orientation;
            var owner = (ICartesianGraphModel)axisToRemove.Owner;
            // First, unlike FirstOrDefault in CanDeleteAxis, throws when no other axis of this
            // orientation exists; the can-execute check is what prevents that.
            var firstAxis = owner.Axes.First(axis => axis.Orientation == orientation && axis != axisToRemove);

            var selectedEntry = selection.First();
            using (var m = ((Element)selectedEntry.Model).TransactionManager.BeginTransaction("Remove axis", TransactionPurpose.User))
            {
                // Every plot of the owner is cast to CartesianPlotModel. A plot whose scale for
                // this orientation is the removed axis is moved to firstAxis. For example,
                // deleting Y1 with Y0 first moves P1 from Y1 to Y0 and leaves P2, already on Y0,
                // unchanged.
                foreach (CartesianPlotModel plot in owner.Plots)
                {
                    if (plot.GetScale(orientation) == axisToRemove)
                    {
                        plot.SetScale(orientation, firstAxis);
                    }
                }
                // The removal follows the rebinding inside the same transaction, so at commit no
                // plot refers to the removed axis.
                owner.Axes.Remove(axisToRemove);
                m.Commit();
            }
        }

        /// <summary>
        /// Adding a plot is enabled for any selection; AddPlot decides the plot kind itself.
        /// </summary>
        private static bool CanAddPlot(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        /// <summary>
        /// Adds one plot to the first selected graph only, choosing the plot kind by graph type:
        /// polar first, then digital, then cartesian as the fallback. Other selected graphs are
        /// left unchanged.
        /// </summary>
        private static void AddPlot(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            PlotBaseModel model = null;
            var editor = (CollectionEditor)parameter.Parameter;
            // The first selection must be a VisualViewModel; its model supplies both the
            // transaction manager and the graph to extend.
            var graphViewModel = (VisualViewModel)selection.First();
            using (var m = graphViewModel.Model.TransactionManager.BeginTransaction("Add Plot", TransactionPurpose.User))
            {
                var polarGraph = graphViewModel.Model as PolarGraphModel;
                if (polarGraph != null)
                {
                    // A polar plot needs no axis binding; it is named uniquely and then added.
                    var polarPlot = PolarPlotModel.Create(new ElementCreateInfo(host));
                    polarGraph.AssignPlotUniqueName(polarPlot);
                    polarGraph.Plots.Add(polarPlot);
                    model = polarPlot;
                }
                // model is still null when the graph was not polar, which sends control to the
                // digital check.
                if (model == null)
                {
                    var digitalGraph = graphViewModel.Model as DigitalGraphModel;
                    if (digitalGraph != null)
                    {
                        // A digital plot is created holding one new digital signal before it joins
                        // the graph.
                        var digitalSignal = DigitalSignalPlotModel.Create(new ElementCreateInfo(host));
                        var digitalPlot = DigitalPlotModel.Create(new ElementCreateInfo(host));
                        digitalPlot.Signals.Add(digitalSignal);
                        digitalGraph.AssignPlotUniqueName(digitalPlot);
                        digitalGraph.Plots.Add(digitalPlot);
                        model = digitalPlot;
                    }
                }

                // Reached only when the graph is neither polar nor digital.
                if (model == null)
                {
                    // The model is cast to CartesianGraphModel. The new plot is bound to the first
                    // horizontal axis and the first vertical axis in Axes order, and First throws
                    // if either orientation has no axis.
                    var cartesianGraph = (CartesianGraphModel)graphViewModel.Model;
                    var newPlot = (CartesianPlotModel)cartesianGraph.CreatePlot(new ElementCreateInfo(host));
                    newPlot.HorizontalScale = cartesianGraph.Axes.First(a => a.Orientation == SMOrientation.Horizontal);
                    newPlot.VerticalScale = cartesianGraph.Axes.First(a => a.Orientation == SMOrientation.Vertical);
                    // The unique name is assigned before the plot is added, so the row built below
                    // shows that name.
                    cartesianGraph.AssignPlotUniqueName(newPlot);
                    cartesianGraph.Plots.Add(newPlot);
                    model = newPlot;
                }
                m.Commit();
            }
            var treeIconView = new Image
            {
                Source = ResourceHelpers.LoadBitmapImage(typeof(GraphBaseViewModel), @"Resources/Plot_16x16.png")
            };

            // The row is marked Visible without reading the plot's Visibility. ChildModel links
            // the row to the new plot for the other plot handlers.
            var data = new CollectionEditorChildData()
            { Name = model.Label, Visible = true, ChildModel = model, ImageContent = treeIconView };
            editor.Children.Add(data);
        }

        /// <summary>
        /// Builds a legend glyph that draws the given renderer, with its Background tied one way to
        /// the graph's PlotAreaBackground. A later change to the plot area colour therefore
        /// repaints the glyph. AddCursor uses it as a cursor row's icon.
        /// </summary>
        private static LegendGlyph CreateLegendGlyph(LayeredGraph graph, IRenderable renderer)
        {
            var legendGlyph = new LegendGlyph
            {
                Renderer = renderer
            };
            // The binding path is resolved on the LayeredGraph given as Source, not on the glyph's
            // data context.
            var binding = new Binding("PlotAreaBackground")
            {
                Source = graph,
                Mode = BindingMode.OneWay
            };
            legendGlyph.SetBinding(Control.BackgroundProperty, binding);
            return legendGlyph;
        }

        /// <summary>
        /// Permits deleting a plot only while its graph has more than one, so at least one plot is
        /// always left. count comes from the polar graph, else the digital graph, else the owner
        /// cast to ICartesianGraphModel. For example, 3 plots returns true and 1 plot returns
        /// false.
        /// </summary>
        private static bool CanDeletePlot(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            int count = 0;
            var childData = (CollectionEditorChildData)parameter;
            var plotModel = (PlotBaseModel)childData.ChildModel;
            var polarGraph = plotModel.Owner as PolarGraphModel;
            if (polarGraph != null)
            {
                count = polarGraph.Plots.Count;                
            }
            // count is still zero when the owner was not a polar graph, so the digital case is
            // tried next.
            if (count == 0)
            {
                var digitalGraph = plotModel.Owner as DigitalGraphModel;
                if (digitalGraph != null)
                {
                    count = digitalGraph.Plots.Count;
                }
            }
            // Any owner that is neither polar nor digital must implement ICartesianGraphModel, or
            // this cast throws.
            if (count == 0)
            {
                count = ((ICartesianGraphModel)plotModel.Owner).Plots.Count;
            }
            return count > 1;
        }

        /// <summary>
        /// Removes the row's plot from its owner in one transaction opened on the first selected
        /// element. Removal is tried as polar, then digital, then cartesian, and success stops the
        /// chain at the first Remove that reports true.
        /// </summary>
        private static void DeletePlot(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            Boolean success= false;
            var childData = (CollectionEditorChildData)parameter;
            var plotModel = (PlotBaseModel)childData.ChildModel;
            var selectedEntry = selection.First();
            using (var m = ((Element)selectedEntry.Model).TransactionManager.BeginTransaction("Remove Plot", TransactionPurpose.User))
            {
                var polarPlot = plotModel.Owner as PolarGraphModel;
                if (polarPlot != null)
                {
                    // With a polar owner, the plot must be a PolarPlotModel for this cast to
                    // succeed.
                    success =polarPlot.Plots.Remove((PolarPlotModel)plotModel);
                }
                if (!success)
                {
                    var digitalPlot = plotModel.Owner as DigitalGraphModel;
                    if (digitalPlot != null)
                    {
                        success = digitalPlot.Plots.Remove((DigitalPlotModel)plotModel);
                    }
                }
                // Reached when neither the polar nor the digital removal reported success. The
                // owner and plot are then cast to the cartesian types, and the result of this
                // Remove is not checked.
                if (!success)
                {
                    ((CartesianGraphModel)plotModel.Owner).Plots.Remove((CartesianPlotModel)plotModel);
                }
                m.Commit();
            }
        }

        /// <summary>
        /// Showing or hiding a plot is enabled for every row.
        /// </summary>
        private static bool CanShowPlot(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        /// <summary>
        /// Toggles the plot between Visible and Hidden within a transaction on the plot's own
        /// transaction manager, then updates the row.
        /// </summary>
        private static void ShowPlot(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var childData = (CollectionEditorChildData)parameter;
            var plotModel = (PlotBaseModel)childData.ChildModel;
            // The old state is captured once and drives both the new value and the row flag.
            // Visible becomes Hidden and the row reads false; Hidden or Collapsed becomes Visible
            // and the row reads true.
            bool visible = plotModel.Visibility == SMVisibility.Visible;
            using (var m = plotModel.TransactionManager.BeginTransaction("Show/Hide Plot", TransactionPurpose.User))
            {
                plotModel.Visibility = visible ? SMVisibility.Hidden : SMVisibility.Visible;
                m.Commit();
            }
            childData.Visible = !visible;
        }

        private static bool CanSetPlotName(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        /// <summary>
        /// Copies the row's Name into the plot Label within a transaction on the plot's own
        /// transaction manager.
        /// </summary>
        private static void SetPlotName(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var childData = (CollectionEditorChildData)parameter;
            var plotModel = (PlotBaseModel)childData.ChildModel;
            using (var m = plotModel.TransactionManager.BeginTransaction("Show/Hide Plot", TransactionPurpose.User))
            {
                plotModel.Label = childData.Name;
                m.Commit();
            }
        }

        /// <summary>
        /// Opening plot properties is enabled for every selection.
        /// </summary>
        private static bool CanPlotProperties(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        /// <summary>
        /// Makes the row's plot the selected plot of the first selected graph. The graph model must
        /// implement IRenderableGraphModel, and the plot must be a RenderablePlotModel.
        /// </summary>
        private static void PlotProperties(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var graphViewModel = (ViewElementViewModel)selection.First();
            var plotModel = (RenderablePlotModel)((CollectionEditorChildData)parameter).ChildModel;
            graphViewModel.EditControl.TryGetViewModelForModel(plotModel);
            ((IRenderableGraphModel)graphViewModel.Model).SelectedPlot = plotModel;
        }

        /// <summary>
        /// Shows the first selected model's EnableHover through the value parameter. The command is
        /// enabled only when that model is an HtmlCartesianPlotModel; any other selection returns
        /// false without setting Value.
        /// </summary>
        private static bool CanEnableHover(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)  
        {
            // The parameter must implement IValueCommandParameter, or the cast throws before the
            // type test.
            var valueCommand = (IValueCommandParameter)parameter;
            var plotModel = selection.First().Model as HtmlCartesianPlotModel;
            if (plotModel != null)
            {
                valueCommand.Value = plotModel.EnableHover;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Flips EnableHover on the first selected plot in one transaction, then sets IsChecked
        /// from the value after the commit. For example, false becomes true and the check box reads
        /// checked.
        /// </summary>
        private static void EnableHover(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // This handler needs a CheckableCommandParameter, which is a narrower type than the
            // IValueCommandParameter used in CanEnableHover.
            var valueCommand = (CheckableCommandParameter)parameter;
            var plotModel = (HtmlCartesianPlotModel)selection.First().Model;
            using (var m = plotModel.TransactionManager.BeginTransaction("Enable hover", TransactionPurpose.User))
            {
                plotModel.EnableHover = !plotModel.EnableHover;
                m.Commit();
            }
            valueCommand.IsChecked = plotModel.EnableHover;
        }

        /// <summary>
        /// Fills the parameter's Value with the current HoverFormat and is enabled only for an
        /// HtmlCartesianPlotModel selection, in the same way as CanEnableHover.
        /// </summary>
        private static bool CanHoverFormat(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var valueCommand = (IValueCommandParameter)parameter;
            var plotModel = selection.First().Model as HtmlCartesianPlotModel;
            if (plotModel != null)
            {
                valueCommand.Value = plotModel.HoverFormat;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the text from the parameter into HoverFormat on the first selected plot; the
        /// parameter must be a TextCommandParameter.
        /// </summary>
        private static void HoverFormat(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var valueCommand = (TextCommandParameter)parameter;
            var plotModel = (HtmlCartesianPlotModel)selection.First().Model;
            using (var m = plotModel.TransactionManager.BeginTransaction("Enable hover", TransactionPurpose.User))
            {
                plotModel.HoverFormat = valueCommand.Text;
                m.Commit();
            }
        }

        /// <summary>
        /// Adding a cursor is enabled for every selection.
        /// </summary>
        private static bool CanAddCursor(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        /// <summary>
        /// Adds a cursor to the first selected graph and appends a row for it. When the graph's
        /// view is a LayeredGraph, the row icon is a legend glyph that renders the new cursor;
        /// otherwise it is a static cursor image.
        /// </summary>
        private static void AddCursor(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var editor = (CollectionEditor)parameter.Parameter;
            var graphViewModel = (ViewElementViewModel)selection.First();
            // The graph model must implement ICursorGraphModel; it is also cast to VisualModel
            // below to read the font.
            var model = (ICursorGraphModel)graphViewModel.Model;
            using (var m = model.TransactionManager.BeginTransaction("Add Cursor", TransactionPurpose.User))
            {
                // The cursor is created through the graph's factory, named uniquely, and given the
                // graph's font before it joins Cursors.
                var newCursor = model.CreateCursor(new ElementCreateInfo(host));
                model.AssignCursorUniqueName(newCursor);
                newCursor.ContentFont = ((VisualModel)model).Font;
                model.Cursors.Add(newCursor);
                m.Commit();
            }
            // The new cursor is taken to be the last item in Cursors, so index is Count - 1. For
            // example, a graph with 2 cursors before the add gives index 2.
            int index = model.Cursors.Count - 1;
            object treeIconView;
            // The platform view is only a LayeredGraph in some cases; the null test picks between
            // the live glyph and the plain image.
            var layeredGraph = graphViewModel.View.AsPlatformSpecificView as LayeredGraph;
            if (layeredGraph != null)
            {
                // The view's Cursor children are matched to model cursors by position, and
                // ElementAt throws if the view holds fewer than index + 1 of them.
                var cursor = layeredGraph.Children.OfType<Cursor>().ElementAt(index);
                treeIconView = CreateLegendGlyph(layeredGraph, cursor);
            }
            else
            {
                treeIconView = new Image
                {
                    Source = ResourceHelpers.LoadBitmapImage(typeof(GraphBaseViewModel), @"Resources/Cursor_16x16.png")
                };
            }
            // Label and model are read from Cursors[index] after the commit, so the row shows the
            // unique name assigned above.
            var data = new CollectionEditorChildData()
            {
                Name = model.Cursors[index].Label,
                Visible = true,
                ChildModel = model.Cursors[index],
                ImageContent = treeIconView
            };
            editor.Children.Add(data);
        }

        private static bool CanDeleteCursor(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        /// <summary>
        /// Removes the row's cursor from its owner in one transaction opened on the first selected
        /// element. The owner is cast to CartesianGraphModel.
        /// </summary>
        private static void DeleteCursor(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var childData = (CollectionEditorChildData)parameter;
            var cursorModel = (CursorModel)childData.ChildModel;
            var owner = (CartesianGraphModel)cursorModel.Owner;
            var selectedEntry = selection.First();
            using (var m = ((Element)selectedEntry.Model).TransactionManager.BeginTransaction("Remove Cursor", TransactionPurpose.User))
            {
                owner.Cursors.Remove(cursorModel);
                m.Commit();
            }
        }

        /// <summary>
        /// Showing or hiding a cursor is enabled for every row.
        /// </summary>
        private static bool CanShowCursor(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        /// <summary>
        /// Toggles the row's cursor visibility within a transaction on the first selected element.
        /// </summary>
        private static void ShowCursor(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var childData = (CollectionEditorChildData)parameter;
            var cursorModel = (CursorModel)childData.ChildModel;
            var selectedEntry = selection.First();
            using (var m = ((Element)selectedEntry.Model).TransactionManager.BeginTransaction("Show/Hide Cursor", TransactionPurpose.User))
            {
                
                // Cursors toggle between Visible and Collapsed, whereas axes and plots use Hidden.
                // Visible becomes Collapsed, and Hidden or Collapsed becomes Visible.
                cursorModel.Visibility = cursorModel.Visibility == SMVisibility.Visible ? SMVisibility.Collapsed : SMVisibility.Visible;
                m.Commit();
            }
        }

        /// <summary>
        /// Renaming a cursor is enabled for every row.
        /// </summary>
        private static bool CanSetCursorName(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        /// <summary>
        /// Renames the cursor only when the row's name differs from the current label under an
        /// ordinal comparison. For example, "Cursor 0" against "cursor 0" counts as different,
        /// while identical text opens no transaction at all.
        /// </summary>
        private static void SetCursorName(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var childData = (CollectionEditorChildData)parameter;
            var cursorModel = (CursorModel)childData.ChildModel;
            var selectedEntry = (Element)selection.First().Model;
            // The if has no braces, so it governs the whole using statement, including beginning
            // the transaction.
            if(string.CompareOrdinal(cursorModel.Label, childData.Name)!=0)
            using (var m = selectedEntry.TransactionManager.BeginTransaction("Show/Hide Cursor", TransactionPurpose.User))
            {
                cursorModel.Label = childData.Name;
                m.Commit();
            }
        }

        /// <summary>
        /// Commands not available for use with Graphs and Charts
        /// </summary>
        public static void RemoveUnsupportedCommands(ICommandPresentationContext context)
        {
            // The three removals run inside the scope returned by AddConfigurationPaneContent,
            // which is disposed when the using block ends.
            using (ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
            {
                context.Remove(ConfigurationPaneCommands.PlotsGroupCommand);
                context.Remove(GraphCommands.IsAntiAliasedCommand);
                context.Remove(GraphCommands.UseTimeStampCommand);
            }
        }

        /// <summary>
        /// Command to add/remove vertical axes.
        /// </summary>
        public static readonly ICommandEx VerticalAxesCollectionCommand = new CollectionEditorCommand(
            new ShellSelectionRelayCommand(AddYAxis, CanAddCartesianAxis) { UniqueId = "NI.GraphCommands:AddYAxisCommand" },
            new ShellSelectionRelayCommand(DeleteAxis, CanDeleteAxis) { UniqueId = "NI.GraphCommands:DeleteAxisCommand" },
            new ShellSelectionRelayCommand(SetAxisLabel, CanSetAxisLabel) { UniqueId = "NI.GraphCommands:AxisNameCommand" },
            new ShellSelectionRelayCommand(ShowAxis, CanShowAxis) { UniqueId = "NI.GraphCommands:ShowAxisCommand" },
            viewModel => GetAxesCollection(viewModel, SMOrientation.Vertical), SelectAxis);

        /// <summary>
        /// Command to add/remove horizontal axes.
        /// </summary>
        public static readonly ICommandEx HorizontalAxesCollectionCommand = new CollectionEditorCommand(
            new ShellSelectionRelayCommand(AddXAxis, CanAddCartesianAxis) { UniqueId = "NI.GraphCommands:AddXAxisCommand" },
            new ShellSelectionRelayCommand(DeleteAxis, CanDeleteAxis) { UniqueId = "NI.GraphCommands:DeleteAxisCommand" },
            new ShellSelectionRelayCommand(SetAxisLabel, CanSetAxisLabel) { UniqueId = "NI.GraphCommands:AxisNameCommand" },
            new ShellSelectionRelayCommand(ShowAxis, CanShowAxis) { UniqueId = "NI.GraphCommands:ShowAxisCommand" },
            viewModel => GetAxesCollection(viewModel, SMOrientation.Horizontal), SelectAxis);

        /// <summary>
        /// Command to add/remove plots.
        /// </summary>
        public static readonly ICommandEx PlotsCollectionCommand = new CollectionEditorCommand(
            new ShellSelectionRelayCommand(AddPlot, CanAddPlot) { UniqueId = "NI.GraphCommands:AddPlotCommand" },
            new ShellSelectionRelayCommand(DeletePlot, CanDeletePlot) { UniqueId = "NI.GraphCommands:DeletePlotCommand" },
            new ShellSelectionRelayCommand(SetPlotName, CanSetPlotName) { UniqueId = "NI.GraphCommands:PlotNameCommand" },
            new ShellSelectionRelayCommand(ShowPlot, CanShowPlot) { UniqueId = "NI.GraphCommands:ShowPlotCommand" },
            GetPlotsCollection, SelectPlot);

        /// <summary>
        /// Command to add/remove cursors.
        /// </summary>
        public static readonly ICommandEx CursorsCollectionCommand = new CollectionEditorCommand(
            new ShellSelectionRelayCommand(AddCursor, CanAddCursor) { UniqueId = "NI.GraphCommands:AddCursorCommand" },
            new ShellSelectionRelayCommand(DeleteCursor, CanDeleteCursor) { UniqueId = "NI.GraphCommands:DeleteCursorCommand" },
            new ShellSelectionRelayCommand(SetCursorName, CanSetCursorName) { UniqueId = "NI.GraphCommands:CursorNameCommand" },
            new ShellSelectionRelayCommand(ShowCursor, CanShowCursor) { UniqueId = "NI.GraphCommands:ShowCursorCommand" },
            GetCursorsCollection, SelectCursor);

        /// <summary>
        /// Command that is an accordion inside a plot axes ribbon group.
        /// <remarks>Layout is dependent on Accordion nodes and accordion group nodes.</remarks>
        /// </summary>
        public static readonly ICommandEx PlotAxesGroupCommand= new ShellSelectionRelayCommand()
        {
            LabelTitle = LocalizedStrings.GraphCommands_PlotAxesRibbonGroupCommandName,
        };

        /// <summary>
        /// Command that is an accordion inside a cursor axes ribbon group.
        /// <remarks>Layout is dependent on Accordion nodes and accordion group nodes.</remarks>
        /// </summary>
        public static readonly ICommandEx CursorAxesGroupCommand = new ShellSelectionRelayCommand()
        {
            LabelTitle = LocalizedStrings.GraphCommands_CursorAxesRibbonGroupCommandName,
        };

        /// <summary>
        /// Command to show an axis
        /// </summary>
        public static readonly ICommandEx ShowAxisCommand = new ShellSelectionRelayCommand(ShowAxis, CanShowAxis)
        {
            LabelTitle = LocalizedStrings.GraphCommands_ShowAxisCommandName,                
            UniqueId = "NI.GraphCommands:ShowAxisCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };

        /// <summary>
        /// Command to set axis label name
        /// </summary>
        public static readonly ICommandEx SetAxisLabelCommand = new ShellSelectionRelayCommand(SetAxisLabel, CanSetAxisLabel)
        {
            LabelTitle = LocalizedStrings.GraphCommands_SetAxisLabelCommandName,                
            UniqueId = "NI.GraphCommands:AxisNameCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),             
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };

        /// <summary>
        /// Command to add an X axis
        /// </summary>
        public static readonly ICommandEx AddXAxisCommand =  new ShellSelectionRelayCommand(AddXAxis, CanAddCartesianAxis)
        {
            LabelTitle = LocalizedStrings.GraphCommands_AddXAxisCommandName,
            UniqueId = "NI.GraphCommands:AddXAxisCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),   
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };

        /// <summary>
        /// Command to add a Y axis
        /// </summary>
        public static readonly ICommandEx AddYAxisCommand = new ShellSelectionRelayCommand(AddYAxis, CanAddCartesianAxis)
        {
            LabelTitle = LocalizedStrings.GraphCommands_AddYAxisCommandName,
            UniqueId = "NI.GraphCommands:AddYAxisCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),   
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };

        /// <summary>
        /// Command to delete an Axis
        /// </summary>
        public static readonly ICommandEx DeleteAxisCommand = new ShellSelectionRelayCommand(DeleteAxis, CanDeleteAxis)
        {
            LabelTitle = LocalizedStrings.GraphCommands_DeleteAxisCommandName,
            UniqueId = "NI.GraphCommands:DeleteAxisCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),   
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };

        /// <summary>
        /// Command to add a plot
        /// </summary>
        public static readonly ICommandEx AddPlotCommand = new ShellSelectionRelayCommand(AddPlot, CanAddPlot)
            {
                LabelTitle = LocalizedStrings.GraphCommands_AddPlotCommandName,
                UniqueId = "NI.GraphCommands:AddPlotCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),   
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
            };

        /// <summary>
        /// Command to delete an plot
        /// </summary>
        public static readonly ICommandEx DeletePlotCommand = new ShellSelectionRelayCommand(DeletePlot, CanDeletePlot)
            {
                LabelTitle = LocalizedStrings.GraphCommands_DeletePlotCommandName,
                UniqueId = "NI.GraphCommands:DeletePlotCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),   
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
            };

        /// <summary>
        /// Command to show a plot
        /// </summary>
        public static readonly ICommandEx ShowPlotCommand = new ShellSelectionRelayCommand(ShowPlot, CanShowPlot)
            {
                LabelTitle = LocalizedStrings.GraphCommands_ShowPlotCommandName,
                UniqueId = "NI.GraphCommands:ShowPlotCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
            };

        /// <summary>
        /// Command to set the plot name
        /// </summary>
        public static readonly ICommandEx SetPlotNameCommand = new ShellSelectionRelayCommand(SetPlotName, CanSetPlotName)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetPlotNameCommandName,
                UniqueId = "NI.GraphCommands:SetPlotNameCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
            };

        /// <summary>
        /// Command to select a plot of the graph
        /// </summary>
        public static readonly ICommandEx PlotPropertiesCommand = new ShellSelectionRelayCommand(PlotProperties, CanPlotProperties)
        {
            LabelTitle = LocalizedStrings.GraphCommands_PlotPropertiesCommandName,
            UniqueId = "NI.GraphCommands:PlotPropertiesCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };

        /// <summary>
        /// Command to enable hovering on the plots
        /// </summary>
        public static readonly ICommandEx EnableHoverCommand = new ShellSelectionRelayCommand(EnableHover, CanEnableHover)
        {
            LabelTitle = LocalizedStrings.HtmlGraphCommands_EnableHoverCommandName,
            UniqueId = "NI.HtmlGraphCommands:EnableHoverCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };

        /// <summary>
        /// Command to set the hover format of the plots
        /// </summary>
        public static readonly ICommandEx HoverFormatCommand = new ShellSelectionRelayCommand(HoverFormat, CanHoverFormat)
        {
            LabelTitle = LocalizedStrings.HtmlGraphCommands_HoverFormatCommandName,
            UniqueId = "NI.HtmlGraphCommands:HoverFormatCommand",
            Weight = 0.5,
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
        };

        /// <summary>
        /// Command to add a cursor
        /// </summary>
        public static readonly ICommandEx AddCursorCommand = new ShellSelectionRelayCommand(AddCursor, CanAddCursor)
            {
                LabelTitle = LocalizedStrings.GraphCommands_AddCursorCommandName,
                UniqueId = "NI.GraphCommands:AddCursorCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
            };

        /// <summary>
        /// Command to delete a cursor
        /// </summary>
        public static readonly ICommandEx DeleteCursorCommand = new ShellSelectionRelayCommand(DeleteCursor, CanDeleteCursor)
            {
                LabelTitle = LocalizedStrings.GraphCommands_DeleteCursorCommandName,
                UniqueId = "NI.GraphCommands:DeleteCursorCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
            };


        /// <summary>
        /// Command to show a cursor
        /// </summary>
        public static readonly ICommandEx ShowCursorCommand = new ShellSelectionRelayCommand(ShowCursor, CanShowCursor)
            {
                LabelTitle = LocalizedStrings.GraphCommands_ShowCursorCommandName,
                UniqueId = "NI.GraphCommands:ShowCursorCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
            };

        /// <summary>
        /// Command to set the cursor name
        /// </summary>
        public static readonly ICommandEx SetCursorNameCommand = new ShellSelectionRelayCommand(SetCursorName, CanSetCursorName)
            {
                LabelTitle = LocalizedStrings.GraphCommands_SetCursorNameCommandName,
                UniqueId = "NI.GraphCommands:SetCursorNameCommand",
                Weight = 0.5,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(GraphCommands), "Resources/placeholder_32x32.png")
            };
    }
}
