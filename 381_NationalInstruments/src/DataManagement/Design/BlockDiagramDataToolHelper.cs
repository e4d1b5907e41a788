/*
 * Moves data between block diagram elements and data elements for a data tool, handling only
 * literals and data accessors as targets. Activate records whether the tool edits, which sets
 * IsReadOnly. CanCopyDataToElement checks conversion before CopyDataToElement writes a converted
 * value into a literal's data or an accessor's current value, or passes it to the graph helper
 * when the accessor's first bound control is supported there. GetDataElementFromElement goes the
 * other way, wrapping a literal's value or an accessor's current value with name, UTC time and
 * capture settings metadata.
 */
using System.Linq;

using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    internal class BlockDiagramDataToolHelper : IDataToolHelper
    {
        public bool IsReadOnly
        {
            // IsReadOnly is the inverse of the edit flag, so it stays true until Activate is
            // called with isEditTool set.
            get { return !_isEditTool; }
        }
        private bool _isEditTool = false;

        public void Activate(DesignerEditControlViewModel designer, bool isEditTool)
        {
            _isEditTool = isEditTool;
        }

        public void CopyDataToElement(Element target, IDataElement dataElement)
        {
            Literal literal = target as Literal;
            // Asserts that the tool was activated for editing before any copy is attempted.
            Log.Assert(2691793375, !IsReadOnly, "Copy should not have been attempted on a literal.");
            if (literal != null)
            {
                literal.Data = DataTypes.DataServices.ConvertData(dataElement.DataType, dataElement.Value, literal.DataType);
            }
            DataAccessor accessor = target as DataAccessor;
            if (accessor != null)
            {
                // The bound control is found by taking each binding's element, dropping duplicates
                // and keeping the first; with no bindings this is null, and IsTargetSupported
                // receives that null.
                var control = accessor.DataItem.GetBindings().Select(binding => binding.Bindable.Element).Distinct().FirstOrDefault();
                if (GraphControlDataEditorHelper.IsTargetSupported(control))
                {
                    GraphControlDataEditorHelper.CopyData(control, dataElement);
                }
                else
                {
                    accessor.DataItem.CurrentValue = DataTypes.DataServices.ConvertData(dataElement.DataType, dataElement.Value, accessor.Terminal.DataType);
                }
            }
        }

        public bool CanCopyDataToElement(Element target, DataTypes.ValriTor sourceDataType)
        {
            Literal literal = target as Literal;

            if (literal != null)
            {
                return DataTypes.DataServices.CanConvertData(sourceDataType, literal.DataType);
            }
            DataAccessor accessor = target as DataAccessor;
            if (accessor != null)
            {
                var control = accessor.DataItem.GetBindings().Select(binding => binding.Bindable.Element).Distinct().FirstOrDefault();
                if (GraphControlDataEditorHelper.IsTargetSupported(control))
                {
                    return GraphControlDataEditorHelper.CanCopyData(control, sourceDataType);
                }

                return DataTypes.DataServices.CanConvertData(sourceDataType, accessor.Terminal.DataType);
            }
            // Targets that are neither literals nor accessors cannot take data.
            return false;
        }

        public Element GetModelFromVisual(PlatformVisual visual)
        {
            return DesignerNodeHelpers.GetModelForVisual(visual);
        }

        public IDataElement GetDataElementFromElement(Element model)
        {
            IDataElement element = null;
            ICaptureSettings captureSettings = null;
            // Metadata is built before the type checks, from the definition's last name segment,
            // the current UTC time and the definition type name.
            DataElementMetadata metadata = new DataElementMetadata(model.Definition.Name.Last, PrecisionDateTime.UtcNow, model.Definition.ModelDefinitionType.ToString());

            Literal literal = model as Literal;
            if (literal != null)
            {
                captureSettings = literal.QueryService<ICaptureSettings>().FirstOrDefault();
                element = new DataElement(literal.DataType, literal.Documentation.InstanceName, literal.Value, metadata);
            }
            DataAccessor accessor = model as DataAccessor;
            if (accessor != null)
            {
                captureSettings = accessor.ItemBindingControlElement?.QueryService<ICaptureSettings>().FirstOrDefault();
                element = new DataElement(accessor.DataItem.DataType, accessor.Documentation.InstanceName, accessor.DataItem.CurrentValue, metadata);
            }

            // Capture settings are attached after both checks, so an accessor whose bound control
            // element is null leaves them null; when the model is neither kind, the method returns
            // null.
            metadata.SetService(captureSettings);
            return element;
        }
    }
}
