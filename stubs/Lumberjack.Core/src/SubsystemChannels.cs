// Stand-in for the data-logging program's core (D21): the processing-element framework's channel bases that the DAQmx
// provider's (371) and the calculated-channel provider's (372) channel models derive from, written from their calls only.
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// The rate of a channel's samples: a rate in hertz, the rate of the acquisition it follows, or none known yet.
    /// </summary>
    public struct SampleRate : IEquatable<SampleRate>
    {
        private SampleRate(double value, bool isAcquiredRate, bool isInvalid)
        {
            Value = value;
            IsAcquiredRate = isAcquiredRate;
            IsInvalid = isInvalid;
        }

        public static SampleRate Invalid => new SampleRate(0, false, true);

        public static SampleRate AcquiredRate => new SampleRate(0, true, false);

        public double Value { get; }

        public bool IsAcquiredRate { get; }

        public bool IsInvalid { get; }

        public static SampleRate WithSameRate(double rate) => new SampleRate(rate, false, false);

        public bool Equals(SampleRate other) => Value.Equals(other.Value) && IsAcquiredRate == other.IsAcquiredRate && IsInvalid == other.IsInvalid;

        public override bool Equals(object obj) => obj is SampleRate other && Equals(other);

        public override int GetHashCode() => Value.GetHashCode() ^ (IsAcquiredRate ? 1 : 0) ^ (IsInvalid ? 2 : 0);

        public static bool operator ==(SampleRate left, SampleRate right) => left.Equals(right);

        public static bool operator !=(SampleRate left, SampleRate right) => !left.Equals(right);
    }

    /// <summary>
    /// A channel of a subsystem (an element of the system document): its user alias and the hardware source it reads or writes.
    /// </summary>
    public abstract class SubsystemChannel : UIModel
    {
        private static readonly PropertySymbol UserAliasSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(UserAlias), string.Empty);

        private static readonly PropertySymbol SourceSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(Source), string.Empty);

        protected SubsystemChannel()
        {
        }

        protected SubsystemChannel(string userAlias, string source, ValriTor type)
        {
            UserAlias = userAlias;
            Source = source;
            DataType = type;
        }

        public string UserAlias
        {
            get { return ImmediateValueOrDefault<string>(UserAliasSymbol); }
            set { SetOrReplaceImmediateValue(UserAliasSymbol, value); }
        }

        public string Source
        {
            get { return ImmediateValueOrDefault<string>(SourceSymbol); }
            set { SetOrReplaceImmediateValue(SourceSymbol, value); }
        }

        public ValriTor DataType { get; protected set; }
    }

    /// <summary>
    /// A channel that produces samples (an input) in its units at its sample rate.
    /// </summary>
    public interface IProducerSubsystemChannel
    {
        SampleRate SampleRate { get; }
    }

    public abstract class ProducerSubsystemChannel : SubsystemChannel, IProducerSubsystemChannel
    {
        protected ProducerSubsystemChannel()
        {
        }

        protected ProducerSubsystemChannel(string userAlias, string source, ValriTor type, string units, SampleRate sampleRate)
            : base(userAlias, source, type)
        {
            Units = units;
            SampleRate = sampleRate;
        }

        public string Units { get; set; }

        public SampleRate SampleRate { get; set; }
    }

    /// <summary>
    /// A channel that consumes values (an output).
    /// </summary>
    public abstract class ConsumerSubsystemChannel : SubsystemChannel
    {
        protected ConsumerSubsystemChannel()
        {
        }

        protected ConsumerSubsystemChannel(string userAlias, string source, ValriTor type)
            : base(userAlias, source, type)
        {
        }
    }
}
