using NationalInstruments.CommonModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Models a <see cref="ConnectorModel"/>
    /// </summary>
    public class ConnectorModel : UIModel, IPathProvider
    {
        /// <summary>
        /// Accessory identifiers that put the connector into the Unsupported state, both at model
        /// initialization and when an accessory change is detected.
        /// </summary>
        private static readonly List<ulong> _unsupportedAccessories = new List<ulong>
        {
            30120,
            30895,
        };

        /// <summary>
        /// Represents the numeric value of an invalid accecory identifier.
        /// </summary>
        public const ulong InvalidAccessoryIdentifier = 0;

        /// <summary>
        /// The name of the <see cref="AccessoryIdentifier"/> property.
        /// </summary>
        public const string AccessoryIdentifierName = nameof(AccessoryIdentifier);

        /// <summary>
        /// The PropertySymbol representing <see cref="AccessoryIdentifier"/>.
        /// This symbol exposes the default state as well.
        /// </summary>
        public static readonly PropertySymbol AccessoryIdentifierSymbol = ExposePropertySymbol<ConnectorModel>(nameof(AccessoryIdentifier), InvalidAccessoryIdentifier);

        /// <summary>
        /// The name of the <see cref="ConnectorNumber"/> property.
        /// </summary>
        public const string ConnectorNumberName = nameof(ConnectorNumber);

        /// <summary>
        /// The name of the <see cref="AccessoryState"/> property.
        /// </summary>
        public const string AccessoryStateName = nameof(AccessoryState);

        /// <summary>
        /// A string value indicating that there is no accessory attached to the connector.
        /// </summary>
        public const string NoAccessoryString = "NoAccessory";

        /// <summary>
        /// Per-connector message categories are built by appending the connector number, so
        /// clearing one connector's messages leaves the other connectors' messages untouched.
        /// </summary>
        internal const string AccessoryWarningCategory = "DAQmxAccessoryWarningCategory";
        internal const string AccessoryDisconnectedCategory = "DAQmxAccessoryDisconnectedCategory";
        private const string LocalName = "ConnectorModel";
        private const string Namespace = DAQmxModelConstants.XmlNamespace;

        /// <summary>
        /// The PropertySymbol representing the connector number. By default, returns 0.
        /// </summary>
        public static readonly PropertySymbol ConnectorNumberSymbol = UIModel.ExposePropertySymbol<ConnectorModel>(
            nameof(ConnectorNumber),
            defaultValue: 0);

        /// <summary>
        /// The PropertySymbol represeting the accessory state the model is in. By default this
        /// returns <see cref="AccessoryState.Default"/>
        /// </summary>
        public static readonly PropertySymbol AccessoryStateSymbol = UIModel.ExposeNonPersistedPropertySymbol<ConnectorModel>(
            nameof(AccessoryState),
            AccessoryState.Default);

        /// <summary>
        /// Cached from AccessoryIdentifier by InitializeModel; null whenever there is no accessory,
        /// which makes AccessoryLabel fall back to the disconnected or empty label.
        /// </summary>
        private IDatasheet _accessoryDatasheet;

        /// <summary>
        /// Constructor for <see cref="ConnectorModel"/>
        /// </summary>
        /// <param name="connectorNumber">The connector number on the device.</param>
        /// <param name="accessoryIdentifier">The discovered accessory identifier on the device.</param>
        protected ConnectorModel(uint connectorNumber, ulong accessoryIdentifier)
        {
            ConnectorNumber = connectorNumber;
            AccessoryIdentifier = accessoryIdentifier;
            AccessoryState = AccessoryState.Default;
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(LocalName, Namespace);
        
        /// <summary>
        /// Creates a <see cref="ConnectorModel"/> when deserializing the model from xml.
        /// </summary>
        /// <param name="info">The <see cref="IElementCreateInfo"/> which contains information about the element being parsed and the host.</param>
        /// <returns>The created <see cref="ConnectorModel"/> deserialized from xml.</returns>
        [XmlParserFactoryMethod(LocalName, Namespace)]
        public static ConnectorModel Create(IElementCreateInfo info)
        {
            // Connector number and identifier start at their defaults here; persisted values are
            // expected to be applied over them while the element is parsed.
            return Create(info, 0, InvalidAccessoryIdentifier);
        }

        /// <summary>
        /// Creates a <see cref="ConnectorModel"/>
        /// </summary>
        /// <param name="info"> The model creation data.</param>
        /// <param name="connectorNumber">The connector number on the device.</param>
        /// <param name="accessoryIdentifier">The discovered accessory identifier on the device.</param>
        /// <returns>The created <see cref="ConnectorModel"/>.</returns>
        internal static ConnectorModel Create(IElementCreateInfo info, uint connectorNumber, ulong accessoryIdentifier = InvalidAccessoryIdentifier)
        {
            var connectorModel = new ConnectorModel(connectorNumber, accessoryIdentifier);
            connectorModel.Initialize(info);
            return connectorModel;
        }

        /// <summary>
        /// Inittializes the model state when the model is created or the module is changed.
        /// </summary>
        public void InitializeModel()
        {
            // Zero is the "no accessory" identifier, so no datasheet lookup is attempted and the
            // label falls back to other sources.
            if (!HasAccessory)
            {
                _accessoryDatasheet = null;
                return;
            }
            // The hardware identifier takes a uint, so unchecked truncates the 64-bit identifier
            // to its low 32 bits rather than throwing on overflow.
            var accessoryID = new HardwareIdentifier(unchecked((uint)AccessoryIdentifier), string.Empty);
            _accessoryDatasheet = DatasheetFactoryManager.Instance.DatasheetFactory.CreateAnalogInputDatasheet(accessoryID);

            // Only ever sets Unsupported here; a state that is already set is never cleared back
            // to Default by this method.
            if (_unsupportedAccessories.Contains(AccessoryIdentifier))
            {
                AccessoryState = AccessoryState.Unsupported;
            }
        }

        /// <summary>
        /// Gets a <see cref="DAQmxModuleModel"/> that this <see cref="ConnectorModel"/> resides on.
        /// </summary>
        public DAQmxModuleModel ModuleModel
        {
            get
            {
                DAQmxModuleModel moduleModel;
                using (AcquireModelReadLock())
                {
                    moduleModel = this.GetFirstAncestorOfType<DAQmxModuleModel>();
                }
                return moduleModel;
            }
        }

        /// <summary>
        /// Indicates if this <see cref="ConnectorModel"/> has an accessory attached.
        /// </summary>
        public bool HasAccessory => AccessoryIdentifier != InvalidAccessoryIdentifier;

        /// <summary>
        /// Indicates if there should be an accessory change warning on this <see cref="ConnectorModel"/>.
        /// </summary>
        public bool HasAccessoryWarning
        {
            get
            {
                // A warning while no test session runs; the same add/replace turns into an error
                // in HasAccessoryError once a session is running, so the two are mutually
                // exclusive.
                if (!AccessoryAddedOrReplaced)
                {
                    return false;
                }

                return !Host.IsTestSessionRunning();
            }
        }

        /// <summary>
        /// Indicates if there is any accessory error on this <see cref="ConnectorModel"/>.
        /// </summary>
        public bool HasAccessoryError
        {
            get
            {
                // Unsupported is an error regardless of whether a test session is running.
                if (AccessoryUnsupported)
                {
                    return true;
                }

                if (!AccessoryAddedOrReplaced)
                {
                    return false;
                }

                return Host.IsTestSessionRunning();
            }
        }

        /// <summary>
        /// Gets the warning label that describes the current <see cref="AccessoryState"/>.
        /// </summary>
        public string AccessoryWarningLabel
        {
            get
            {
                if (AccessoryState == AccessoryState.Added)
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AccessoryAdded, AccessoryLabel);
                }
                else if (AccessoryState == AccessoryState.Replaced)
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AccessoryReplaced, AccessoryLabel, DisconnectedAccessoryLabel);
                }
                else if (AccessoryUnsupported)
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AccessoryUnsupported, AccessoryLabel);
                }
                // Disconnected and Default states produce no warning label.
                return string.Empty; //default
            }
        }

        /// <summary>
        /// Determines if the accessory is added or if it's replaced.
        /// </summary>
        /// <remarks>
        /// If this value is true and <see cref="HasAccessoryError"/> is true, the accessory change error has occured on the connector (e.g., add/replace).
        /// If this value is true and <see cref="HasAccessoryError"/> is false, the accessory change warning has occured on the connector (e.g., add/replace).
        /// </remarks>
        public bool AccessoryAddedOrReplaced => AccessoryState == AccessoryState.Added || AccessoryState == AccessoryState.Replaced;

        /// <summary>
        /// Determines if the accessory is unsupported by this connector's parent DAQmx device.
        /// </summary>
        public bool AccessoryUnsupported => AccessoryState == AccessoryState.Unsupported;

        /// <summary>
        /// Gets the <see cref="GroupPathData"/> for the associated <see cref="ConnectorModel"/>.
        /// </summary>
        public GroupPathData Path
        {
            get
            {
                GroupPathData modulePath = ModuleModel.Path;
                // With no accessory label, the connector shares the module path instead of adding
                // an entry of its own.
                if (!string.IsNullOrEmpty(AccessoryLabel))
                {
                    return GetGroupPathForAccessory(modulePath);
                }
                return modulePath;
            }
        }

        /// <summary>
        /// Gets the ulong representing the discovered serial of the accessory attached to this connector.
        /// </summary>
        public ulong AccessoryIdentifier
        {
            get { return ImmediateValueOrDefault<ulong>(AccessoryIdentifierSymbol); }
            set { SetOrReplaceImmediateValue(AccessoryIdentifierSymbol, value); }
        }

        /// <summary>
        /// Gets the connector number of the attached accessory.
        /// </summary>
        public uint ConnectorNumber
        {
            get { return ImmediateValueOrDefault<uint>(ConnectorNumberSymbol); }
            set { SetOrReplaceImmediateValue(ConnectorNumberSymbol, value); }
        }

        /// <summary>
        /// Returns the <see cref="GroupPathData"/> for the accessory.
        /// </summary>
        /// <param name="moduleGroupPath">The module's group path.</param>
        public GroupPathData GetGroupPathForAccessory(GroupPathData moduleGroupPath)
        {
            var accessoryStateString = AccessoryState.ToString();
            // The state is part of the entry name, so the same connector gets a different path
            // after a state change; for example connector 2 in state Replaced with label "X" gives
            // "2_Replaced_X".
            var entryName = $"{ConnectorNumber.ToString(CultureInfo.InvariantCulture)}_{accessoryStateString}_{AccessoryLabel}";
            return new GroupPathData(moduleGroupPath, entryName);
        }

        /// <summary>
        /// Gets the label of the accessory based on the discovered serial or null if there is no accessory attached.
        /// </summary>
        public string AccessoryLabel
        {
            get
            {
                // Checked first so a disconnected accessory still shows its old label even though
                // AccessoryIdentifier is already zero and the datasheet is null.
                if (AccessoryDisconnected)
                {
                    // Early return if the accessory is disconnected because we want to be able to show disconnected state even when in discovery mode.
                    return DisconnectedAccessoryLabel;
                }

                if (_accessoryDatasheet != null)
                {
                    return _accessoryDatasheet.DeviceName.FormatAccessoryLabel();
                }

                // Only this module type shows an explicit "no accessory" label; every other module
                // returns an empty label, which keeps the connector out of the group path.
                if (ModuleModel != null && ModuleModel.Is9218())
                {
                    return ConnectorModel.NoAccessoryString;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the <see cref="AccessoryState"/> of this <see cref="ConnectorModel"/>
        /// </summary>
        public AccessoryState AccessoryState
        {
            get { return ImmediateValueOrDefault<AccessoryState>(AccessoryStateSymbol); }
            set { SetOrReplaceImmediateValue(AccessoryStateSymbol, value); }
        }

        /// <summary>
        /// Gets the <see cref="ulong"/> value representing the identifier of the accessory disconnected from this <see cref="ConnectorModel"/>.
        /// If the model is not in the disconnected state, returns 0.
        /// </summary>
        public ulong DisconnectedAccessoryIdentifier { get; private set; }

        /// <summary>
        /// Gets the <see cref="string"/> value representing the identifier of the accessory disconnected from this <see cref="ConnectorModel"/>.
        /// If the model is not in the disconnected state, returns <see cref="string.Empty"/>
        /// </summary>
        public string DisconnectedAccessoryLabel { get; private set; }

        /// <summary>
        /// Gets the accessory description for the accessory with the discovered identifier.
        /// </summary>
        /// <returns>If this <see cref="ConnectorModel"/> has no accessory attached will return <see cref="string.Empty"/>.</returns>
        public string AccessoryDescription
        {
            get
            {
                if (AccessoryDisconnected)
                {
                    return DAQmxHardwareDisplayStrategy.GetAccessoryDescription(DisconnectedAccessoryIdentifier);
                }
                if (!HasAccessory)
                {
                    return string.Empty;
                }
                return DAQmxHardwareDisplayStrategy.GetAccessoryDescription(AccessoryIdentifier);
            }
        }

        /// <summary>
        /// Returns if the accessory is disconnected from the connector or not
        /// </summary>
        public bool AccessoryDisconnected
        {
            get
            {
                return AccessoryState == AccessoryState.Disconnected;
            }
        }

        /// <summary>
        /// Initiates the process of removing a disconnected accessory or accepting a changed accessory.
        /// </summary>
        public void RemoveOrAcceptAccessory()
        {
            // Clears the remembered disconnected accessory as well, so a later reconnect of that
            // identifier is no longer treated as a reconnection.
            AccessoryState = AccessoryState.Default;
            DisconnectedAccessoryIdentifier = InvalidAccessoryIdentifier;
            DisconnectedAccessoryLabel = string.Empty;
        }

        /// <summary>
        /// Updates the accessory information on the connector when a session reservation has been created or the accessory changed.
        /// </summary>
        /// <param name="moduleHardwareInformation">The information from the cRIO or RMI </param>
        /// <param name="configuredChannels">Indicates if the connector has configured channels in it.</param>
        /// <return>Returns true if there was an accessory added, removed or replaced; or false otherwise.</return>
        public bool TryUpdateAccessoryInformation(HardwareInformation moduleHardwareInformation, bool configuredChannels)
        {
            var newAccessoryIdentifier = moduleHardwareInformation.GetAccessoryIdentifier(ConnectorNumber);
            // Any identifier that has not changed, including zero staying zero, leaves the state
            // untouched and reports no change.
            if (newAccessoryIdentifier.Equals(AccessoryIdentifier))
            {
                // Connector still doesn't have any accessory.
                return false;
            }

            // Without plug-and-play support, only the identifier is refreshed and AccessoryState
            // is left as it was.
            if (moduleHardwareInformation.SupportsPlugAndPlayAccessories)
            {
                // Must run before AccessoryIdentifier is overwritten, because the state transition
                // compares against the old identifier and label.
                UpdateAccessoryState(newAccessoryIdentifier, configuredChannels);
            }
            AccessoryIdentifier = newAccessoryIdentifier;

            //The accessory has changed and the display name needs to be updated.
            InitializeModel();

            return true;
        }

        private void UpdateAccessoryState(ulong newAccessoryIdentifier, bool configuredChannelsInConnector)
        {
            // Unsupported takes precedence over every other transition, including replacements on
            // configured connectors.
            if (_unsupportedAccessories.Contains(newAccessoryIdentifier))
            {
                AccessoryState = AccessoryState.Unsupported;
                return;
            }
            
            // Leaving the Unsupported state resets to Default rather than reporting Added or
            // Replaced.
            if (AccessoryUnsupported && !_unsupportedAccessories.Contains(newAccessoryIdentifier))
            {
                AccessoryState = AccessoryState.Default;
                return;
            }

            var isNewAccessorySupported = newAccessoryIdentifier != InvalidAccessoryIdentifier;
            // A previous accessory counts as present when one is attached now or one was
            // remembered as disconnected, and the new identifier must be nonzero.
            var hasSupportedAccessory = (AccessoryIdentifier != InvalidAccessoryIdentifier || AccessoryDisconnected) && isNewAccessorySupported;
            var reconnectedDisconnectedAccessory  = hasSupportedAccessory && newAccessoryIdentifier == DisconnectedAccessoryIdentifier;
            // A connector without configured channels never warns, and plugging the previously
            // disconnected accessory back in simply restores Default.
            if (!configuredChannelsInConnector || reconnectedDisconnectedAccessory)
            {
                AccessoryState = AccessoryState.Default;
            }
            else if (hasSupportedAccessory)
            {
                // When the old accessory was already disconnected, its remembered identifier and
                // label are kept rather than replaced with the empty current ones.
                if (!AccessoryDisconnected)
                {
                    DisconnectedAccessoryIdentifier = AccessoryIdentifier;
                    DisconnectedAccessoryLabel = AccessoryLabel;
                }

                AccessoryState = AccessoryState.Replaced;
            }
            else if (HasAccessory && !isNewAccessorySupported)
            {
                //The accessory has been disconnected, but together with another the connector is in the Added state.
                //Therefore we should set it to default as we no longer want to have it's messages.
                if (AccessoryState == AccessoryState.Added)
                {
                    AccessoryState = AccessoryState.Default;
                }
                //The accessory has been purely disconnected.
                else
                {
                    DisconnectedAccessoryIdentifier = AccessoryIdentifier;
                    DisconnectedAccessoryLabel = AccessoryLabel;
                    AccessoryState = AccessoryState.Disconnected;
                }
            }
            else if (isNewAccessorySupported)
            {
                AccessoryState = AccessoryState.Added;
            }
        }

        /// <summary>
        /// Reports if accessory disconnect/warning is needed for this model.
        /// </summary>
        /// <param name="context">The message context.</param>
        /// <returns>True if the model was created with an accessory and has a disconnected, warning or unsupported state; returns false otherwise.</returns>
        public bool ReportAccessoryMessageIfNeeded(IMessageContext context)
        {
            var accessoryDisconnectedCategory = $"{AccessoryDisconnectedCategory}{ConnectorNumber.ToString(CultureInfo.InvariantCulture)}";
            var accessoryWarningCategory = $"{AccessoryWarningCategory}{ConnectorNumber.ToString(CultureInfo.InvariantCulture)}";
            // Both categories are always cleared first, so a state that returns false leaves no
            // stale messages behind.
            context.ClearMessagesByCategory(ModuleModel, accessoryWarningCategory, nameof(ReportAccessoryMessageIfNeeded));
            context.ClearMessagesByCategory(ModuleModel, accessoryDisconnectedCategory, nameof(ReportAccessoryMessageIfNeeded));

            // Remove accessory information from a module if it is discovery mode.
            var isAvailable = ModuleModel?.Available ?? false;
            // Default state or an unavailable module reports nothing; an unavailable module is
            // treated as discovery mode.
            if (AccessoryState == AccessoryState.Default || !isAvailable)
            {
                return false;
            }
            else if (AccessoryAddedOrReplaced)
            {
                var severity = HasAccessoryError ? MessageSeverity.Error : MessageSeverity.Warning;
                
                var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AccessoryWarningMessage, AccessoryWarningLabel, ModuleModel.ProductName);
                context.ReportMessage(ModuleModel, accessoryWarningCategory, ModuleModel, 0, message, severity, nameof(ReportAccessoryMessageIfNeeded));

                // Returns true only for the error case; a plain warning returns false even though
                // a message was reported.
                return HasAccessoryError;
            }
            else if (AccessoryDisconnected)
            {
                var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AccessoryDisconnectedMessage, AccessoryLabel, ModuleModel.ProductName);
                context.ReportMessage(ModuleModel, accessoryDisconnectedCategory, ModuleModel, 0, message, MessageSeverity.Warning, nameof(ReportAccessoryMessageIfNeeded));
            }
            else if (AccessoryUnsupported)
            {
                var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AccessoryUnsupported, AccessoryLabel);
                context.ReportMessage(ModuleModel, accessoryWarningCategory, ModuleModel, 0, message, MessageSeverity.Error, nameof(ReportAccessoryMessageIfNeeded));
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the <see cref="IReadOnlyCollection{T}"/> of property names that will affect the model's path name.
        /// </summary>
        public IReadOnlyCollection<string> PropertiesCausingPathNameChange => new string[] { AccessoryStateName, ConnectorNumberName, AccessoryIdentifierName };

        /// <summary>
        /// Called when a property that affects path name changes. Invalidates the model's path name so it may be recalculated.
        /// </summary>
        public void InvalidatePath()
        {
            // The connector has no path of its own to cache, so invalidating the module path
            // forces the connector entry to be recomputed.
            ModuleModel.InvalidatePath();
        }
    }
}
