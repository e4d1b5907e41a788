/*
 * Decides whether a data element can be copied onto a waveform graph or chart, and performs that
 * copy. A target is recognized by comparing its SpecificKind with two fixed kind strings.
 * CanCopyData and CopyData both confirm a supported target and look up its DataDepot data item.
 * When the owning execution service is absent or unlocked and the control is unwired, the item's
 * data type may follow the source's type. CopyData repeats the target check itself, logging an
 * error for an unsupported target, and writes through a DataItemEditor.
 */
using System;
using System.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Helper methods for working with copying data to waveform graph and chart elements.
    /// </summary>
    static class GraphControlDataEditorHelper
    {
        /// <summary>
        /// Determines whether the specified element is a supported copy target (waveform graph or chart).
        /// </summary>
        public static bool IsTargetSupported(Element target)
        {
            return IsGraph(target) || IsChart(target);
        }

        private static bool IsGraph(Element target)
        {
            // The comparison is ordinal, so a kind string that differs only in case is not
            // recognized.
            return String.Equals(target.SpecificKind,
                LocalizationHelpers.NotLocalized("NI.Controls.LabVIEW.Design:Graph"));
        }

        private static bool IsChart(Element target)
        {
            return String.Equals(target.SpecificKind,
                LocalizationHelpers.NotLocalized("NI.Controls.LabVIEW.Design:Chart"));
        }

        /// <summary>
        /// Determines whether copying data (of the specified <paramref name="sourceType"/>)
        /// from a compatible source to the specified <paramref name="target"/> is allowed.
        /// </summary>
        public static bool CanCopyData(Element target, ValriTor sourceType)
        {
            if (!IsTargetSupported(target))
            {
                return false;
            }

            DataItem dataItem;
            if (!DataDepotVIHelpers.TryGetDataItem(target as VisualModel, out dataItem))
            {
                // Without a data item there is nothing to receive the data, so copying is refused.
                return false;
            }

            // When the item's type is still editable and adapts to the diagram type, a direct
            // conversion is enough. Otherwise the target's binding moderator is asked whether a
            // DataSource binding of the source type would be compatible.
            if (CanEditDataType(dataItem)
                && DataDepotVIHelpers.IsControlUnwired(target as VisualModel)
                && dataItem.AdaptToDiagramType)
            {
                if (DataServices.CanConvertData(sourceType, dataItem.DataType))
                {
                    return true;
                }

                IProvidePropertyBindingBehavior providePropertyBindingBehavior = target as IProvidePropertyBindingBehavior;
                if (providePropertyBindingBehavior == null)
                {
                    // A target that offers no binding behavior or moderator cannot accept a source
                    // type that does not convert directly.
                    return false;
                }

                PropertyTypeModerator moderator = providePropertyBindingBehavior.CreateModerator();
                if (moderator == null)
                {
                    return false;
                }

                // The trial binding carries the item's current adaptation, buffer size and latch
                // settings, so compatibility is judged against how the item is configured now.
                PropertyBindingBehavior binding = new PropertyBindingBehavior(sourceType,
                    dataItem.AdaptToDiagramType, dataItem.BufferSize, dataItem.IsLatched);
                return moderator.IsCompatibleBehavior("DataSource", binding).Compatibility == PropertyTypeCompatibility.Compatible;
            }

            // A locked, wired or non-adapting item keeps its type, so the source must convert into
            // that type.
            return DataServices.CanConvertData(sourceType, dataItem.DataType);
        }

        private static bool CanEditDataType(DataItem dataItem)
        {
            // Only the first execution service found is checked, and having none means the type
            // may be edited.
            IExecutionService executionService = dataItem.DataItemOwner.Envoy.QueryService<IExecutionService>().FirstOrDefault();
            return executionService == null || !executionService.IsLocked;
        }

        /// <summary>
        /// Copies the value of the specified <paramref name="dataElement"/> to the
        /// DataDepot item associated with the specified <paramref name="target"/>.
        /// </summary>
        public static void CopyData(Element target, NationalInstruments.DataManagement.SourceModel.IDataElement dataElement)
        {
            if (!IsTargetSupported(target))
            {
                Log.ReportErrorInternal(3263357007, "Attempted to copy data to an unsupported target.");
                return;
            }

            DataItem dataItem;
            VisualModel graphVisualModel = target as VisualModel;
            if (graphVisualModel != null && DataDepotVIHelpers.TryGetDataItem(graphVisualModel, out dataItem))
            {
                DataItemEditor editor = new DataItemEditor(dataItem);

                // An editable, unwired control takes on the copied data's type and is set to adapt
                // to the diagram type.
                if (CanEditDataType(dataItem)
                    && DataDepotVIHelpers.IsControlUnwired(target as VisualModel))
                {
                    editor.DataType = dataElement.DataType;
                    editor.AdaptToDiagramType = true;
                }

                // If the source cannot convert to the item's data type, the value is left
                // unchanged.
                if (!DataServices.CanConvertData(dataElement.DataType, dataItem.DataType))
                {
                    return;
                }

                // Buffered items receive a history buffer built from the source array, and other
                // items receive a plain type conversion.
                object convertedValue = dataItem.IsBuffered
                    ? BufferedDataHelpers.ArrayToHistoryBuffer(dataItem.DataType, dataElement.Value)
                    : DataServices.ConvertData(dataElement.DataType, dataElement.Value, dataItem.DataType);

                editor.CurrentValue = convertedValue;
            }
        }
    }
}
