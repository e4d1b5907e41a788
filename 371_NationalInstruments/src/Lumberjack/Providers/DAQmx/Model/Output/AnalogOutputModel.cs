using System;
using System.Collections.Generic;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output
{
    /// <summary>
    /// Base class for channel outputs that generate analog output.
    /// </summary>
    public abstract class AnalogOutputModel : OutputModel
    {
        /// <summary>
        /// Unassigned minimum.
        /// </summary>
        public const double MinimumUnassignedValue = double.NegativeInfinity;

        /// <summary>
        /// The minimum output value of the <see cref="AnalogOutputModel"/>.
        /// </summary>
        public const string MinimumName = "Minimum";

        /// <summary>
        /// Unassigned maximum.
        /// </summary>
        public const double MaximumUnassignedValue = double.PositiveInfinity;

        /// <summary>
        /// The maximum output value of the <see cref="AnalogOutputModel"/>.
        /// </summary>
        public const string MaximumName = "Maximum";

        /// <summary>
        /// Symbols used to describe known <see href="PropertySymbol" /> properties.
        /// </summary>

        public static readonly PropertySymbol MinimumSymbol = ExposePropertySymbol<AnalogOutputModel>(MinimumName, MinimumUnassignedValue);

        /// <inheritdoc />
        public static readonly PropertySymbol MaximumSymbol = ExposePropertySymbol<AnalogOutputModel>(MaximumName, MaximumUnassignedValue);

        /// <summary>
        /// The measurement units of the values for the output.
        /// </summary>
        public abstract NationalInstruments.CBSCommon.MeasurementValueFormatter.Unit Units { get; }

        /// <summary>
        /// UI friendly collection of options for what the output range could be.
        /// </summary>
        /// <remarks>We'd recommend that channel outputs use the <see cref="AnalogOutputModel.Minimum"/> and <see cref="AnalogOutputModel.Maximum"/> properties for storing individual values.</remarks>
        public abstract IReadOnlyCollection<ValueAndUnit<Range<double>>> Ranges { get; }

        #region Properties

        #region Minimum

        /// <summary>
        /// Gets or sets the value of underlying <see cref="AnalogOutputModel.Minimum"/> property.
        /// </summary>
        public double Minimum
        {
            get => ImmediateValueOrDefault<double>(MinimumSymbol);
            set => SetOrReplaceImmediateValue(MinimumSymbol, value);
        }

        #endregion

        /// <inheritdoc />
        internal override void InitializeDefaults()
        {
            // Picks the widest datasheet range, e.g. 0 to 0.02 A over 0.004 to 0.02 A. Maximum is
            // set before Minimum.
            var largest = Ranges.MaxByOrDefault(r => r.Value.Maximum - r.Value.Minimum);
            Maximum = largest.Value.Maximum;
            Minimum = largest.Value.Minimum;
        }

        #region Maximum

        /// <summary>
        /// Gets or sets the value of underlying <see cref="AnalogOutputModel.Maximum"/> property.
        /// </summary>
        public double Maximum
        {
            get => ImmediateValueOrDefault<double>(MaximumSymbol);
            set => SetOrReplaceImmediateValue(MaximumSymbol, value);
        }

        #endregion
        #endregion

        /// <summary>
        /// Null when the underlying datasheet does not implement IAnalogOutputDatasheet.
        /// </summary>
        internal new IAnalogOutputDatasheet Datasheet => base.Datasheet as IAnalogOutputDatasheet;
    }
}
