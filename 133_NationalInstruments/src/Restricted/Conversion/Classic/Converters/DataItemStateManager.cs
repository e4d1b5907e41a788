/*
 * Creates data items on the converted VI and moves each one forward through four ordered states:
 * configured with a Void type and call settings, given its converted type, given its default
 * value, and type notifications sent. A private record per item holds its state, creation options
 * and queued callbacks. Each step compares the current state with < and then advances it, so a
 * repeated call does nothing and states never move back. FinishCreatingDataItemsAsync blocks
 * further creation and pushes every tracked item through default value and notification, which
 * runs any callbacks queued by CallbackWhenDataItemTypeReady.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using ParameterCallUsage = NationalInstruments.Compiler.ParameterCallUsage;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Tracks data item states and makes sure data items are created before they're used.
    /// </summary>
    internal class DataItemStateManager
    {
        /// <summary>
        /// Supplies the name scope, the target VI and the error log used by every step.
        /// </summary>
        private readonly BasicObjectConversionContext _context;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataItemStateManager"/> class.
        /// </summary>
        /// <param name="context">The <see cref="BasicObjectConversionContext"/>.</param>
        public DataItemStateManager(BasicObjectConversionContext context)
        {
            _context = context;
            // Only items made by CreateDataItem get a record; passing any other DataItem to the
            // state methods throws KeyNotFoundException from the dictionary indexer.
            _dataItemStates = new Dictionary<DataItem, DataItemRecord>();
        }

        /// <summary>
        /// Create a DataItem based on the information in the given <see cref="CreateDataAccessorOptions"/>.
        /// </summary>
        /// <remarks>Once <see cref="FinishCreatingDataItemsAsync"/> has been called, this method cannot be called again.</remarks>
        /// <param name="createOptions">The <see cref="CreateDataAccessorOptions"/> describing how the DataItem should be created.</param>
        /// <returns>The created DataItem.</returns>
        public DataItem CreateDataItem(CreateDataAccessorOptions createOptions)
        {
            // Also true while FinishCreatingDataItemsAsync is still awaiting, because the flag is
            // set before its loop starts.
            if (_allDataItemsCreated)
            {
                throw new InvalidOperationException("OnExportsChangedGateCompleted was previously called; DataItems may no longer be created for this VI.");
            }

            // GetDataItem runs the same name processing, so it finds the item created here for the
            // same NameSource.
            var dataItemName = _context.DataItemNameScope.ProcessDataItemName(createOptions.NameSource, true);
            DataItem dataItem = _context.VirtualInstrument.FindDataItem(dataItemName);
            // A name that is already taken is rejected, not reused, even if the existing item was
            // created outside this manager.
            if (dataItem != null)
            {
                throw new ArgumentException("A DataItem with the name " + dataItemName + " already exists.", nameof(createOptions));
            }

            dataItem = _context.VirtualInstrument.AddDataItem(dataItemName);
                
            // The type stays Void until SetDataItemDataType runs.
            ConfigureDataItemWithoutType(_context, dataItem, createOptions, dataItemName);

            _dataItemStates[dataItem] = new DataItemRecord { State = DataItemState.ConfiguredWithoutType, Options = createOptions };

            return dataItem;
        }

        /// <summary>
        /// Gets a DataItem if it has already been created.
        /// </summary>
        /// <param name="createOptions">The <see cref="CreateDataAccessorOptions"/> describing how the DataItem should be created.</param>
        /// <returns>The DataItem or null if it hasn't been created.</returns>
        public DataItem GetDataItem(CreateDataAccessorOptions createOptions)
        {
            var dataItemName = _context.DataItemNameScope.ProcessDataItemName(createOptions.NameSource, true);
            // This returns any item with the processed name, including one with no record here.
            return _context.VirtualInstrument.FindDataItem(dataItemName);
        }

        /// <summary>
        /// Finish configuring unconverted DataItems and set the <see cref="_allDataItemsCreated"/> flag to prevent any more from being created.
        /// </summary>
        internal async Task FinishCreatingDataItemsAsync()
        {
            _allDataItemsCreated = true;

            foreach (var kvp in _dataItemStates)
            {
                // Items whose type was never set get a default value built from Void, because
                // SetDataItemDefaultValueAsync uses the item's current DataType.
                await SetDataItemDefaultValueAsync(kvp.Key, true);
            }
        }

        /// <summary>
        /// Configure a previously-created DataItem's type.
        /// </summary>
        /// <param name="dataItem">The DataItem to configure.</param>
        /// <param name="result">The converted type of the data item.</param>
        public void SetDataItemDataType(DataItem dataItem, TypeConversionResult result)
        {
            var record = _dataItemStates[dataItem];
            // The enum's declaration order makes the states ascending. Only the first call sets
            // the type, and once a default value has been set this is skipped, so the type stays
            // as it was.
            if (record.State < DataItemState.ConfiguredWithType)
            {
                ConfigureDataItemType(_context, dataItem, record.Options, result);
                record.State = DataItemState.ConfiguredWithType;
            }
        }

        /// <summary>
        /// Configure a previously-created DataItem's default value.
        /// </summary>
        /// <param name="dataItem">The DataItem to configure.</param>
        /// <param name="notifyAwaiters">A boolean specifying whether or not to send DataItem type notifications.</param>
        internal async Task SetDataItemDefaultValueAsync(DataItem dataItem, bool notifyAwaiters)
        {
            var record = _dataItemStates[dataItem];
            if (record.State < DataItemState.ConfiguredWithTypeAndDefaultValue)
            {
                // The default value is built from dataItem.DataType, which is the converted type
                // if SetDataItemDataType already ran.
                await ConfigureDataItemDefaultValueAsync(_context, dataItem, record.Options, dataItem.DataType);
                record.State = DataItemState.ConfiguredWithTypeAndDefaultValue;
            }

            // Passing false lets a caller set the default now and run the queued callbacks later
            // through NotifyDataItemAwaiters.
            if (notifyAwaiters)
            {
                NotifyDataItemAwaiters(dataItem);
            }
        }

        /// <summary>
        /// Send type notifications for a previously-created <see cref="DataItem"/>.
        /// </summary>
        /// <param name="dataItem">The <see cref="DataItem"/> that was just configured.</param>
        public void NotifyDataItemAwaiters(DataItem dataItem)
        {
            var record = _dataItemStates[dataItem];
            if (record.State < DataItemState.TypeNotificationsSent)
            {
                // If a callback throws an exception that ExecuteCallback does not catch, the rest
                // are not run, and the state stays below TypeNotificationsSent.
                foreach (var callback in record.CallbacksOnTypeReady)
                {
                    ExecuteCallback(dataItem, callback);
                }

                // The list is emptied once its callbacks have run, so none of them runs twice.
                record.CallbacksOnTypeReady.Clear();
                record.State = DataItemState.TypeNotificationsSent;
            }
        }

        /// <summary>
        /// Call the given action when the given <see cref="DataItem"/>'s type is fully configured.
        /// </summary>
        /// <param name="dataItem">The <see cref="DataItem"/> to wait for.</param>
        /// <param name="callback">The action to call when the data item is ready.</param>
        public void CallbackWhenDataItemTypeReady(DataItem dataItem, Action<DataItem> callback)
        {
            var record = _dataItemStates[dataItem];
            // Before notifications the callback is queued; after them it runs at once on the
            // calling thread.
            if (record.State < DataItemState.TypeNotificationsSent)
            {
                record.CallbacksOnTypeReady.Add(callback);
                return;
            }

            ExecuteCallback(dataItem, callback);
        }

        private void ExecuteCallback(DataItem dataItem, Action<DataItem> callback)
        {
            try
            {
                callback(dataItem);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
            }
        }

        private static void ConfigureDataItemWithoutType(BasicObjectConversionContext context, DataItem dataItem, CreateDataAccessorOptions createOptions, string dataItemName)
        {
            // Void is a placeholder type until ConfigureDataItemType replaces it.
            dataItem.DataType = SolvaNia.Void;
            dataItem.Name = dataItemName;
            dataItem.AdaptToDiagramType = createOptions.AdaptToSource;

            if (createOptions.Parameter)
            {
                // Each classic call usage maps to the matching compiler value. Dynamic dispatch is
                // kept only when the host supports object-oriented programming; otherwise it falls
                // back to Required and a message is logged.
                switch (createOptions.CallUsage)
                {
                    case FrontPanelController.ParameterCallUsage.Required:
                        dataItem.CallUsage = ParameterCallUsage.Required;
                        break;
                    case FrontPanelController.ParameterCallUsage.Recommended:
                        dataItem.CallUsage = ParameterCallUsage.Recommended;
                        break;
                    case FrontPanelController.ParameterCallUsage.Optional:
                        dataItem.CallUsage = ParameterCallUsage.Optional;
                        break;
                    case FrontPanelController.ParameterCallUsage.DynamicDispatch:
                        if (dataItem.Host.IsObjectOrientedProgrammingSupported())
                        {
                            dataItem.CallUsage = ParameterCallUsage.DynamicDispatch;
                        }
                        else
                        {
                            dataItem.CallUsage = ParameterCallUsage.Required;
                            context.ErrorLog.LogMessage(ConversionMessageFactory.DynamicDispatchTerminalsNotSupported(createOptions.NameSource.Name));
                        }
                        break;
                    default:
                        // Any call usage value not listed above stops creation with an exception.
                        throw new NotImplementedException("Unknown call usage");
                }

                // Indicators become outputs and controls become inputs; non-parameters get no
                // direction.
                dataItem.CallDirection = createOptions.Indicator ? ParameterCallDirection.Output : ParameterCallDirection.Input;
            }
            else
            {
                dataItem.CallDirection = ParameterCallDirection.None;
            }
        }

        private static void ConfigureDataItemType(BasicObjectConversionContext context, DataItem dataItem, CreateDataAccessorOptions createOptions, TypeConversionResult result)
        {
            var valueType = result.ConvertedType;
            // Latching and the enum rename messages apply only when the name source is a
            // front-panel controller.
            var fpAccessor = createOptions.NameSource as FrontPanelController;
            if (fpAccessor != null)
            {
                var booleanController = fpAccessor.DataDisplay as StandardBoolean;
                if (booleanController != null)
                {
                    dataItem.IsLatched = booleanController.Latch;
                }
                var ringDisplay = fpAccessor.DataDisplay as StdRing;
                if (ringDisplay != null)
                {
                    if (valueType.IsEnumeration())
                    {
                        // Special-character renames are reported only for ring displays whose
                        // converted type is an enumeration.
                        if ((from e in result.Errors.OfType<TypeNameChanged>()
                             where e.Reason.HasFlag(TypeNameChangedReasons.SpecialCharactersNotAllowed)
                             select e).Any())
                        {
                            context.ErrorLog.LogMessage(ConversionMessageFactory.SpecialCharactersInEnumsNotSupported(ringDisplay.Label.Text.Value));
                        }
                    }
                }

                // The duplicate-item-name check runs for every front-panel controller, whatever
                // its display type.
                if ((from e in result.Errors.OfType<TypeNameChanged>()
                     where e.Reason.HasFlag(TypeNameChangedReasons.DuplicateItemNamesNotAllowedForEnums)
                     select e).Any())
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.DuplicateItemNamesInEnumsNotSupported(fpAccessor.DataDisplay.Label.Text.Value));
                }
            }
            dataItem.DataType = valueType;

            // A tab control, or a typedef containing exactly one tab control, is given Int32 in
            // place of its converted type, and a message is logged.
            if (fpAccessor != null && DataDisplayIsOfType<TabControl>(fpAccessor))
            {
                dataItem.DataType = SolvaNia.Int32;
                context.ErrorLog.LogMessage(ConversionMessageFactory.TabControlDataTypeChanged());
            }
        }

        /// <summary>
        /// Checks to see if the data display is of a certain type.
        /// </summary>
        /// <typeparam name="T">The data display to check.</typeparam>
        /// <param name="controller">A <see cref="FrontPanelController"/> to check.</param>
        /// <returns>True if this controller's data display is of the specified type.</returns>
        private static bool DataDisplayIsOfType<T>(FrontPanelController controller) where T : DataDisplay
        {
            // For a typedef the check looks at its children and is true only for exactly one child
            // of type T; for example, a typedef with two tab controls gives false.
            if (controller.DataDisplay is Typedef)
            {
                return controller.DataDisplay.Children.OfType<T>().Count() == 1;
            }
            return controller.DataDisplay is T;
        }

        internal static async Task ConfigureDataItemDefaultValueAsync(BasicObjectConversionContext context, DataItem dataItem, CreateDataAccessorOptions createOptions, ValriTor type)
        {
            object defaultValue;
            // The reference comparison matches only the NonDefaultClassValue sentinel; the message
            // is logged and conversion goes on.
            if (createOptions.DefaultValue.TryGetValue(out defaultValue) && defaultValue == UserDefinedClassInstanceRefnumType.NonDefaultClassValue)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ClassNonDefaultValueControlsNotSupported(createOptions.NameSource.Name));
            }

            var fpAccessor = createOptions.NameSource as FrontPanelController;
            if (fpAccessor != null)
            {
                // Front-panel controllers get their stored default sanitized for the target type;
                // other name sources ignore createOptions.DefaultValue and use the type's own
                // default.
                defaultValue = await context.ValueConversionContext.SanitizeDataAsync(fpAccessor.DataDisplay, createOptions.DefaultValue, type);
            }
            else
            {
                defaultValue = type.CreateDefaultValue();
            }

            try
            {
                // Failures of the listed two exception types are logged and not rethrown, so one
                // bad default does not stop conversion; other exception types propagate.
                context.VirtualInstrument.ExecuteTransacted(() =>
                    context.VirtualInstrument.SetDataItemDefaultValue(dataItem, defaultValue));
            }
            catch (InvalidOperationException)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorSettingDefaultValue());
            }
            catch (ArgumentException)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorSettingDefaultValue());
            }
        }

        /// <summary>
        /// This is a class, so state changes made through a dictionary lookup persist; a struct
        /// would change only a copy.
        /// </summary>
        private class DataItemRecord
        {
            public DataItemState State;

            public CreateDataAccessorOptions Options;

            public readonly List<Action<DataItem>> CallbacksOnTypeReady;

            public DataItemRecord()
            {
                CallbacksOnTypeReady = new List<Action<DataItem>>();
            }
        }

        /// <summary>
        /// Members must stay in this order because every step compares states with &lt;.
        /// </summary>
        private enum DataItemState
        {
            ConfiguredWithoutType,
            ConfiguredWithType,
            ConfiguredWithTypeAndDefaultValue,
            TypeNotificationsSent,
        }

        private readonly Dictionary<DataItem, DataItemRecord> _dataItemStates;
        /// <summary>
        /// Once set, this is never cleared, so creation is closed for the manager's lifetime.
        /// </summary>
        private bool _allDataItemsCreated;
    }
}
