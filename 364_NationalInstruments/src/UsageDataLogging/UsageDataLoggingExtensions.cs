/*
 * Extension methods that turn command executions, UI actions and plain messages into usage log
 * entries. Tracked commands and recorded actions build a UsageLogMetadata holding a frequency, a
 * size and named extra parameters. They then log through CoreEventSource.Log.LogUsage under a
 * fixed key such as NG_ACTION or NG_COMMAND_EXECUTED. The obsolete IUsageDataLogging overloads
 * forward to the CoreEventSource forms, while the internal LogAsCeipMessage overloads pack name,
 * value and metadata into a dictionary for IUsageDataLogging.LogMessage. A property symbol read
 * from the event source caps how many selected items an action records.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Class for handling the logging the command executions and actions. We were having issues with 'Wait For File...' usage data, the command execution values were arguments that were not needed (i.e. file path).
    /// This class allows us to add an interface to shared entities where we can choose what usage data we want to log for Command executions and we can log what we want without unexpected information being logged.
    /// </summary>
    public static class UsageDataLoggingExtensions
    {
        public static bool IsUsageLoggingEnabled(this CoreEventSource logger)
        {
            // True when either the static UsageDataLoggingBase instance is enabled or the event
            // source itself is enabled; either one is enough.
            return UsageDataLoggingBase.Enabled || logger.IsEnabled();
        }

        /// <summary>
        /// Default cap of 5 distinct selection items per logged action, read from the event source
        /// in GetSelectedItemsAsString.
        /// </summary>
        public static readonly PropertySymbol MaxNumberOfSelectionItemsToLogSymbol =
            new PropertySymbol((XName)"NationalInstruments.UsageDataLogging.UsageDataLoggingExtensions.MaxNumberOfSelectionItemsToLogSymbol",
                               5,
                               typeof(int),
                               typeof(UsageDataLoggingExtensions),
                               PropertySymbolAttributes.None);

        public static void SetCommandTrackingUnderVisual(this IUsageDataLogging logger, PlatformVisual visual)
        {
            // The explicit cast throws InvalidCastException for a visual that is not a
            // FrameworkElement. The preview handler sees each command routed through the element
            // before it executes, and it only passes the command to TrackCommand.
            CommandManager.AddPreviewExecutedHandler((FrameworkElement)visual, (sender, args) =>
            {
                TrackCommand(logger, sender, args);
            });
        }

        [Obsolete("LogMessage is obsolete in favor of CoreEventSource.Log.LogUsage")]
        public static void LogMessage(this IUsageDataLogging logger, string name, string value, string uniqueIdentifier, LogMessageFrequency logFrequency, LogMessageSize logSize)
        {
            // Frequency and size become a fresh UsageLogMetadata with no extra parameters.
            CoreEventSource.Log.LogUsage(name, value, uniqueIdentifier, UsageLogMetadata.CreateMetadata(logFrequency, logSize));
        }

        internal static void LogAsCeipMessage(this IUsageDataLogging logger, string name, string value, string uniqueIdentifier, LogMessageFrequency logFrequency, LogMessageSize logSize)
        {
            // Unlike the overload below, frequency and size go in as separate dictionary entries
            // rather than inside a UsageLogMetadata object.
            logger.LogMessage(uniqueIdentifier, FormDictionaryParameterForNameValueFrequencySize(name, value, logFrequency, logSize));
        }

        internal static void LogAsCeipMessage(this IUsageDataLogging logger, string name, string value, string uniqueIdentifier, UsageLogMetadata metaData)
        {

            logger.LogMessage(uniqueIdentifier, FormDictionaryParameterForNameValueFrequencySize(name, value, metaData));
        }

        public static Dictionary<string, object> FormDictionaryParameterForNameValueFrequencySize(string name, string value, LogMessageFrequency logFrequency, LogMessageSize logSize)
        {
            var values = new Dictionary<string, object>()
                {
                    { "NationalInstruments.UsageDataLogging.LogMessageKeys.MessageFrequencyKey", logFrequency },
                    { "NationalInstruments.UsageDataLogging.LogMessageKeys.MessageSizeKey", logSize }
                };
            // With a null name, only the frequency and size entries are sent. A name equal to one
            // of those keys replaces that entry, because the indexer overwrites. For example, name
            // "Open" with value "x" gives three entries.
            if (name != null)
                values[name] = value;
            return values;
        }

        [Obsolete("This is obsolete in favor of CoreEventSource.Log.LogUsage")]
        public static void LogMessage(this IUsageDataLogging logger, string uniqueIdentifier)
        {
            // Sends no parameters; the same static empty dictionary is passed on every call.
            logger.LogMessage(uniqueIdentifier, _emptyDictionary);
        }

        [Obsolete("This is obsolete in favor of CoreEventSource.Log.RecordCommandAction")]
        public static void RecordCommandAction(this IUsageDataLogging usageLogger, string command, string actionItem, string value, string source, Collection<string> selectedItems, string additionalData)
        {
            RecordCommandAction(CoreEventSource.Log, command, actionItem, value, source, selectedItems, additionalData);
        }

        public static void RecordCommandAction(this CoreEventSource logger, string command, string actionItem, string value, string source, Collection<string> selectedItems, string additionalData)
        {
            var metadata = UsageLogMetadata.CreateMetadata(LogMessageFrequency.HighFrequency, LogMessageSize.Medium);
            // AddAdditionalParameter overwrites by name, and null values are later written out as
            // empty text when the metadata is combined into a string.
            metadata.AddAdditionalParameter("CommandX", command);
            metadata.AddAdditionalParameter("CommandValue", value);
            metadata.AddAdditionalParameter("Source", source);
            SerializeSelectionAndLogAction(logger, actionItem, selectedItems, additionalData, metadata);
        }

        [Obsolete("This is obsolete in favor of CoreEventSource.Log.RecordAction")]
        public static void RecordAction(this IUsageDataLogging logger, string action, IEnumerable<string> selection, string additionalData)
        {
            RecordAction(CoreEventSource.Log, action, selection, additionalData);
        }

        public static void RecordAction(this CoreEventSource logger, string action, IEnumerable<string> selection, string additionalData)
        {
            var metadata = UsageLogMetadata.CreateMetadata(LogMessageFrequency.HighFrequency, LogMessageSize.Medium);
            SerializeSelectionAndLogAction(logger, action, selection, additionalData, metadata);
        }

        internal static void SerializeSelectionAndLogAction(this CoreEventSource logger, string action, IEnumerable<string> selection, string additionalData, UsageLogMetadata metadata)
        {
            // A null action is logged as an empty string.
            if (string.IsNullOrEmpty(action))
            {
                action = string.Empty;
            }

            if (!string.IsNullOrEmpty(additionalData))
            {
                metadata.AddAdditionalParameter("AdditionalData", additionalData);
            }

            // The selection must not be null, because GetSelectedItemsAsString calls Any on it.
            string selectedItemsAsString = GetSelectedItemsAsString(logger, selection);
            if (!string.IsNullOrEmpty(selectedItemsAsString))
            {
                metadata.AddAdditionalParameter("SelectedElements", selectedItemsAsString);
            }

            // This always logs through CoreEventSource.Log; the logger argument is used only to
            // read the selection cap.
            CoreEventSource.Log.LogUsage("NG_ACTION", action, LogMessageKeys.ActionCommandActionHandledEvent, metadata);
        }

        private static readonly Dictionary<string, object> _emptyDictionary = new Dictionary<string, object>(0);

        /// <summary>
        /// Track <see cref="RoutedCommand"/>. Pass in commands that do not implement <see cref="ICommandUsageObject"/> too
        /// The uniqueIdentifier should be used to differentiate the command identifiers
        /// </summary>
        private static void TrackCommand(IUsageDataLogging logger, object sender, ExecutedRoutedEventArgs args)
        {
            // Either a command that is an ICommandUsageObject or a parameter that is an
            // IUsageDataObject is enough to log the execution; otherwise the as casts give null.
            ICommandUsageObject commandUsageObject = args.Command as ICommandUsageObject;
            IUsageDataObject argsUsageObject = args.Parameter as IUsageDataObject;

            //only log/record commands that we have explicitly added via the CommandUsageObject
            //We don't want to log commands that don't have information associated with it since they might be
            //displaying file paths and it's just to verbose to potentially log things that doesn't have usage data about them.
            if (commandUsageObject != null || argsUsageObject != null)
            {
                // These defaults apply when only the parameter carries usage data:
                // MediumFrequency, Small size and empty data.
                var frequencyToLog = LogMessageFrequency.MediumFrequency;
                var sizeToLog = LogMessageSize.Small;
                string dataToLog = string.Empty;

                if (commandUsageObject != null)
                {
                    frequencyToLog = commandUsageObject.UsageFrequency;
                    sizeToLog = commandUsageObject.UsageSize;
                    dataToLog = commandUsageObject.UsageData;
                }
                else
                {
                    // Without a command usage object, the data is the RoutedCommand's Name, or it
                    // stays empty for a command of any other class.
                    var command = args.Command as RoutedCommand;
                    if (command != null)
                    {
                        dataToLog = command.Name;
                    }
                }

                //automatically part of logging command
                string argsDataToLog = string.Empty;
                if (argsUsageObject != null)
                {
                    argsDataToLog = argsUsageObject.UsageData;

                }
                var metadata = UsageLogMetadata.CreateMetadata(frequencyToLog, sizeToLog);


                // The parameter's data is added as an "args" parameter only when it is non-empty,
                // so an empty string or null adds nothing.
                if (!string.IsNullOrEmpty(argsDataToLog))
                {
                    metadata.AddAdditionalParameter("args", argsDataToLog);
                }

                CoreEventSource.Log.LogUsage("NG_COMMAND_EXECUTED", dataToLog, LogMessageKeys.CommandExecutedEvent, metadata);
            }
        }

        private static string GetSelectedItemsAsString(CoreEventSource logger, IEnumerable<string> selection)
        {
            StringBuilder serializedSelection = new StringBuilder();
            // Collects distinct items in order, each followed by a comma, and stops once the cap
            // is reached. For example, with a cap of 2 and the selection a, b, a, c: a is added,
            // then b is added and the count of 2 meets the cap, giving "a,b,". The cap is checked
            // only after an item is added, so a cap of 0 or less still yields the first item.
            if (selection.Any())
            {
                var serializedItems = new List<string>();
                foreach (string selectedItem in selection)
                {
                    if (!serializedItems.Contains(selectedItem))
                    {
                        serializedItems.Add(selectedItem);
                        serializedSelection.Append(selectedItem + ",");

                        // The cap is read again for each new item, and the stored value must unbox
                        // to int.
                        int maxToLog = (int)logger.GetPropertyValue(MaxNumberOfSelectionItemsToLogSymbol, true);
                        if (serializedItems.Count >= maxToLog)
                            break;
                        
                    }
                }
            }
            return serializedSelection.ToString();
        }

        private static Dictionary<string, object> FormDictionaryParameterForNameValueFrequencySize(string name, string value, UsageLogMetadata metaData)
        {
            // The collection initializer uses Add, so a null name throws ArgumentNullException and
            // a name equal to MessageMetaDataKey throws ArgumentException for a duplicate key.
            return new Dictionary<string, object>()
                {
                    { UsageLogMetadata.MessageMetaDataKey, metaData },
                    {name, value }
                };
        }

        /// <summary>
        /// Adds <paramref name="value"/> under <paramref name="key"/> unless it is null, an empty string or an empty collection.
        /// </summary>
        public static void AddMetadataIfNotNullOrEmpty(this Dictionary<string, object> metadata, string key, object value)
        {
            // For example, null, "" or an empty list are skipped, while "0" or a non-empty array
            // are stored, replacing any existing entry for the key.
            if (value == null || (value is string text && text.Length == 0) || (value is System.Collections.ICollection collection && collection.Count == 0))
            {
                return;
            }
            metadata[key] = value;
        }
    }
}
