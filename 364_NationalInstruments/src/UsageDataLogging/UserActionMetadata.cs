using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System.Collections.Generic;
using System.Linq;
using static NationalInstruments.UsageDataLogging.UsageDataLoggingExtensions;

namespace NationalInstruments.UsageDataLogging;

/// <summary>
/// Contains metadata about user actions specific to the application.
/// </summary>
public sealed class UserActionMetadata
{
    /// <summary>
    /// Constructor for UserActionMetadata.
    /// </summary>
    /// <param name="command">The name of the command that was executed.</param>
    /// <param name="actionType">The source type of the command.</param>
    /// <param name="location">The XAML element from which the command was called, i.e. "ToolBarContent" or "ContextMenu".</param>
    public UserActionMetadata(string command, CommandSourceType actionType, string location)
        : this(command, null, actionType, location, null, null)
    {
    }

    /// <summary>
    /// Constructor for UserActionMetadata.
    /// </summary>
    /// <param name="additionalMetadata">Additional metadata for the action.</param>
    public UserActionMetadata(Dictionary<string, object> additionalMetadata)
        : this(null, null, CommandSourceType.Default, null, null, null)
    {
        // This assignment goes through the private setter, which copies the entries. Later changes
        // to the caller's dictionary do not reach this object.
        AdditionalMetadata = additionalMetadata;
    }

    /// <summary>
    /// Constructor for UserActionMetadata.
    /// </summary>
    /// <param name="command">The name of the command that was executed.</param>
    /// <param name="commandValue">The value of the command that was executed.</param>
    /// <param name="actionType">The source type of the command.</param>
    /// <param name="location">The XAML element from which the command was called, i.e. "ToolBarContent" or "ContextMenu".</param>
    public UserActionMetadata(string command, object commandValue, CommandSourceType actionType, string location)
        : this(command, commandValue, actionType, location, null, null)
    {
    }

    /// <summary>
    /// Constructor for UserActionMetadata.
    /// </summary>
    /// <param name="command">The name of the command that was executed.</param>
    /// <param name="commandValue">The value of the command that was executed.</param>
    /// <param name="actionType">The source type of the command.</param>
    /// <param name="location">The XAML element from which the command was called, i.e. "ToolBarContent" or "ContextMenu".</param>
    /// <param name="activeDocument">The currently active document at the time of the action.</param>
    /// <param name="activeSelection">The current selection at the time of the action.</param>
    public UserActionMetadata(string command, object commandValue, CommandSourceType actionType, string location, ISourceFileUsageInfo activeDocument, IEnumerable<string> activeSelection)
    {
        Command = command;
        ActionType = actionType;
        Location = location;
        CommandValue = commandValue;
        ActiveDocument = activeDocument;
        // The selection is copied into a list, so a lazy or changing sequence is captured as it is
        // at construction.
        SelectedElements = activeSelection?.ToList();
    }

    /// <summary>
    /// Gets or sets the name of the command that was executed. E.g. 'Save'.
    /// </summary>
    public string Command { get; set; }

    /// <summary>
    /// Gets or sets the value of the command that was executed. E.g. 'Property X'.
    /// </summary>
    public object CommandValue { get; set; }

    /// <summary>
    /// Gets or sets the description of the action. For example, a dialog may have a ConfirmationLabel.
    /// That label should be the description.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets the type of agent that triggered the command. E.g. 'MenuBar'.
    /// </summary>
    public CommandSourceType ActionType { get; set; }

    /// <summary>
    /// Gets or sets the context location of the command. E.g. 'MenuPathCommands.File'.
    /// </summary>
    public string Location { get; set; }

    /// <summary>
    /// Gets or sets the target of the command. E.g. 'Report.aspx'
    /// </summary>
    public object Target { get; set; }

    /// <summary>
    /// Gets or sets any additional information about the action.
    /// </summary>
    public IReadOnlyDictionary<string, object> AdditionalMetadata
    {
        get => _customMetadata;
        // A null input leaves the metadata null. AddCustomMetadata then creates the dictionary on
        // first use.
        private set => _customMetadata = value?.ToDictionary(kv => kv.Key, kv => kv.Value);
    }

    /// <summary>
    /// Gets or sets the type and unhashed name-path of the active document at the time of the action.
    /// </summary>
    public ISourceFileUsageInfo ActiveDocument { get; set; }

    /// <summary>
    /// Gets or sets the item names of the current selection at the time of the action.
    /// </summary>
    public IReadOnlyList<string> SelectedElements { get; set; }

    /// <summary>
    /// Gets or sets the source context of an event. This property is typically used with non-command events
    /// which do not have a location source that can be auto-determined from the event context.
    /// </summary>
    public string Source { get; set; }

    /// <summary>
    /// Gets or sets the value of an event. This property is typically used with non-command events.
    /// </summary>
    public string Value { get; set; }

    /// <summary>
    /// Gets or sets the additional data metadata.
    /// </summary>
    /// <value>
    /// The additional data.
    /// </value>
    public string AdditionalData { get; set; }

    /// <summary>
    /// Adds a custom metadata entry.
    /// </summary>
    /// <param name="name">The name of the key for this metadatum.</param>
    /// <param name="value">The value associated with this key.</param>
    public void AddCustomMetadata(string name, object value)
    {
        // The dictionary is created lazily. Adding a name that already exists overwrites its
        // value.
        _customMetadata ??= new Dictionary<string, object>();
        _customMetadata[name] = value;
    }

    /// <summary>
    /// Builds the metadata to send to the logger.
    /// </summary>
    /// <param name="key">The event key to log usage with.</param>
    /// <param name="privateKey">The (private) key to log the usage.</param>
    public void LogEvent(string key, string privateKey)
    {
        // Build runs at call time, so property changes made after construction are still logged.
        CoreEventSource.Log.LogUsage(key, Build(), privateKey);
    }

    /// <summary>
    /// The method yields distinct names in their first-seen order and stops once the logger's
    /// maximum is reached. For example, with a limit of 2 and the input a, a, b, c, it yields a and
    /// b.
    /// </summary>
    private static IEnumerable<string> UniquifyAndLimitSelectedItems(CoreEventSource logger, IEnumerable<string> selection)
    {
        if (selection != null && selection.Any())
        {
            // A maximum of 0 or less still yields the first item, because the limit is checked
            // only after each yield.
            int maxItems = (int)logger.GetPropertyValue(MaxNumberOfSelectionItemsToLogSymbol);
            var loggedTypes = new List<string>();
            foreach (string itemType in selection)
            {
                // The membership check on a List makes this O(n²) in the number of distinct names,
                // bounded by maxItems.
                if (!loggedTypes.Contains(itemType))
                {
                    loggedTypes.Add(itemType);
                    yield return itemType;
                    if (loggedTypes.Count >= maxItems)
                    {
                        break;
                    }
                }
            }
        }
    }

    private static string TransformLocation(string location)
    {
        // Contains 'MenuPathCommands' - replace that prefix with 'MenuBar'
        // ToolBarContent - just change to ToolBar
        if (!string.IsNullOrEmpty(location))
        {
            // The trailing dot limits the first replacement to the menu path prefix. For example,
            // "MenuPathCommands.File" becomes "MenuBar.File".
            location = location.Replace("MenuPathCommands.", "MenuBar.");
            location = location.Replace("ToolBarContent", "ToolBar");
        }

        return location;
    }

    private object Build()
    {
        var results = new Dictionary<string, object>();

        // The command that was executed. For instance, 'Save'.
        results.AddMetadataIfNotNullOrEmpty(nameof(Command), Command);

        // The value of the command that was executed. For instance, 'Property X'
        results.AddMetadataIfNotNullOrEmpty(nameof(CommandValue), CommandValue);

        // For commands, the description is the description of the command.
        // For others, it can be anything you want.
        results.AddMetadataIfNotNullOrEmpty(nameof(Description), Description);

        // The location of the command, with menu and toolbar names shortened.
        string tweakedLocation = TransformLocation(Location);
        // The shortened location is what gets logged. The Location property keeps its original
        // text.
        results.AddMetadataIfNotNullOrEmpty(nameof(Location), tweakedLocation);

        // Not every command has a Target. Target might be a URL the command
        // was requested to navigate to, or a vi/class file,
        // and a lot of other things.
        results.AddMetadataIfNotNullOrEmpty(nameof(Target), Target);

        // Usage info for the active document
        results.AddMetadataIfNotNullOrEmpty(UserActionKey.ActiveDocumentType.ToString(), ActiveDocument?.FileType);
        // The name and path are logged only as hashes.
        results.AddMetadataIfNotNullOrEmpty(UserActionKey.ActiveDocumentName.ToString(), ActiveDocument?.NameHash);
        results.AddMetadataIfNotNullOrEmpty(UserActionKey.ActiveDocumentPath.ToString(), ActiveDocument?.PathHash);
        results.AddMetadataIfNotNullOrEmpty(UserActionKey.FileId.ToString(), ActiveDocument?.FileId);

        // The number of elements in the current selection
        int itemCount = SelectedElements != null ? SelectedElements.Count : 0;
        if (itemCount > 0)
        {
            // Count is the raw selection size, including duplicates. It can therefore be larger
            // than the number of logged SelectedElements.
            results[nameof(UserActionKey.Count)] = itemCount;
        }

        // Only unique selected items are recorded, up to the maximum
        // number of selection items the logger allows.
        IEnumerable<string> items = UniquifyAndLimitSelectedItems(CoreEventSource.Log, SelectedElements);

        // logs the element names of the current selection
        if (items.Any())
        {
            // The lazy iterator itself is stored, not a list. It is enumerated again whenever the
            // results are serialized.
            results.Add(nameof(SelectedElements), items);
        }

        // adds any custom properties added using AddCustomMetadata
        results.AddMetadataIfNotNullOrEmpty(UserActionKey.Custom.ToString(), _customMetadata);

        // adds the Source property for non-command events
        results.AddMetadataIfNotNullOrEmpty(UserActionKey.Source.ToString(), Source);

        // adds the Value property for non-command events
        results.AddMetadataIfNotNullOrEmpty(UserActionKey.Value.ToString(), Value);

        // logs the additional data associated with the event
        results.AddMetadataIfNotNullOrEmpty(UserActionKey.AdditionalData.ToString(), AdditionalData);

        // this depends on keeping the enum values in sync with the names in the logging service
        results[UserActionKey.Type.ToString()] = ActionType.ToString();
        // Type and SchemaVersion are always written, even when every other entry was skipped.
        results[UserActionKey.SchemaVersion.ToString()] = MetadataVersion;
        return results;
    }

    private Dictionary<string, object> _customMetadata;
    private const int MetadataVersion = 1;
}
