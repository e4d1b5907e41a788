// Stand-in for the data-logging program's core: the processing-element framework's channel bases that the DAQmx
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
    /// <summary>
    /// A channel's rate: the rate the hardware acquires at and the rate its data is streamed at (lower when the data
    /// is resampled), or no valid rate.
    /// </summary>
    public struct SampleRate : IEquatable<SampleRate>
    {
        public SampleRate(double acquiredRate, double streamedRate)
            : this(acquiredRate, streamedRate, false)
        {
        }

        private SampleRate(double acquiredRate, double streamedRate, bool isInvalid)
        {
            AcquiredRate = acquiredRate;
            StreamedRate = streamedRate;
            IsInvalid = isInvalid;
        }

        public static SampleRate Invalid => new SampleRate(double.NaN, double.NaN, true);

        public double AcquiredRate { get; }

        public double StreamedRate { get; }

        public bool IsInvalid { get; }

        public static SampleRate WithSameRate(double rate) => new SampleRate(rate, rate);

        public bool Equals(SampleRate other) => IsInvalid == other.IsInvalid && (IsInvalid || (AcquiredRate.Equals(other.AcquiredRate) && StreamedRate.Equals(other.StreamedRate)));

        public override bool Equals(object obj) => obj is SampleRate other && Equals(other);

        public override int GetHashCode() => IsInvalid ? 1 : AcquiredRate.GetHashCode() ^ (StreamedRate.GetHashCode() * 31);

        public static bool operator ==(SampleRate left, SampleRate right) => left.Equals(right);

        public static bool operator !=(SampleRate left, SampleRate right) => !left.Equals(right);
    }

    public abstract partial class SubsystemChannel : UIModel, ISubsystemChannel
    {
        public static readonly PropertySymbol UserAliasSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(UserAlias), string.Empty);

        private static readonly PropertySymbol SourceSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(Source), string.Empty);

        private static readonly PropertySymbol FullNameSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(FullName), string.Empty);

        private static readonly PropertySymbol DisabledSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(Disabled), false);

        private static readonly PropertySymbol UnitsSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(Units), string.Empty);

        private static readonly PropertySymbol ExpectedMinimumSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(ExpectedMinimum), 0d);

        private static readonly PropertySymbol ExpectedMaximumSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(ExpectedMaximum), 0d);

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
        /// <summary>The abbreviation of the units the channel's values are in.</summary>
        public string Units
        {
            get { return ImmediateValueOrDefault<string>(UnitsSymbol); }
            set { SetOrReplaceImmediateValue(UnitsSymbol, value); }
        }

        /// <summary>The messages of one category placed on the channel in its file.</summary>
        public IEnumerable<LumberjackMessage> GetMessagesForCategory(string category) =>
            System.Linq.Enumerable.Where(
                System.Linq.Enumerable.OfType<LumberjackMessage>(MessageScope?.AllMessages.GetMessages(this) ?? System.Linq.Enumerable.Empty<object>()),
                message => message.Category == category);

        /// <summary>The lowest value the channel is expected to show (displays scale to the expected range).</summary>
        public double ExpectedMinimum
        {
            get { return ImmediateValueOrDefault<double>(ExpectedMinimumSymbol); }
            set { SetOrReplaceImmediateValue(ExpectedMinimumSymbol, value); }
        }

        /// <summary>The highest value the channel is expected to show.</summary>
        public double ExpectedMaximum
        {
            get { return ImmediateValueOrDefault<double>(ExpectedMaximumSymbol); }
            set { SetOrReplaceImmediateValue(ExpectedMaximumSymbol, value); }
        }

        public bool Configured { get; set; }

        /// <summary>Whether the channel's hardware is present (not saved: discovery sets it).</summary>
        public virtual bool Available { get; set; }

        /// <summary>Whether the channel is shown to the user.</summary>
        public virtual bool IsUserVisible { get; set; } = true;

        /// <summary>The channel's row in the I/O table; none at this level.</summary>
        public virtual GroupRowPathData RowPath => null;

        /// <summary>The metadata logged with the channel's data; none at this level.</summary>
        public virtual IEnumerable<IMetadataItem> GetAllMetadata() => _metadata.ToArray();

        /// <summary>Puts the channel back to an unconfigured one: on, its units and expected range cleared (its name and
        /// source stay).</summary>
        public virtual void ResetToDefault()
        {
            Disabled = false;
            Units = string.Empty;
            ExpectedMinimum = 0;
            ExpectedMaximum = 0;
        }

        /// <summary>The channel's configuration as the host's merge script, which the stand-in does not rebuild (as
        /// collecting a configuration for a copy).</summary>
        public virtual string CreateMergeScript(bool includeComponents) =>
            throw new NotSupportedException("The host copies a channel as its merge script, which this stand-in does not rebuild.");
    }

    /// <summary>
    /// The owner of a system's subsystems: the tag of a full-name rename it makes without publishing it.
    /// </summary>
    public static partial class SourceModelSubsystemOwnerService
    {
        public const string UnpublishedFullNameRenameTransactionTag = "UnpublishedFullNameRename";
    }

    /// <summary>
    /// A channel that produces samples (an input) in its units at its sample rate.
    /// </summary>
    public partial interface IProducerSubsystemChannel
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

        public SampleRate SampleRate { get; set; }

        /// <summary>The channel's warning alarm, or null where none is set.</summary>
        public AlarmModel WarningAlarm { get; set; }

        /// <summary>The channel's critical alarm, or null where none is set.</summary>
        public AlarmModel CriticalAlarm { get; set; }
    }

    /// <summary>
    /// An alarm on a producer channel (its limits are the host's alarm feature's, which the providers don't read): the
    /// source of the alarm's messages.
    /// </summary>
    public class AlarmModel
    {
    }

    /// <summary>
    /// Names the changes of a channel's alarms.
    /// </summary>
    public static class ChannelAlarmPropertyExtensions
    {
        /// <summary>Whether a changed property is one of the channel's alarms.</summary>
        public static bool IsChannelAlarmPropertyChange(this string propertyName) =>
            propertyName == nameof(ProducerSubsystemChannel.WarningAlarm) || propertyName == nameof(ProducerSubsystemChannel.CriticalAlarm);
    }

    /// <summary>A data type that a consumer channel takes from the producer mapped to it.</summary>
    public sealed class SupportedDataType
    {
        public SupportedDataType(ValriTor supportedType)
        {
            SupportedType = supportedType;
        }

        public ValriTor SupportedType { get; }
    }

    /// <summary>
    /// A channel that consumes values (an output): the producer it is mapped to and the data types it takes.
    /// </summary>
    public partial interface IConsumerSubsystemChannel
    {
        string MappingFullName { get; }

        List<SupportedDataType> SupportedDataTypes { get; }
    }

    /// <summary>
    /// A channel that consumes values (an output).
    /// </summary>
    public abstract partial class ConsumerSubsystemChannel : SubsystemChannel, IConsumerSubsystemChannel
    {
        public const string MappingAliasName = "MappingAlias";
        public const string IsSetpointControlledName = "IsSetpointControlled";
        public const string ResetValueName = "ResetValue";
        public const string ResetValueEnabledName = "ResetValueEnabled";

        public static readonly PropertySymbol MappingAliasSymbol = ExposePropertySymbol<ConsumerSubsystemChannel>(MappingAliasName, string.Empty);
        public static readonly PropertySymbol IsSetpointControlledSymbol = ExposePropertySymbol<ConsumerSubsystemChannel>(IsSetpointControlledName, false);
        public static readonly PropertySymbol ResetValueSymbol = ExposePropertySymbol<ConsumerSubsystemChannel>(ResetValueName, 0d);
        public static readonly PropertySymbol ResetValueEnabledSymbol = ExposePropertySymbol<ConsumerSubsystemChannel>(ResetValueEnabledName, false);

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

        /// <summary>The data types a producer mapped to the channel may have (filled by the channel's kind; not saved).</summary>
        public List<SupportedDataType> SupportedDataTypes { get; } = new List<SupportedDataType>();

        /// <summary>Whether the mapped producer is one of the active system's channels.</summary>
        public bool MappedProducerCanBeUsedAsSource =>
            !string.IsNullOrEmpty(MappingFullName) && Host?.ActivePefSystemManager().GetProducerForFullName(MappingFullName) != null;

        /// <summary>Whether the channel can be given a value to return to when logging stops.</summary>
        public virtual bool IsResetValueSupported => false;

        /// <summary>Whether a new value waits for its timestamp before it is written.</summary>
        public virtual bool TimestampShouldGateTagUpdates => false;
    }
}
