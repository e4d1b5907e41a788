/*
 * Shows a bridge offset property as read-only display text: each element's underlying value is
 * formatted as volts with its unit, and any write throws. One creator instance is held statically
 * and returned by GetCreator, and the property framework uses it to build this model.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class BridgeOffsetSymbolDataModel : DialogUIModelPropertySymbolDataModel
    {
        private readonly DoubleValueFormatter _valueFormatter;
        /// <summary>
        /// Built once when the model is created, so the culture current at that moment is the one
        /// used for every later format call.
        /// </summary>
        private readonly ValuePresenterArgs _valuePresenterArgs = new ValuePresenterArgs(null, CultureInfo.CurrentCulture);

        public BridgeOffsetSymbolDataModel(IEnumerable<Element> models, PropertySymbol electricalPointPropertySymbol)
            : base(models, electricalPointPropertySymbol)
        {
            _valueFormatter = new DoubleValueFormatter(DoubleFormattingMode.Normal, 5, false, new MetricUnits(Unit.Volts, false), true);
            // The formatter is frozen right after setup and is not reconfigured afterwards, so the
            // same instance serves every element read.
            _valueFormatter.Freeze();
        }

        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        protected override void SetValueOnOneElement(Element model, object value)
        {
            // Writes always throw InvalidOperationException, so the offset can be displayed but
            // never edited through this model.
            throw new InvalidOperationException("Bridge offset control is read-only");
        }

        protected override object GetValueOnOneElement(Element model)
        {
            // The raw value from the base class is turned into a string with the volt unit, so
            // callers get text rather than a number.
            var value = base.GetValueOnOneElement(model);
            return _valueFormatter.FormatValueWithUnit(value, _valuePresenterArgs);
        }

        /// <summary>
        /// Shared by every caller of GetCreator. Each creator call produces a fresh
        /// BridgeOffsetSymbolDataModel.
        /// </summary>
        private static readonly BridgeCalibrationValueSymbolDataModelCreator _creator
            = new BridgeCalibrationValueSymbolDataModelCreator();
    }
}
