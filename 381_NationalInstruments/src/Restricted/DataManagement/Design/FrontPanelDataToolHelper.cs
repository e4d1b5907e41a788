using System;
using System.Linq;
using JetBrains.Annotations;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Implements IDataToolHelper for LabVIEW front panel
    /// </summary>
    internal class FrontPanelDataToolHelper : IDataToolHelper
    {
        /// <summary>
        /// The designer is held weakly, so this helper does not keep a closed designer alive.
        /// Lookups give nothing once the designer is collected.
        /// </summary>
        private WeakReference<DesignerEditControlViewModel> _designer;

        #region IDataToolHelper Members

        /// <summary>
        /// Front panel data is always editable, regardless of the edit-tool flag passed to
        /// Activate.
        /// </summary>
        public bool IsReadOnly => false;

        public void Activate(DesignerEditControlViewModel designer, bool isEditTool)
        {
            _designer = new WeakReference<DesignerEditControlViewModel>(designer);
        }

        /// <summary>
        /// Replaces existing data for the control.
        /// </summary>
        /// <param name="target">Element to update</param>
        /// <param name="dataElement">Data element who's data should be transferred to the target</param>
        public void CopyDataToElement([NotNull]Element target, [NotNull]IDataElement dataElement)
        {
            if (GraphControlDataEditorHelper.IsTargetSupported(target))
                GraphControlDataEditorHelper.CopyData(target, dataElement);
            else
            {
                DataItem dataItem;
                VisualModel targetControl = target as VisualModel;
                if (targetControl != null && DataDepotVIHelpers.TryGetDataItem(targetControl, out dataItem))
                {
                    var dataItemEditor = new DataItemEditor(dataItem);
                    try
                    {
                        // Buffered items take a history buffer built from the incoming array.
                        // Other items take the value converted to the item's type.
                        dataItemEditor.CurrentValue = dataItem.IsBuffered
                            ? (object)BufferedDataHelpers.ArrayToHistoryBuffer(dataItem.DataType, dataElement.Value)
                            : DataServices.ConvertData(dataElement.DataType, dataElement.Value, dataItem.DataType);
                    }
                    catch (ConvertDataException)
                    {
                        // ConvertDataException wraps other exceptions, so just use null if
                        // we can't convert it for some reason... wires shouldn't allow this,
                        // but this is just a precaution
                        dataItemEditor.CurrentValue = null;
                    }
                }
            }
        }

        /// <summary>
        /// Indicates if the source element can have its data replaced by the target element.
        /// </summary>
        /// <param name="target">Element whose data should be updated</param>
        /// <param name="sourceDataType">Data type of the data used to replace the target's data</param>
        /// <returns>Indication if the data can be copied</returns>
        public bool CanCopyDataToElement(Element target, ValriTor sourceDataType)
        {
            // A graph control is only considered when the target has a data item. Elements without
            // one never accept data, even if the graph helper supports them.
            DataItem dataItem = GetDataItemFromElement(target);
            if (dataItem != null)
            {
                if (GraphControlDataEditorHelper.IsTargetSupported(target))
                    return GraphControlDataEditorHelper.CanCopyData(target, sourceDataType);

                return DataServices.CanConvertData(sourceDataType, dataItem.DataType);
            }

            return false;
        }

        public Element GetModelFromVisual(PlatformVisual visual)
        {
            Element model = null;
            // The identifier is read as inherited from the visual's ancestors, so a visual inside
            // a control resolves to that control.
            var controlIdentifier = (string)visual.GetPseudoInheritedValue(FrontPanelViewProperties.ModelIdentifierProperty);

            if (controlIdentifier != null)
            {
                Content content;
                if (_designer.TryGetTarget(out DesignerEditControlViewModel designer))
                {
                    // If the identifier is not found, content stays null and so does the returned
                    // model.
                    designer.Definition.TransactionRecruiter.IdentifierDictionary.TryGetValue(new ContentId(controlIdentifier), out content);
                    model = content;
                }
            }
            return model;
        }

        [CanBeNull]
        public IDataElement GetDataElementFromElement(Element model)
        {
            DataItem dataItem = GetDataItemFromElement(model);
            if (dataItem != null)
            {
                var definition = model.Definition;
                // The cast assumes every visual model with a data item is a UIModel; any other
                // model type would throw here.
                return new ControlDataElement(dataItem, (UIModel)model, definition.Name.Last, definition.ModelDefinitionType, PrecisionDateTime.UtcNow);
            }

            return null;
        }

        private DataItem GetDataItemFromElement(Element element)
        {
            DataItem dataItem = null;
            var visualModel = element as VisualModel;
            if (visualModel != null)
            {
                DataDepotVIHelpers.TryGetDataItem(visualModel, out dataItem);
            }
            return dataItem;
        }
        #endregion
    }
}
