// Stand-in for the data-logging program's core (D21): the processing-element framework's channel bases that the DAQmx
// provider's (371) and the calculated-channel provider's (372) channel models derive from, written from their calls only.
using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Hmi.Core.SystemReflection;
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
    public abstract class SubsystemChannel : UIModel, ISubsystemChannel
    {
        private static readonly PropertySymbol UserAliasSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(UserAlias), string.Empty);

        private static readonly PropertySymbol SourceSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(Source), string.Empty);

        private static readonly PropertySymbol FullNameSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(FullName), string.Empty);

        private static readonly PropertySymbol DisabledSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(Disabled), false);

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

        /// <summary>The channel's name in the system (unique among the system's channels).</summary>
        public string FullName
        {
            get { return ImmediateValueOrDefault<string>(FullNameSymbol); }
            set { SetOrReplaceImmediateValue(FullNameSymbol, value); }
        }

        /// <summary>Whether the user turned the channel off.</summary>
        public bool Disabled
        {
            get { return ImmediateValueOrDefault<bool>(DisabledSymbol); }
            set { SetOrReplaceImmediateValue(DisabledSymbol, value); }
        }

        /// <summary>Whether the channel is set up to run (not saved: the provider works it out).</summary>
        public bool Configured { get; set; }

        /// <summary>Whether the channel's hardware is present (not saved: discovery sets it).</summary>
        public virtual bool Available { get; set; }

        /// <summary>Whether the channel is shown to the user.</summary>
        public virtual bool IsUserVisible { get; set; } = true;

        /// <summary>The channel's row in the I/O table; none at this level.</summary>
        public virtual GroupRowPathData RowPath => null;

        /// <summary>The metadata logged with the channel's data; none at this level.</summary>
        public virtual IEnumerable<IMetadataItem> GetAllMetadata() => Array.Empty<IMetadataItem>();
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
        public const string MappingAliasName = "MappingAlias";
        public const string IsSetpointControlledName = "IsSetpointControlled";
        public const string ResetValueName = "ResetValue";
        public const string ResetValueEnabledName = "ResetValueEnabled";

        public static readonly PropertySymbol MappingAliasSymbol = ExposePropertySymbol<ConsumerSubsystemChannel>(MappingAliasName, string.Empty);
        private static readonly PropertySymbol IsSetpointControlledSymbol = ExposePropertySymbol<ConsumerSubsystemChannel>(IsSetpointControlledName, false);
        private static readonly PropertySymbol ResetValueSymbol = ExposePropertySymbol<ConsumerSubsystemChannel>(ResetValueName, 0d);
        private static readonly PropertySymbol ResetValueEnabledSymbol = ExposePropertySymbol<ConsumerSubsystemChannel>(ResetValueEnabledName, false);

        protected ConsumerSubsystemChannel()
        {
        }

        protected ConsumerSubsystemChannel(string userAlias, string source, ValriTor type)
            : base(userAlias, source, type)
        {
        }

        /// <summary>An output whose data type its kind gives (none at this level).</summary>
        protected ConsumerSubsystemChannel(string userAlias, string source)
            : base(userAlias, source, default(ValriTor))
        {
        }

        /// <summary>The full name of the producer whose values the channel takes (saved as its mapping).</summary>
        public string MappingFullName
        {
            get { return ImmediateValueOrDefault<string>(MappingAliasSymbol); }
            set { SetOrReplaceImmediateValue(MappingAliasSymbol, value); }
        }

        /// <summary>Whether the channel takes its values from a setpoint instead of a producer (saved).</summary>
        public bool IsSetpointControlled
        {
            get { return ImmediateValueOrDefault<bool>(IsSetpointControlledSymbol); }
            set { SetOrReplaceImmediateValue(IsSetpointControlledSymbol, value); }
        }

        /// <summary>The value written when logging stops, where <see cref="ResetValueEnabled"/> (saved).</summary>
        public double ResetValue
        {
            get { return ImmediateValueOrDefault<double>(ResetValueSymbol); }
            set { SetOrReplaceImmediateValue(ResetValueSymbol, value); }
        }

        /// <summary>Whether the reset value is written when logging stops (saved).</summary>
        public bool ResetValueEnabled
        {
            get { return ImmediateValueOrDefault<bool>(ResetValueEnabledSymbol); }
            set { SetOrReplaceImmediateValue(ResetValueEnabledSymbol, value); }
        }

        /// <summary>The reset value a new channel starts with.</summary>
        protected virtual double DefaultResetValue => 0d;

        /// <summary>Whether the mapped producer is one of the active system's channels.</summary>
        public bool MappedProducerCanBeUsedAsSource =>
            !string.IsNullOrEmpty(MappingFullName) && Host?.ActivePefSystemManager().GetProducerForFullName(MappingFullName) != null;

        /// <summary>Whether the channel can be given a value to return to when logging stops.</summary>
        public virtual bool IsResetValueSupported => false;

        /// <summary>Whether a new value waits for its timestamp before it is written.</summary>
        public virtual bool TimestampShouldGateTagUpdates => false;
    }
}
