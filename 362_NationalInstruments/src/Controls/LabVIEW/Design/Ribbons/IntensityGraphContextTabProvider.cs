/*
 * Supplies the ribbon for intensity graph selections. IntensityGraphSelectionContext defines a
 * contextual tab group with a prefix and two tab names. IntensityGraphRibbonContent fills that
 * group when exactly one intensity graph is selected. GetEditingContexts links the provider to the
 * group by returning the same string the context is exported under. CreateRibbonContent reads the
 * graph's model, builds one axis selection object and one color scale view model, and passes them
 * to seven ribbon groups. The groups are created on first use and kept in fields, so later
 * selections rebind the same instances instead of building new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using System.Collections.ObjectModel;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Defines the editing context for selections of IntensityGraph.
    /// </summary>
    [WhenActiveContextualRibbonTabGroupAlias("AppearanceGroupAlias")]
    [ExportContextualRibbonTabGroup("IntensityGraphSelectionContext")]
    [WhenActiveContextualRibbonTabGroupAlias("FrontPanelEditingContext")]
    public class IntensityGraphSelectionContext : ControlRibbonContext
    {
        /// <summary>
        /// Prefix for the graph. Used to associate with ContextualTabGroup attributed objects.
        /// </summary>
        public const string IntensityGraphPrefix = "IntensityGraph";

        /// <summary>
        /// Gets the prefix.
        /// </summary>
        /// <returns>The prefix.</returns>
        public override string ControlPrefix
        {
            get
            {
                // The same constant is exposed publicly, so other code can match this context by
                // prefix without creating an instance.
                return IntensityGraphPrefix;
            }
        }

        /// <summary>
        /// Gets the name of the tabs.
        /// </summary>
        public override ReadOnlyCollection<string> TabNames
        {
            get { return _tabNames; }
        }

        /// <summary>
        /// A fixed, read-only pair of tab names; TabNames hands out this same wrapper on every
        /// call, so callers cannot change the list.
        /// </summary>
        private ReadOnlyCollection<string> _tabNames = new ReadOnlyCollection<string>(
            new string[] {
                    "Axes",
                    "Color Scale"
                }
            );
    }

    /// <summary>
    /// IntensityGraph Ribbon content 
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(IntensityGraph))]
public class IntensityGraphRibbonContent : IProvideRibbonContent
{
        /// <summary>
        /// Both axis groups start as null and stay null until the first single-graph selection.
        /// After that they are reused for the lifetime of this provider.
        /// </summary>
        private IntensityGraphAxesSelectionRibbonGroup _graphAxisSelectionGroup = null;
        private IntensityGraphAxisConfigureRibbonGroup _graphAxisConfigureGroup = null;

        /// <summary>
        /// The five color scale groups follow the same create-once, rebind-later pattern as the
        /// axis groups.
        /// </summary>
        private IntensityGraphColorScaleSelectionRibbonGroup _graphColorScaleSelectionGroup = null;
        private IntensityGraphColorScaleDeleteRibbonGroup _graphColorScaleDeleteGroup = null;
        private IntensityGraphColorScaleConfigureRibbonGroup _graphColorScaleConfigureGroup = null;
        private IntensityGraphColorScaleHighLowRibbonGroup _graphColorScaleHighLowGroup = null;
        private IntensityGraphColorScaleAutoScaleRibbonGroup _graphColorScaleAutoScaleGroup = null;

        /// <summary>
        /// Create the ribbons content for the selected elements Here we create axes group and the color scale group.
        /// </summary>
        /// <param name="elements"> Selected IntensityGraph element </param>
        /// <returns>Returned Control List</returns>

        public IEnumerable<System.Windows.Controls.Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            // OfType drops views that are not IntensityGraph. A selection of one graph plus other
            // items therefore still counts as one graph. The query is deferred, so Count and First
            // each enumerate the selection again.
            var intensityGraphs = elements.Select(item => item.View).OfType<IntensityGraph>();

            // Zero graphs, or two or more, fall through to return null, so no groups are offered
            // for multi-graph selections.
            if (intensityGraphs.Count() == 1)
            {
                var intensityGraphModel = intensityGraphs.First().GetModelForVisual() as XamlElement;
                {
                    // A single selection object is shared by both axis groups, so selecting an
                    // axis in one group is seen by the configure group.
                    IntensityGraphAxisSelectionObject axisSelObj = new IntensityGraphAxisSelectionObject(intensityGraphModel);
                    if (_graphAxisSelectionGroup == null)
                        _graphAxisSelectionGroup = new IntensityGraphAxesSelectionRibbonGroup(axisSelObj);
                    else
                        _graphAxisSelectionGroup.IntensityGraphAxisSelectionObject = axisSelObj;

                    if (_graphAxisConfigureGroup == null)
                        _graphAxisConfigureGroup = new IntensityGraphAxisConfigureRibbonGroup(axisSelObj);
                    else
                        _graphAxisConfigureGroup.IntensityGraphAxisSelectionObject = axisSelObj;
                }

                {
                    // The color scale is fetched through the graph's ColorDataScale reference
                    // property. The view model built from it is shared by all five color scale
                    // groups.
                    var colorScaleModel = intensityGraphModel.GetReferenceProperty(new PropertyIdentifier("ColorDataScale"), true) as NationalInstruments.Controls.LabVIEW.Design.Modeling.ColorScaleModelElement;

                    IntensityGraphColorScaleViewModel colorScaleViewModel = new IntensityGraphColorScaleViewModel(colorScaleModel);
                    if (_graphColorScaleSelectionGroup == null)
                        _graphColorScaleSelectionGroup = new IntensityGraphColorScaleSelectionRibbonGroup(intensityGraphModel, colorScaleViewModel);
                    else
                    {
                        _graphColorScaleSelectionGroup.ColorScaleModel = colorScaleViewModel;
                        _graphColorScaleSelectionGroup.IntensityGraphModel = intensityGraphModel;
                    }

                    // When a delete group is reused, only its graph model is reassigned here; its
                    // view model arrives through DataContext below.
                    if (_graphColorScaleDeleteGroup == null)
                        _graphColorScaleDeleteGroup = new IntensityGraphColorScaleDeleteRibbonGroup(intensityGraphModel, colorScaleViewModel);
                    else
                        _graphColorScaleDeleteGroup.IntensityGraphModel = intensityGraphModel;

                    // This runs after both branches, so new and reused delete groups alike point
                    // at the current view model.
                    _graphColorScaleDeleteGroup.DataContext = colorScaleViewModel;

                    if (_graphColorScaleConfigureGroup == null)
                        _graphColorScaleConfigureGroup = new IntensityGraphColorScaleConfigureRibbonGroup(intensityGraphModel, colorScaleViewModel);
                    else
                    {
                        _graphColorScaleConfigureGroup.IntensityGraphModel = intensityGraphModel;
                        _graphColorScaleConfigureGroup.ColorScaleModel = colorScaleViewModel;
                    }

                    if (_graphColorScaleHighLowGroup == null)
                        _graphColorScaleHighLowGroup = new IntensityGraphColorScaleHighLowRibbonGroup(intensityGraphModel, colorScaleViewModel);
                    else
                    {
                        _graphColorScaleHighLowGroup.IntensityGraphModel = intensityGraphModel;
                        _graphColorScaleHighLowGroup.ColorScaleModel = colorScaleViewModel;
                    }

                    if (_graphColorScaleAutoScaleGroup == null)
                        _graphColorScaleAutoScaleGroup = new IntensityGraphColorScaleAutoScaleRibbonGroup(intensityGraphModel, colorScaleViewModel);
                    else
                        _graphColorScaleAutoScaleGroup.IntensityGraphModel = intensityGraphModel;

                    // As with the delete group, DataContext is set after either branch, so a
                    // reused auto-scale group follows the new selection.
                    _graphColorScaleAutoScaleGroup.DataContext = colorScaleViewModel;

                }
                // Ribbon order comes from this array: the two axis groups first, then the five
                // color scale groups.
                return new System.Windows.Controls.Control[] { _graphAxisSelectionGroup, _graphAxisConfigureGroup, _graphColorScaleSelectionGroup, _graphColorScaleDeleteGroup, _graphColorScaleConfigureGroup, _graphColorScaleHighLowGroup, _graphColorScaleAutoScaleGroup };
            }
            
                // Null, rather than an empty sequence, signals that nothing is contributed for
                // this selection.
                return null;
        }

        /// <summary>
        /// Gets the context in which this provider participates in. This is the ContextualRibbonTabGroup that is shown or hidden.
        /// </summary>
        /// <param name="elements">The elements.</param>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // This string must equal the name IntensityGraphSelectionContext is exported under, or
            // the tab group would not be tied to this provider. It is returned whatever the
            // elements are.
            return new string[] { "IntensityGraphSelectionContext" };
        }
    }
}
