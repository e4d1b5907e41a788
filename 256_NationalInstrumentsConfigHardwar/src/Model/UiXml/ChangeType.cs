using System.Windows;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Config.Hardware.Model.UiXml;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// All of the changes that a message target can support.
    /// </summary>
    public enum ChangeType
    {
        /// <summary>Change the visible state of the message.</summary>
        Visible,

        /// <summary>Change the writable state of the message.</summary>
        Writable,

        /// <summary>Change the IsEnabled state of the message.</summary>
        IsEnabled,

        /// <summary>Change the display caption of the message.</summary>
        Caption,

        /// <summary>Change the severity of the message, always MessageSeverity.Error by default.</summary>
        Severity
    }
}
