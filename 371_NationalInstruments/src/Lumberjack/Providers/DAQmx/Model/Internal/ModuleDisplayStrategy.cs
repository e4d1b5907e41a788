/*
 * Builds display text for a DAQmx module from its model. It gives a full name from the product and
 * marketing names plus any accessory legend, a short name prefixed by the slot, and a name that
 * includes the chassis. The Model property casts the base hardware model, so every member needs it
 * to be a DAQmxModuleModel, or the cast throws InvalidCastException. TryGetAccessoryDescription is
 * static and takes any module model.
 */
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{

/// <summary>
/// Display strategy for devices. 
/// </summary>
internal class ModuleDisplayStrategy : DAQmxHardwareDisplayStrategy, IModuleDisplayStrategy
{
    #region Properties
        
    /// <summary>
    /// Gets <see cref="DAQmxModuleModel"/>.
    /// </summary>
    protected DAQmxModuleModel Model
    {
        get { return (DAQmxModuleModel)base.Model; }
    }

    #endregion

    #region Constructors
        
    /// <summary>
    /// Constructor for ModuleDisplayStrategy
    /// </summary>
    internal ModuleDisplayStrategy(HardwareModel hardwareModel) : base(hardwareModel)
    {
    }
        
    #endregion

    #region IDisplayStrategy implementation

    /// <inheritdoc />
    public override string DisplayName
    {
        get
        {
            // A real module with product P and marketing name M shows "P (M)". A simulated module
            // uses the localized label with the same two arguments.
            var format = Model.IsSimulated ? LocalizedStrings.SimulatedModuleLabel : "{0} ({1})";
            var displayName = string.Format(System.Globalization.CultureInfo.CurrentCulture, format, Model.ProductName, MarketingName);
            string accessoryDescription;
            if (TryGetAccessoryDescription(Model, out accessoryDescription))
            {
                displayName += " - " + accessoryDescription;
            }
            return displayName;
        }
    }

    /// <summary>
    /// Gets the accessory description for the module.
    /// </summary>
    /// <param name="moduleModel">The module.</param>
    /// <param name="accessoryDescription">the accessory description</param>
    public static bool TryGetAccessoryDescription(DAQmxModuleModel moduleModel, out string accessoryDescription)
    {
        if (!moduleModel.ShowChannelSubsystems)
        {
            // If it can't show channels, don't make a legend of the channel numbers
            accessoryDescription = string.Empty;
            return false;
        }

        // Skips connectors with no label or with the label NoAccessory. For example, connector 1
        // labelled A and connector 2 labelled NoAccessory give "(1) A".
        var labels = new List<string>();
        foreach (var model in moduleModel.ConnectorModels)
        {
            var label = model.AccessoryLabel;
            if (!string.IsNullOrEmpty(label) && label != "NoAccessory")
            {
                labels.Add(string.Format("({0}) {1}", model.ConnectorNumber, label));
            }
        }

        var accessoryLabel = string.Join(", ", labels);

        // The description is formatted even when no label was found, but the method then returns
        // false, so DisplayName appends nothing.
        accessoryDescription = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.ModuleAccessoryLabelFormat, accessoryLabel);
        return labels.Any();
    }

    /// <inheritdoc />
    public override string ShortDisplayName
    {
        get
        {
            // A slot of zero or below shows only the product name; slot 3 with product P goes
            // through the localized slot format.
            if (Model.Slot <= 0)
            {
                return Model.ProductName;
            }

            return string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.SlotFormat, Model.Slot, Model.ProductName);
        }
    }

    #endregion

    /// <inheritdoc />
    public string DisplayNameWithChassis
    {
        get
        {
            var chassis = string.IsNullOrEmpty(Model.Chassis) ? Lumberjack.Core.Resources.LocalizedStrings.UnknownChassisLabel : Model.Chassis;

            // Only slot zero takes the plain "chassis - product" form; any other value, including
            // a negative one, goes through the localized dialog format.
            if (Model.Slot == 0)
            {
                return chassis + " - " + Model.ProductName;
            }

            return string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.ModuleDialogName, chassis, Model.Slot, Model.ProductName);
        }
    }

    /// <inheritdoc />
    public string Category => Model.DeviceName;
}

}
