using System;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    // Written new: the reset and self-test modes the plug-in's catalog items store in DiscoverySymbols.SupportedResetModes
    // and SupportedSelfTestModes (an int, read as a bit mask: non-zero means the device offers the operation). No file
    // gives their numbers: each member takes the next free bit of its enum in the order the catalog items name them; a
    // name that says no reset or no test is needed takes 0. DeviceResetModes and DeviceSelfTestModes are OR-ed into the
    // int without a cast ("each supported mode adds one flag"), so they are tables of int constants.

    /// <summary>Reset modes of the digital I/O boards.</summary>
    [Flags]
    public enum HardwareResetMode
    {
        NoResetNeeded = 0,
        NonDestructiveReset = 1,
        SoftwareResetNeeded = 2,
    }

    /// <summary>Self-test modes of the digital I/O boards.</summary>
    [Flags]
    public enum HardwareSelfTestMode
    {
        SelfTest = 1,
    }

    /// <summary>Self-test modes of the USB devices and C Series modules of the hardware model.</summary>
    [Flags]
    public enum HardwareTestMode
    {
        SelfTestNotSupported = 0,
        NoSelfTestNeeded = 0,
    }

    /// <summary>Self-test modes of the C Series modules and DAQ devices.</summary>
    [Flags]
    public enum SelfTestMode
    {
        NXMDoNotSelfTest = 0,
        DisableAndRestoreSensors = 1,
        Default = 2,
        Internal = 4,
        SelfTest = 8,
        NXMDeviceDefault = 16,
    }

    /// <summary>Reset modes of the PCI/PXI devices, OR-ed into the stored int.</summary>
    public static class DeviceResetModes
    {
        public const int NoReset = 1;
        public const int HardwareReset = 2;
        public const int Soft = 4;
    }

    /// <summary>Self-test modes of the PCI/PXI devices, OR-ed into the stored int.</summary>
    public static class DeviceSelfTestModes
    {
        public const int NoTest = 1;
        public const int EnhancedTest = 2;
        public const int Full = 4;
    }

    /// <summary>Reset modes of the PXI analog output modules.</summary>
    [Flags]
    public enum DeviceResetMode
    {
        CommitReset = 1,
    }

    /// <summary>Self-test modes of the PXI analog output modules.</summary>
    [Flags]
    public enum DeviceSelfTestMode
    {
        DigitalInitializationTest = 1,
    }

    /// <summary>Reset modes of the field DAQ devices.</summary>
    [Flags]
    public enum SupportedResetMode
    {
        Normal = 1,
    }

    /// <summary>Self-test modes of the field DAQ devices.</summary>
    [Flags]
    public enum SupportedSelfTestMode
    {
        SimpleIdentity = 1,
    }

    /// <summary>Reset modes of the M series boards.</summary>
    [Flags]
    public enum ResetModesMask
    {
        RunSelfCalibration = 1,
    }
}
