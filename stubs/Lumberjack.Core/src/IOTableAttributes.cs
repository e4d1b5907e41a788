// Stand-in for the data-logging program's core: the I/O table's columns of a channel's row (its source, its name, a
// text, its live value) and the factories the providers add them through, written from the calls of the DAQmx (371)
// and calculated-channel (372) providers' channel view models only. The live value shows the last value handed to the
// column; the host's running system, which pushes a tag's values, is absent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.IOTable;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

namespace NationalInstruments.IOTable
{
    /// <summary>A column of a channel's row that shows a text.</summary>
    public class StringAttributeViewModel : BaseAttributeViewModel, IIOStringAttributeViewModel
    {
        private string _currentValue = string.Empty;

        public StringAttributeViewModel(string name)
            : base(name)
        {
        }

        public string CurrentValue
        {
            get { return _currentValue; }
            set
            {
                if (_currentValue != value)
                {
                    _currentValue = value;
                    OnPropertyChanged(nameof(CurrentValue));
                    OnPropertyChanged(nameof(CurrentValueAsObject));
                }
            }
        }

        public override object CurrentValueAsObject
        {
            get { return CurrentValue; }
            set { CurrentValue = value as string; }
        }

        public override Type ValueType => typeof(string);
    }

    /// <summary>The I/O table's columns that every channel's row shows.</summary>
    public static class IOAttributeFactory
    {
        /// <summary>The column's name of the channel's source.</summary>
        public const string SourceAttributeName = "Source";

        /// <summary>Adds the read-only column that shows where the channel's values come from.</summary>
        public static StringAttributeViewModel AddSourceAttribute(BaseIOChannelViewModel channel, string source)
        {
            var attribute = new StringAttributeViewModel(SourceAttributeName) { CurrentValue = source, IsReadOnly = true };
            channel.AddAttribute(attribute);
            return attribute;
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    /// <summary>
    /// The column of a channel's name: shows the channel's full name; a name typed in renames the channel, in a
    /// transaction, to the nearest name no other channel of the system holds.
    /// </summary>
    public class FullNameAttributeViewModel : BaseAttributeViewModel
    {
        public FullNameAttributeViewModel(string name, SubsystemChannel channel)
            : base(name)
        {
            Channel = channel;
        }

        public SubsystemChannel Channel { get; }

        public override object CurrentValueAsObject
        {
            get { return Channel.FullName; }
            set
            {
                var name = value as string;
                if (string.IsNullOrWhiteSpace(name) || name == Channel.FullName)
                {
                    return;
                }
                using (var transaction = Channel.TransactionManager.BeginTransaction("Rename channel"))
                {
                    Channel.FullName = Channel.Host.ActivePefSystemManager().GetValidAndUniqueFullName(name, Channel.FullName);
                    transaction.Commit();
                }
                OnPropertyChanged(nameof(CurrentValueAsObject));
            }
        }

        public override Type ValueType => typeof(string);
    }

    /// <summary>The units a live value column shows a double value in.</summary>
    public class DoubleAttributeViewModel
    {
        public DoubleAttributeViewModel(IUnits units)
        {
            Units = units;
        }

        /// <summary>The units (copied into in place when the channel's units change).</summary>
        public IUnits Units { get; }

        /// <summary>The value's text with its units.</summary>
        public string Format(double value) =>
            DoubleValueFormatter.CreateDefault(Units, true).FormatValueWithUnit(value, new ValuePresenterArgs(CultureInfo.CurrentCulture));
    }

    /// <summary>
    /// The live value column of a channel's row: the last value of the channel's tag (the tag goes by the channel's
    /// full name), shown through the column's text for a value; empty until a value arrives.
    /// </summary>
    public class TagAttributeViewModel : BaseAttributeViewModel
    {
        private readonly Func<double, string> _valueToText;
        private object _value;

        public TagAttributeViewModel(string name, ICompositionHost host, string tagFullName, Func<double, string> valueToText, DoubleAttributeViewModel doubleAttributeViewModel = null)
            : base(name)
        {
            Host = host;
            TagFullName = tagFullName;
            DoubleAttributeViewModel = doubleAttributeViewModel;
            _valueToText = valueToText ?? doubleAttributeViewModel.Format;
        }

        public ICompositionHost Host { get; }

        public string TagFullName { get; }

        /// <summary>The units of a numeric live value; null for a column of named values.</summary>
        public DoubleAttributeViewModel DoubleAttributeViewModel { get; }

        /// <summary>The value's text; a value set is the tag's new value.</summary>
        public override object CurrentValueAsObject
        {
            get { return _value == null ? string.Empty : _valueToText(Convert.ToDouble(_value, CultureInfo.InvariantCulture)); }
            set
            {
                _value = value;
                OnPropertyChanged(nameof(CurrentValueAsObject));
            }
        }

        public override Type ValueType => typeof(string);
    }

    /// <summary>The I/O table's columns of a channel's name and live value.</summary>
    public static class ChannelSpecIOAttributeFactory
    {
        public const string ChannelNameAttributeName = "Channel Name";

        public const string LiveValueAttributeName = "Live Value";

        /// <summary>Adds the column of the channel's name.</summary>
        public static FullNameAttributeViewModel AddChannelNameAttribute(BaseIOChannelViewModel channelViewModel, SubsystemChannel channel)
        {
            var attribute = new FullNameAttributeViewModel(ChannelNameAttributeName, channel);
            channelViewModel.AddAttribute(attribute);
            return attribute;
        }

        /// <summary>Adds the live value column of a numeric channel, in the channel's units as they are given.</summary>
        public static TagAttributeViewModel AddLiveDoubleUnscaledValueAttribute(BaseIOChannelViewModel channelViewModel, ICompositionHost host, string fullName, string units)
        {
            var attribute = new TagAttributeViewModel(LiveValueAttributeName, host, fullName, null, new DoubleAttributeViewModel(new UnscaledCustomUnits(units ?? string.Empty)))
            {
                IsReadOnly = true
            };
            channelViewModel.AddAttribute(attribute);
            return attribute;
        }

        /// <summary>Adds the live value column of a channel whose values have names (a value without a name shows its text).</summary>
        public static TagAttributeViewModel AddLiveValueEnumAttribute(BaseIOChannelViewModel channelViewModel, IEnumerable<KeyValuePair<double, string>> valuePairs, ICompositionHost host, string fullName, Func<double, string> valueToText)
        {
            var names = valuePairs.ToList();
            Func<double, string> text = value => names.Where(p => p.Key == value).Select(p => p.Value).FirstOrDefault() ?? valueToText(value);
            var attribute = new TagAttributeViewModel(LiveValueAttributeName, host, fullName, text) { IsReadOnly = true };
            channelViewModel.AddAttribute(attribute);
            return attribute;
        }
    }
}
