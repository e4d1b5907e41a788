// Stand-in for the IVI Foundation's IVI.NET shared components (Ivi.Driver): the driver interfaces, with the members
// the tree's drivers implement or call.
using System;

namespace Ivi.Driver
{
    /// <summary>The inherent capabilities every IVI.NET driver session has.</summary>
    public interface IIviDriver
    {
        IIviDriverOperation DriverOperation { get; }

        IIviDriverIdentity Identity { get; }

        IIviDriverUtility Utility { get; }

        void Close();
    }

    /// <summary>Identifies a software component (a driver or a shared component).</summary>
    public interface IIviComponentIdentity
    {
        string Description { get; }

        string Revision { get; }

        string Vendor { get; }
    }

    /// <summary>Identifies the driver and the instrument it controls.</summary>
    public interface IIviDriverIdentity : IIviComponentIdentity
    {
        string Identifier { get; }

        string InstrumentFirmwareRevision { get; }

        string InstrumentManufacturer { get; }

        string InstrumentModel { get; }

        int SpecificationMajorVersion { get; }

        int SpecificationMinorVersion { get; }

        string[] GetGroupCapabilities();

        string[] GetSupportedInstrumentModels();
    }

    /// <summary>The driver's operating options and the events it raises.</summary>
    public interface IIviDriverOperation
    {
        event EventHandler<CoercionEventArgs> Coercion;

        event EventHandler<WarningEventArgs> Warning;

        event EventHandler<InterchangeCheckWarningEventArgs> InterchangeCheckWarning;

        bool Cache { get; set; }

        string DriverSetup { get; }

        string IOResourceDescriptor { get; }

        string LogicalName { get; }

        bool QueryInstrumentStatus { get; set; }

        bool RangeCheck { get; set; }

        bool Simulate { get; set; }

        void InvalidateAllAttributes();

        void ResetInterchangeCheck();
    }

    /// <summary>The driver's utility operations.</summary>
    public interface IIviDriverUtility
    {
        void Disable();

        ErrorQueryResult ErrorQuery();

        IIviDriverLock Lock();

        IIviDriverLock Lock(PrecisionTimeSpan maxTime);

        void Reset();

        void ResetWithDefaults();

        SelfTestResult SelfTest();
    }

    /// <summary>A lock taken on a driver session; disposing it releases the lock.</summary>
    public interface IIviDriverLock : IDisposable
    {
        void Unlock();
    }

    /// <summary>Names one instance of a repeated capability (a channel, an output).</summary>
    public interface IIviRepeatedCapabilityIdentification
    {
        string Name { get; }
    }

    /// <summary>The instances of a repeated capability, by name.</summary>
    public interface IIviRepeatedCapabilityCollection<T> : System.Collections.Generic.IEnumerable<T>
    {
        int Count { get; }

        T this[string name] { get; }
    }
}
