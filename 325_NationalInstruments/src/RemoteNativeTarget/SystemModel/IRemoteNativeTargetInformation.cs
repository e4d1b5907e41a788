/*
 * Read-only description of a remote target: its operating system and processor, the network
 * addresses and protocol port to reach it, its model and alias names, and its login settings.
 * Nothing here lets callers change these values.
 */
using System.Collections.Generic;
using NationalInstruments.RemoteNativeTarget.DataTypes;

namespace NationalInstruments.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// Describes a remote target and how to connect to it.
    /// </summary>
    public interface IRemoteNativeTargetInformation
    {
        TargetOperatingSystem OperatingSystem { get; }

        TargetProcessor Processor { get; }

        IEnumerable<string> Addresses { get; }

        int ProtocolPort { get; }

        string ModelName { get; }

        bool IsSecure { get; }

        string Password { get; }

        string UserName { get; }

        string AliasName { get; }
    }
}
