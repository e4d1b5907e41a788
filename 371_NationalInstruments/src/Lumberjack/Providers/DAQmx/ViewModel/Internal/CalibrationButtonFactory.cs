/*
 * Provides shared, lazily created button factories for calibration commands: two small
 * tooltip-bearing buttons without content labels, and one large fixed-size button. Each factory is
 * built on first access to its property, and that same instance is returned on every later access.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// All members are static, so every caller shares the same three factory instances.
    /// </summary>
    internal class CalibrationButtonFactory
    {
        /// <summary>
        /// Gets the <see cref="ButtonFactory"/> to be used to create <see cref="NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Modes.ZeroChannel"/> <see cref="NationalInstruments.Lumberjack.Providers.DAQmx.Model.ZeroChannelContext"/> 
        /// </summary>
        public static ButtonFactory ZeroChannelButtonFactory 
        {
            // Reading Value creates the factory on first use. Lazy<T> in its default mode runs the
            // initializer only once, even under concurrent access.
            get { return _zeroChannelButton.Value; }
        }

        /// <summary>
        /// Gets the <see cref="ButtonFactory"/> to be used to create <see cref="NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Modes.TwoPointChannel"/> <see cref="NationalInstruments.Lumberjack.Providers.DAQmx.Model.TwoPointContext"/> 
        /// </summary>
        public static ButtonFactory TwoPointButtonFactory
        {
            get { return _twoPointButton.Value; }
        }

        /// <summary>
        /// Gets the <see cref="ButtonFactory"/> to be used to create <see cref="NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Modes.BridgeCalibration"/> <see cref="NationalInstruments.Lumberjack.Providers.DAQmx.Model.BridgeCalibrationContext"/> 
        /// </summary>
        public static FixedSizeButtonFactory BridgeCalibrationButtonFactory
        {
            get { return _bridgeCalibrationButton.Value; }
        }
        /// <summary>
        /// The zero-channel and two-point factories have identical settings but remain separate
        /// instances, so either one can be adjusted without affecting the other.
        /// </summary>
        private static readonly Lazy<ButtonFactory> _zeroChannelButton = new Lazy<ButtonFactory>(() =>
            new ButtonFactory
            {
                InitializeToolTipTitleFromCommand = true,
                Large                             = false,
                Margin                            = new SMThickness(0, 21, 0, 3),
                ShowContentLabel                  = false,
                ShowToolTip                       = true
            });
 
        private static readonly Lazy<ButtonFactory> _twoPointButton = new Lazy<ButtonFactory>(() =>
                     new ButtonFactory
                     {
                         InitializeToolTipTitleFromCommand = true,
                         Large                             = false,
                         Margin                            = new SMThickness(0, 21, 0, 3),
                         ShowContentLabel                  = false,
                         ShowToolTip                       = true
                     });
 
        /// <summary>
        /// Unlike the other two, this factory fixes the button at 57 by 24 with horizontal content
        /// and left alignment. It leaves the tooltip and content-label settings at their defaults.
        /// </summary>
        private static readonly Lazy<FixedSizeButtonFactory> _bridgeCalibrationButton = new Lazy<FixedSizeButtonFactory>(() =>
             new FixedSizeButtonFactory
            {
                 Large                             = true,
                 ContentOrientation                = Orientation.Horizontal,
                 ButtonSize                        = new Size(57, 24),
                 Margin                            = new SMThickness(0, 21, 0, 0),
                 HorizontalAlign                   = HorizontalAlignment.Left
            });
    }
}
