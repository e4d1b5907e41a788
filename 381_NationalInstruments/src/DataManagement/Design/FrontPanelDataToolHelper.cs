/*
 * Moves data between front panel visuals and data elements for a data tool that is never
 * read-only. GetModelFromVisual maps a rendered visual to its model by reading the inherited model
 * identifier and looking it up in the designer's identifier dictionary. That lookup needs Activate
 * to have stored the designer first. Elements carry data only when they are visual models with a
 * data item, and those become ControlDataElement instances. Copies go either to the graph helper
 * or into the data item, which converts the value or turns an array into a history buffer when the
 * item is buffered.
 */
using System;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.DataManagement.Design
{
    internal class FrontPanelDataToolHelper : IDataToolHelper
    {
        /// <summary>
        /// A weak reference does not keep the designer alive; once it is collected,
        /// GetModelFromVisual returns null.
        /// </summary>
        private WeakReference<DesignerEditControlViewModel> _designer;

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Activate(DesignerEditControlViewModel designer, bool isEditTool)
        {
            _designer = new WeakReference<DesignerEditControlViewModel>(designer);
        }

        public void CopyDataToElement(Element target, IDataElement dataElement)
        {
            // Supported graph controls take the helper's copy and skip the data item path.
            if (GraphControlDataEditorHelper.IsTargetSupported(target))
            {
                GraphControlDataEditorHelper.CopyData(target, dataElement);
                return;
            }

            DataItem dataItem;
            VisualModel visual = target as VisualModel;
            if (visual != null && visual.TryGetDataItem(out dataItem))
            {
                var editor = new DataItemEditor(dataItem);
                // Buffered items hold a history buffer, so the incoming array is turned into one
                // instead of being converted type to type.
                editor.CurrentValue = dataItem.IsBuffered ? DataTypes.BufferedDataHelpers.ArrayToHistoryBuffer(dataItem.DataType, dataElement.Value) : DataTypes.DataServices.ConvertData(dataElement.DataType, dataElement.Value, dataItem.DataType);
            }
        }

        public bool CanCopyDataToElement(Element target, DataTypes.ValriTor sourceDataType)
        {
            DataItem dataItem = GetDataItemFromElement(target);
            if (dataItem != null)
            {
                if (GraphControlDataEditorHelper.IsTargetSupported(target))
                {
                    return GraphControlDataEditorHelper.CanCopyData(target, sourceDataType);
                }

                return DataTypes.DataServices.CanConvertData(sourceDataType, dataItem.DataType);
            }
            return false;
        }

        public Element GetModelFromVisual(PlatformVisual visual)
        {
            string visualModelId = (string)visual.GetPseudoInheritedValue(FrontPanelViewProperties.ModelIdentifierProperty);
            // A visual with no model identifier in its tree has no model.
            if (visualModelId == null)
            {
                return null;
            }

            Content model = null;
            DesignerEditControlViewModel designer;
            if (_designer.TryGetTarget(out designer))
            {
                designer.Definition.TransactionRecruiter.IdentifierDictionary.TryGetValue(new Linking.ContentId(visualModelId), out model);
            }
            return model;
        }

        public IDataElement GetDataElementFromElement(Element model)
        {
            DataItem dataItem = GetDataItemFromElement(model);
            if (dataItem != null)
            {
                var definition = model.Definition;
                // The model is cast to UIModel, so a visual model with a data item that is not a
                // UIModel makes this throw.
                return new ControlDataElement(dataItem, (UIModel)model, definition.Name.Last, definition.ModelDefinitionType, PrecisionDateTime.UtcNow);
            }
            return null;
        }

        private DataItem GetDataItemFromElement(Element element)
        {
            DataItem dataItem = null;
            VisualModel visual = element as VisualModel;
            if (visual == null)
            {
                return null;
            }
            visual.TryGetDataItem(out dataItem);
            return dataItem;
        }
    }
}
