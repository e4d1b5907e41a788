/*
 * Connects data tools to diagram elements: it reads a literal's or data accessor's value out as a
 * data element, checks whether data of a given type can be written back into one, and writes it.
 * Activate records whether the tool edits, and IsReadOnly is derived from that flag. A literal
 * converts incoming data to its own type. A data accessor first finds the first distinct element
 * bound to its data item, hands the copy to the graph helper when that helper accepts the element,
 * and otherwise converts to the terminal's type. CanCopyDataToElement follows the same branching,
 * so its answer matches the path CopyDataToElement takes.
 */
using System.Linq;
using JetBrains.Annotations;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Implements IDataToolHelper for LabVIEW block diagram
    /// </summary>
    internal class BlockDiagramDataToolHelper : IDataToolHelper
    {
        /// <summary>
        /// Set only by Activate; until then it stays false, so the helper reports read-only.
        /// </summary>
        private bool _isEditTool;

        #region IDataToolHelper Members

        public bool IsReadOnly => !_isEditTool;

        public void Activate(DesignerEditControlViewModel designer, bool isEditTool)
        {
            _isEditTool = isEditTool;
        }

        /// <summary>
        /// Replaces existing data for the element.
        /// </summary>
        /// <param name="target">Element to update</param>
        /// <param name="dataElement">Data element who's data should be transferred to the target</param>
        public void CopyDataToElement([NotNull] Element target, [NotNull] IDataElement dataElement)
        {
            var literal = target as Literal;
            // Checks that the helper was activated as an edit tool before a copy is made.
            Log.Assert(2691793375, !IsReadOnly, "Copy should not have been attempted on a literal.");
            if (literal != null)
            {
                // The value is converted from the data element's type to the literal's own type,
                // so the literal keeps its type.
                literal.Data = DataServices.ConvertData(dataElement.DataType, dataElement.Value, literal.DataType);
            }

            // This is a separate check, not an else branch; a target that is neither a literal nor
            // a data accessor is left unchanged.
            DataAccessor dataAccessor = target as DataAccessor;
            if (dataAccessor != null)
            {
                // Collects the elements bound to the data item, drops repeats and keeps the first;
                // the result is null when the item has no bindings.
                var firstBinding =
                    dataAccessor.DataItem.GetBindings()
                    .Select(binding => binding.Bindable.Element)
                    .Distinct()
                    .FirstOrDefault();

                // When the graph helper accepts the bound element, it receives the data instead of
                // the data item's current value.
                if (GraphControlDataEditorHelper.IsTargetSupported(firstBinding))
                {
                    GraphControlDataEditorHelper.CopyData(firstBinding, dataElement);
                }
                else
                {
                    // Otherwise the data is converted to the terminal's data type and stored as
                    // the data item's current value.
                    dataAccessor.DataItem.CurrentValue = DataServices.ConvertData(
                        dataElement.DataType, dataElement.Value, dataAccessor.Terminal.DataType);
                }
            }
        }

        /// <summary>
        /// Indicates if the source element can have its data replaced the target element.
        /// </summary>
        /// <param name="target">Element in the block diagram who's data should be updated</param>
        /// <param name="sourceDataType">Data type of the data used to replace the target's data</param>
        /// <returns>Indication if the data can be copied</returns>
        public bool CanCopyDataToElement([NotNull] Element target, ValriTor sourceDataType)
        {
            var literal = target as Literal;
            if (literal != null)
            {
                return DataServices.CanConvertData(sourceDataType, literal.DataType);
            }

            DataAccessor dataAccessor = target as DataAccessor;
            if (dataAccessor != null)
            {
                var firstBinding =
                    dataAccessor.DataItem.GetBindings()
                    .Select(binding => binding.Bindable.Element)
                    .Distinct()
                    .FirstOrDefault();

                if (GraphControlDataEditorHelper.IsTargetSupported(firstBinding))
                {
                    return GraphControlDataEditorHelper.CanCopyData(firstBinding, sourceDataType);
                }

                return DataServices.CanConvertData(sourceDataType, dataAccessor.Terminal.DataType);
            }

            // Only literals and data accessors can receive copied data.
            return false;
        }

        public Element GetModelFromVisual(PlatformVisual visual)
        {
            // The visual maps straight to its model, so no designer state is needed.
            return visual.GetModelForVisual();
        }

        [CanBeNull]
        public IDataElement GetDataElementFromElement(Element model)
        {
            IDataElement dataElement = null;
            ICaptureSettings captureSettings = null;
            // One metadata object serves both branches: the last part of the definition name, the
            // current UTC time and the definition type as text.
            var metadata = new DataElementMetadata(
                model.Definition.Name.Last, PrecisionDateTime.UtcNow, model.Definition.ModelDefinitionType.ToString());
            var literal = model as Literal;
            if (literal != null)
            {
                captureSettings = literal.QueryService<ICaptureSettings>().FirstOrDefault();
                dataElement = new DataElement(literal.DataType, literal.Documentation.InstanceName, literal.Value, metadata);
            }
            var dataAccessor = model as DataAccessor;
            if (dataAccessor != null)
            {
                // The null-conditional leaves capture settings null when the accessor has no bound
                // control element.
                captureSettings = dataAccessor.ItemBindingControlElement?.QueryService<ICaptureSettings>().FirstOrDefault();
                dataElement = new DataElement(
                    dataAccessor.DataItem.DataType, dataAccessor.Documentation.InstanceName, dataAccessor.DataItem.CurrentValue, metadata);
            }

            // Capture settings are attached even when null, including for models that are neither
            // kind, in which case the method returns null.
            metadata.SetService<ICaptureSettings>(captureSettings);

            return dataElement;
        }
        #endregion
    }
}
