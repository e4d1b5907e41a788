/*
 * Holds a lazily created, shared static text factory for showing a calibrated timestamp:
 * right-aligned, top-aligned, untrimmed, without a label.
 */
using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Design;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// The type derives from StaticTextFactory, yet the static property still returns a plain
    /// StaticTextFactory instance.
    /// </summary>
    internal class TimestampTextBlockFactory : StaticTextFactory
    {
        /// <summary>
        /// Static <see cref="StaticTextFactory" /> instance used to create a calibrated timestamp textbox.
        /// </summary>
        public static StaticTextFactory GetCalibratedTimestampTextBlock
        {
            get { return _calibratedTimestampTextBlock.Value; }
        }

        /// <summary>
        /// Built on first access to the property and reused afterwards. TextTrimming.None means
        /// long timestamps are not trimmed.
        /// </summary>
        private static readonly Lazy<StaticTextFactory> _calibratedTimestampTextBlock = new Lazy<StaticTextFactory>(() =>
            new StaticTextFactory{
                Margin = new SMThickness(0,4,0,0),
                CreateLabel = false,
                TextTrimming = TextTrimming.None,
                TextAlignment = TextAlignment.Right,
                TextVerticalAlignment = VerticalAlignment.Top
            });
    }
}
