/*
 * Lets data tools read and write the values held by block-diagram literals and data accessors.
 * Activate records whether the tool may edit, and that flag drives IsReadOnly. CopyDataToElement
 * and CanCopyDataToElement branch the same way. A literal converts data to its own type. A data
 * accessor hands data to its first bound element when the graph helper supports that element;
 * otherwise it converts the data to its terminal's type. GetDataElementFromElement goes the other
 * way, wrapping the current value and metadata in a data element.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    internal class BlockDiagramDataToolHelper : IDataToolHelper
    {
        /// <summary>
        /// Set only by Activate; it starts false, so the helper reports read-only until Activate
        /// passes true.
        /// </summary>
        private bool _isEditTool;

        /// <inheritdoc />
        public bool IsReadOnly
        {
            get { return !_isEditTool; }
        }
        
        /// <inheritdoc />
        public void Activate(DesignerEditControlViewModel designer, bool isEditTool)
        {
            _isEditTool = isEditTool;
        }
        
        /// <inheritdoc />
        public void CopyDataToElement(Element target, DataManagement.SourceModel.IDataElement dataElement)
        {
            var literal = target as Literal;
            // The assert runs before the target type is checked, so any copy attempted while
            // read-only is logged, whatever the target.
            Log.Assert(2691793375, !IsReadOnly, "Copy should not have been attempted on a literal.");
            if (literal != null)
            {
                // Converts from the source element's type to the literal's own type, so the stored
                // data matches the literal.
                literal.Data = DataServices.ConvertData(dataElement.DataType, dataElement.Value, literal.DataType);
            }

            var dataAccessor = target as DataAccessor;
            if (dataAccessor != null)
            {
                // Collects the distinct elements bound to the accessor's data item; only the first
                // is used, and it is null when there are no bindings.
                var bindable = DataItemHelpers.GetBindings(dataAccessor.DataItem)
                    .Select(binding => binding.Bindable.Element).Distinct();
                Element bindable1 = bindable.FirstOrDefault();
                if (GraphControlDataEditorHelper.IsTargetSupported(bindable1))
                {
                    GraphControlDataEditorHelper.CopyData(bindable1, dataElement);
                }
                else
                {
                    dataAccessor.DataItem.CurrentValue = DataServices.ConvertData(dataElement.DataType, dataElement.Value,
                        dataAccessor.Terminal.DataType);
                }
            }
        }

        /// <inheritdoc />
        public bool CanCopyDataToElement(Element target, ValriTor sourceDataType)
        {
            // Follows the same branches as CopyDataToElement, so the check agrees with what a copy
            // would do.
            var literal = target as Literal;
            if (literal != null)
            {
                return DataServices.CanConvertData(sourceDataType, literal.DataType);
            }

            var dataAccessor = target as DataAccessor;
            if (dataAccessor != null)
            {
                var bindable = DataItemHelpers.GetBindings(dataAccessor.DataItem)
                    .Select(binding => binding.Bindable.Element).Distinct();
                Element bindable1 = bindable.FirstOrDefault();
                if (GraphControlDataEditorHelper.IsTargetSupported(bindable1))
                {
                    return GraphControlDataEditorHelper.CanCopyData(bindable1, sourceDataType);
                }
                else
                {
                    return DataServices.CanConvertData(sourceDataType, dataAccessor.Terminal.DataType);
                }
            }

            // Targets other than a literal or a data accessor never accept data.
            return false;
        }

        /// <inheritdoc />
        public Element GetModelFromVisual(PlatformVisual visual)
        {
            return DesignerNodeHelpers.GetModelForVisual(visual);
        }

        /// <inheritdoc />
        public DataManagement.SourceModel.IDataElement GetDataElementFromElement(Element model)
        {
            DataManagement.SourceModel.IDataElement dataElement = null;
            ICaptureSettings captureSettings = null;

            // The metadata holds the last part of the definition name, the current UTC time and
            // the definition type as a string.
            DataElementMetadata qs = new DataElementMetadata(model.Definition.Name.Last,
                PrecisionDateTime.UtcNow, model.Definition.ModelDefinitionType.ToString());

            var literal = model as Literal;
            if (literal != null)
            {
                captureSettings = literal.QueryService<ICaptureSettings>().FirstOrDefault();
                dataElement = new DataManagement.SourceModel.DataElement(literal.DataType, literal.Documentation.InstanceName,
                    literal.Value, qs);
            }
            
            var dataAccessor = model as DataAccessor;
            if (dataAccessor != null)
            {
                // The null-conditional leaves capture settings null when the accessor has no
                // binding control element.
                captureSettings = dataAccessor.ItemBindingControlElement?.QueryService<ICaptureSettings>().FirstOrDefault();
                dataElement = new DataManagement.SourceModel.DataElement(dataAccessor.DataItem.DataType, dataAccessor.Documentation.InstanceName,
                    dataAccessor.DataItem.CurrentValue, qs);
            }

            // This runs after both branches. For a model that is neither a literal nor a data
            // accessor, the metadata gets null settings and the method returns null.
            qs.SetService<ICaptureSettings>(captureSettings);

            return dataElement;
        }
    }
}
