using System;
using System.Linq;
using NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Command types appear in the configuration's "CommandsGroup" CommandsModel,
    /// and determine placement and type of Command.
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// Not a command.
        /// </summary>
        None,
        /// <summary>
        /// Appears in the standard command area in lower-left of window.
        /// </summary>
        Progress,
        /// <summary>
        /// Appears in the standard command area in lower-left of window.
        /// </summary>
        Spinner,
        /// <summary>
        /// Does not appear in standard command area.
        /// </summary>
        Background,
        /// <summary>
        /// A view's background refresh or save is under way.
        /// </summary>
        Refreshing,
        /// <summary>
        /// A view's foreground operation (reset, self-test, firmware) is under way.
        /// </summary>
        Running
    }

    /// <summary>
    /// Specifies the current status of a system item that may be a Driver, Device or Target.
    /// </summary>
    public enum ItemStatus
    {
        /// <summary>
        /// Hardware or software is physically present and ready to use.
        /// </summary>
        Present,

        /// <summary>
        /// Hardware or software is not physically present, or it has been determined to
        /// be unusable. See the Organizer's item documentation for a more elaborate description.
        /// </summary>
        NotPresent,

        /// <summary>
        /// Item is initializing. This set of status indicators are used to indicate item
        /// during item state transition. Since the transition is temporal and temporary
        /// the mechanism to indicate such status will be carefully chosen as not to be an
        /// irritant to user for sake of usability and cosmetics.
        /// </summary>
        Initializing,

        /// <summary>
        /// Item is not backed by real hardware; this value sits between Initializing and Unknown,
        /// so reordering the members changes their underlying numbers.
        /// </summary>
        Simulated,

        /// <summary>
        /// Item status is not determined.
        /// </summary>
        Unknown
    }

    /// <summary>
    /// Specifies the behavior of the view when the Revert
    /// command is called. The Revert command is used to revert
    /// the current changes made in the configuration window.
    /// </summary>
    public enum RevertMode
    {
        /// <summary>
        /// Revert to the last known configuration, do
        /// nothing else. 
        /// </summary>
        IgnoreDelayed,
        /// <summary>
        /// Populate the view models from their models.
        /// </summary>
        PopulateDelayed,
        
        /// <summary>
        /// Revert the view to display the last saved persistent state.
        /// </summary>
        RefreshDelayed,

        /// <summary>
        /// Revert to the last saved persistent state, but keep the
        /// delayed changes outstanding.
        /// </summary>
        KeepChangesRefreshDelayed
    }

    /// <summary>
    /// Creates a property model for a definition in place of the default one, given the definition
    /// and the group manager that will own it.
    /// </summary>
    public delegate SimplePropertyModel CustomPropertyModelFactory(PropertyDefinition definition,
                                                                   SysApiPropertyGroupManager manager);
}
