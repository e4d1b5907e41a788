using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Dfir;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Panel data item with its control.
    /// </summary>
    internal class ControlWithData
    {
        /// <summary>
        /// Gets or sets the control.
        /// </summary>
        /// <value>
        /// <see cref="VisualModel"/>.
        /// </value>
        public VisualModel Control { get; set; }

        /// <summary>
        /// Gets or sets the data item.
        /// </summary>
        /// <value>
        /// <see cref="DataItem"/>.
        /// </value>
        public DataItem DataItem { get; set; }
    }

    /// <summary>
    /// Extensions related to creating data from a virtual instrument
    /// </summary>
    public static class ControlWithDataVirtualInstrumentExtensions
    {
        #region Internal

        /// <summary>
        /// Creates a constant.
        /// </summary>
        /// <param name="vi">Virtual instrument.</param>
        /// <param name="dataElement">Data element.</param>
        /// <returns>Constant.</returns>
        internal static Element CreateConstant(this VirtualInstrument vi, IDataElement dataElement)
        {
            Element element;
            // The constant is added inside a committed transaction so the diagram change is
            // recorded as a single undoable creation step.
            using (var transaction = vi.TransactionManager.BeginTransaction("Add constant", TransactionPurpose.Create))
            {
                element = LiteralHelpers.CreateConstant(vi.BlockDiagram, dataElement.DataType, dataElement.Value);
                transaction.Commit();
            }

            return element;
        }

        /// <summary>
        /// Creates a control.
        /// </summary>
        /// <param name="vi">Virtual instrument.</param>
        /// <param name="dataElement">Data element.</param>
        /// <param name="controlName">Control name.</param>
        /// <returns>Control.</returns>
        internal static VisualModel CreateControl(this VirtualInstrument vi, IDataElement dataElement, string controlName)
        {
            ControlWithData controlWithData = null;

            // Only the first control metadata service is used; any further entries are ignored.
            var controlMetadata = dataElement.QueryService<IControlMetadata>().FirstOrDefault();

            // first try to re-create the control from stored settings
            if (!string.IsNullOrEmpty(controlMetadata?.ControlSettings))
            {
                // A paste that fails to parse, or that yields no control with a data item, returns
                // null, and the code falls through to building a default control.
                controlWithData = vi.PasteControl(controlMetadata.ControlSettings);
            }

            if (controlWithData == null)
            {
                //if no control metadata exists, try to create a default control for the data type to get the units
                AsyncHelpers.SynchronouslyWait(vi.AddDefaultControlAsync(dataElement.DataType, false, dataElement));
                // This takes the first control with a data item anywhere on the panel, not
                // necessarily the one just added, so it relies on the panel holding no other such
                // control.
                controlWithData = vi.GetControlsWithDataItems().FirstOrDefault();
            }

            // Null here means neither the stored settings nor the default builder produced a
            // control for this data type; callers get null and must handle it.
            if (controlWithData == null)
            {
                // type not supported on panel or other failure
                return null;
            }

            using (var transaction = vi.TransactionManager.BeginTransaction("Add control", TransactionPurpose.Create))
            {
                // Whatever direction the pasted or default control had, it is forced to output
                // only.
                controlWithData.Control.SetDirectionality(Directionality.Output);

                // A null or empty name keeps the names the control and data item already had;
                // otherwise both get the same name.
                if (!string.IsNullOrEmpty(controlName))
                {
                    controlWithData.Control.ToPanelControl().Name = controlName;
                    controlWithData.DataItem.Name = controlName;
                }

                // A buffered item keeps its own type and buffer size, and the element is converted
                // into a history buffer of that shape. Assigning the raw value would not match the
                // buffer.
                if (controlWithData.DataItem.IsBuffered)
                {
                    controlWithData.DataItem.CurrentValue = dataElement.DataElementToHistoryBuffer(controlWithData.DataItem.DataType, controlWithData.DataItem.BufferSize);
                }
                else
                {
                    // The type is set before the default value so that the value is stored against
                    // the matching type, and the reset then makes it the current value.
                    controlWithData.DataItem.DataType = dataElement.DataType;
                    controlWithData.DataItem.DefaultValue = dataElement.Value;
                    controlWithData.DataItem.ResetToDefault();
                }

                transaction.Commit();
            }

            return controlWithData.Control;
        }

        /// <summary>
        /// Add a default control to <see cref="VirtualInstrument.FrontPanel"/>.
        /// IE: add a bare minimum numeric or waveform graph given a type
        /// </summary>
        /// <param name="vi">Vi.</param>
        /// <param name="type">Type.</param>
        /// <param name="indicator">If true, create indicator, otherwise create control.</param>
        /// <param name="info">Info.</param>
        /// <returns>Model.</returns>
        internal static async Task<VisualModel> AddDefaultControlAsync(this VirtualInstrument vi, ValriTor type, bool indicator, IDataElementInfo info)
        {
            var controlBuilder = ControlBuilder.GetControlBuilder(vi.Host);

            var qualifiedName = type.GetTypeDefinitionQualifiedName();
            // Info may be null, as it is for a probe without a data element; the null-conditional
            // operators then leave the scope null and skip resolving.
            IQualifiedScope scope = ((IQueryService)info)?.QueryService<IDataElementTypeScope>().FirstOrDefault()?.Scope;
            if (!qualifiedName.IsEmpty && scope != null)
            {
                //since we did not inline this dependency in the ScratchVI, the default control creation may fail because
                //the data type may not be resolved in the destination VI
                //force the dependency to load
                await scope.ResolveAsync(qualifiedName);
            }

            // The flag is mapped the opposite way to what its name suggests: true gives input only
            // and false gives output only.
            var createControlContext = new CreateControlContext(vi.Host, vi.PanelPaletteIdentifier, scope, type, indicator ? Directionality.Input : Directionality.Output);

            var buildResults = await controlBuilder.CreateControlAsync(createControlContext);
            var buildResult = buildResults.FirstOrDefault();
            if (buildResult != null)
            {
                IEnumerable<Element> elementsAdded;
                using (var transaction = vi.FrontPanel.TransactionManager.BeginTransaction("Create default control", TransactionPurpose.Create))
                {
                    var mergeScript = MergeScript.FromResult(buildResult, vi.Host);
                    // The merge is done in a front panel transaction so that all built elements
                    // are added as one step.
                    elementsAdded = new MergeScriptResolver(mergeScript, vi.Host).Merge(vi.FrontPanel).ElementsAdded;
                    transaction.Commit();
                }

                // Only a visual model that has a data item is returned; other added elements are
                // skipped, and null is returned if none qualifies.
                return elementsAdded.OfType<VisualModel>().FirstOrDefault(m => m.TryGetDataItem(out var dataItem));
            }

            return null;
        }

        /// <summary>
        /// Paste control to vi.
        /// </summary>
        /// <param name="vi"><see cref="VirtualInstrument"/>.</param>
        /// <param name="controlSettings">Control settings.</param>
        /// <returns><see cref="ControlWithData"/>.</returns>
        internal static ControlWithData PasteControl(this VirtualInstrument vi, string controlSettings)
        {
            IList<Element> merged;
            try
            {
                using (var transaction = vi.TransactionManager.BeginTransaction("Add control", TransactionPurpose.Create))
                {
                    merged = vi.FrontPanel.Paste(controlSettings, vi.Host);
                    transaction.Commit();
                }
            }
            catch (InvalidParseException)
            {
                return null;
            }

            // Only the first pasted visual model with a data item is returned, even if the
            // settings held several.
            foreach (var control in merged.OfType<VisualModel>())
            {
                DataItem dataItem;
                if (control.TryGetDataItem(out dataItem))
                {
                    return new ControlWithData()
                    {
                        Control = control,
                        DataItem = dataItem
                    };
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the controls with data items in a <see cref="VirtualInstrument"/>.
        /// </summary>
        /// <param name="vi"><see cref="VirtualInstrument"/>.</param>
        /// <returns>Enumerable of <see cref="ControlWithData"/>.</returns>
        internal static IEnumerable<ControlWithData> GetControlsWithDataItems(this VirtualInstrument vi)
        {
            // The filter stops the walk from going below capture sources, since their data items
            // are reached through ControlsForCapture instead.
            var descendants = vi.FrontPanel.GetDescendantsBreadthFirst(element => !(element is IControlDataCaptureSource));
            foreach (var child in descendants.OfType<VisualModel>())
            {
                DataItem dataItem;

                var dataCaptureSource = child as IControlDataCaptureSource;
                    
                // check if the child is a data capture source. these models may contain many child or grandchild visuals
                // with data items - IE. chart (chart->plot->chartdata * n)
                if (dataCaptureSource != null)
                {
                    // add all of the data captures sources contained data items 
                    foreach (var visualModel in dataCaptureSource.ControlsForCapture)
                    {
                        if (visualModel.TryGetDataItem(out dataItem))
                        {
                            yield return new ControlWithData()
                            {
                                Control = visualModel,
                                DataItem = dataItem
                            };
                        }
                    }
                }
                else if (child.TryGetDataItem(out dataItem))
                {
                    yield return new ControlWithData()
                    {
                        Control = child,
                        DataItem = dataItem
                    };
                }
            }
        }

        #endregion
    }
}
