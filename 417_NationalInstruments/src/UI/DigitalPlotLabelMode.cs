using System;
using System.ComponentModel;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Specifies a base class to create extendable sources of <see cref="DigitalPlot"/> labels.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(NationalInstruments.UI.Converters.DigitalPlotLabelModeConverter))]
    public abstract class DigitalPlotLabelMode : EnumObject
    {
        /// <summary>
        /// This field contains a permanent instance of the <see cref="DigitalPlotLabelMode"/> that
        /// implements the ability to return an empty string.
        /// </summary>
        private static readonly DigitalPlotLabelMode NoneStyle = new NoneImpl();
        /// <summary>
        /// This field contains a permanent instance of the <see cref="DigitalPlotLabelMode"/> that
        /// implements the ability obtain plot labels from the waveform.
        /// </summary>
        private static readonly DigitalPlotLabelMode WaveformStyle = new WaveformImpl();
        /// <summary>
        /// This field contains a permanent instance of the <see cref="DigitalPlotLabelMode"/> that
        /// implements the ability to obtain a plot label via the plot label lookup on the graph.
        /// </summary>
        private static readonly DigitalPlotLabelMode PlotsStyle = new PlotsImpl();
        /// <summary>
        /// This field contains a permanent instance of the <see cref="DigitalPlotLabelMode"/> that
        /// implements the ability obtain a plot label for the waveform or plot lookup collections.
        /// </summary>
        private static readonly DigitalPlotLabelMode WaveformOrPlotsStyle = new WaveformOrPlotsImpl();

        /// <summary>
        /// Specifies the label to use when plotting the specified waveform.
        /// </summary>
        /// <param name="context">A graph that owns the plot attaching labels to.</param>
        /// <param name="args">Information about the waveform being lookup.</param>
        /// <returns>The label for the waveform plot.</returns>
        public abstract string GetWaveformPlotLabel(object context, DigitalPlotLabelModeArgs args);

        /// <summary>
        /// Specifies the label to use when plotting the specified signal.
        /// </summary>
        /// <param name="context">A graph that owns the plot attaching labels to.</param>
        /// <param name="args">Information about the signal being looked up.</param>
        /// <returns>The label for the specified signal.</returns>
        public abstract string GetSignalPlotLabel(object context, DigitalPlotLabelModeArgs args);

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalPlotLabelMode"/> class.
        /// </summary>
        protected DigitalPlotLabelMode()
        {
        }

        /// <inheritdoc/>
		public sealed override Type UnderlyingType
		{
			get
			{
				return typeof(DigitalPlotLabelMode);
			}
		}

        /// <summary>
        /// Gets a value that specifies that the plot labels are empty.
        /// </summary>
        /// <value>
        /// This property always returns a permanent
        /// instance of a plot label mode that does not return the waveform
        /// or channel label names.
        /// </value>
        /// <seealso cref="WaveformOrPlots"/>
        public static DigitalPlotLabelMode None
        {
            get
            {
                return NoneStyle;
            }
        }

        /// <summary>
        /// Gets a value that specifies that the plot labels are generated from the waveform that
        /// the plot references.
        /// </summary>
        /// <value>
        /// This property returns a permanent instance of a plot label mode that
        /// generates labels from the names that are available in the waveform.
        /// </value>
        /// <remarks>
        /// The names that are available on the waveform are the waveform name as a whole, and
        /// the channel name for each of the individual waveforms. Empty names
        /// will be returned if the names have not been specified for the
        /// corresponding properties on the waveform.
        /// </remarks>
        /// <seealso cref="WaveformOrPlots"/>
        public static DigitalPlotLabelMode Waveform
        {
            get
            {
                return WaveformStyle;
            }
        }

        /// <summary>
        /// Gets a value that specifies that the plot labels are generated via the plot labelling
        /// properties on the graph.
        /// </summary>
        /// <value>
        /// This property returns a permanent instance of a plot label mode that
        /// generates labels by looking up the label on the graph.
        /// </value>
        /// <remarks>
        /// The waveform plot label is generated via the <see cref="Graph.WaveformPlotLabel"/> on the graph.
        /// Similarly, the signal plot label is generated via the <see cref="Graph.SignalPlotLabel"/>
        /// on the graph.
        /// </remarks>
        /// <seealso cref="WaveformOrPlots"/>
        public static DigitalPlotLabelMode Plots
        {
            get
            {
                return PlotsStyle;
            }
        }

        /// <summary>
        /// Gets a value that specifies that the plot labels are generated from the waveform of lookup
        /// on plots.
        /// </summary>
        /// <value>
        /// This property returns a permanent instance of a plot label mode that
        /// first checks if the waveform has the names available, and otherwise
        /// generates labels by looking up the label on the graph.
        /// </value>
        /// <remarks>
        /// The names that are available on the waveform are the waveform name as a whole, and
        /// the channel name for each of the individual waveforms. Empty names
        /// will be returned if the names have not been specified for the
        /// corresponding properties on the waveform.
        /// <para/>
        /// The waveform plot label is generated via the <see cref="Graph.WaveformPlotLabel"/> on the graph.
        /// Similarly, the signal plot label is generated via the <see cref="Graph.SignalPlotLabel"/>
        /// on the graph.
        /// </remarks>
        public static DigitalPlotLabelMode WaveformOrPlots
        {
            get
            {
                return WaveformOrPlotsStyle;
            }
        }

        /// <summary>
        /// Wraps the overridable lookup so that internal callers never receive null; a derived mode
        /// that returns null fails here rather than later, when the label is drawn. An empty string
        /// is still accepted as "no label".
        /// </summary>
        internal string GetValidWaveformLabel(object context, DigitalPlotLabelModeArgs args)
        {
            string label = GetWaveformPlotLabel(context, args);

            if (label == null)
                throw NationalInstruments.UI.Internal.ExceptionBuilder.StringCannotBeNull("Label");

            return label;
        }

        /// <summary>
        /// Same null guard as GetValidWaveformLabel, applied to per-signal labels. Custom modes
        /// must return string.Empty rather than null when they have nothing to show.
        /// </summary>
        internal string GetValidSignalLabel(object context, DigitalPlotLabelModeArgs args)
        {
            string label = GetSignalPlotLabel(context, args);

            if (label == null)
                throw NationalInstruments.UI.Internal.ExceptionBuilder.StringCannotBeNull("Label");

            return label;
        }

        /// <summary>
        /// Shared by every built-in mode so that a null args fails with an argument error before
        /// any member of args is read.
        /// </summary>
        private static void ValidateArgs(DigitalPlotLabelModeArgs args)
        {
            if (args == null)
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("args");
        }

        /// <summary>
        /// Always yields an empty label but still validates args, so a null args fails here just as
        /// it does in the other modes.
        /// </summary>
        private class NoneImpl : DigitalPlotLabelMode
        {
            public override string GetWaveformPlotLabel(object context, DigitalPlotLabelModeArgs args)
            {
                ValidateArgs(args);
                return string.Empty;
            }

            public override string GetSignalPlotLabel(object context, DigitalPlotLabelModeArgs args)
            {
                ValidateArgs(args);
                return string.Empty;
            }

            public override string Name
            {
                get
                {
                    return "None";
                }
            }
        }

        /// <summary>
        /// Reads names straight from the waveform. Any failure comes from the waveform and its
        /// signal collection, not from the graph.
        /// </summary>
        private class WaveformImpl : DigitalPlotLabelMode
        {
            public override string GetWaveformPlotLabel(object context, DigitalPlotLabelModeArgs args)
            {
                ValidateArgs(args);
                // The waveform-level label is the waveform's ChannelName. The context is ignored,
                // so this mode works without a graph.
                return args.Waveform.ChannelName;
            }

            public override string GetSignalPlotLabel(object context, DigitalPlotLabelModeArgs args)
            {
                ValidateArgs(args);
                // SignalIndex is -1 when args was built without a signal. Indexing Signals with -1
                // is then left to the collection to reject, so callers must pass a real signal
                // index for signal labels.
                return args.Waveform.Signals[args.SignalIndex].Name;
            }

            public override string Name
            {
                get
                {
                    return "Waveform";
                }
            }
        }

        /// <summary>
        /// Looks labels up through the graph's manager service. If context is not an
        /// IDigitalWaveformGraph the label is empty rather than an error.
        /// </summary>
        private class PlotsImpl : DigitalPlotLabelMode
        {
            public override string GetWaveformPlotLabel(object context, DigitalPlotLabelModeArgs args)
            {
                ValidateArgs(args);
                IDigitalWaveformGraph graph = context as IDigitalWaveformGraph;

                string label = string.Empty;
                if (graph != null)
                {
                    // The as-cast gives null if the graph does not provide a
                    // DigitalWaveformGraphManager, and the next line dereferences it without a
                    // check. Any graph passed as context must therefore register this service.
                    Restricted.DigitalWaveformGraphManager mgr = graph.GetService(typeof(Restricted.DigitalWaveformGraphManager)) as Restricted.DigitalWaveformGraphManager;
                    label = mgr.GetWaveformPlotLabel(args.WaveformIndex);
                }

                return label;
            }

			public override string GetSignalPlotLabel(object context, DigitalPlotLabelModeArgs args)
            {
                ValidateArgs(args);
                IDigitalWaveformGraph graph = context as IDigitalWaveformGraph;

                string label = string.Empty;
                if (graph != null)
                {
                    // Same service requirement as the waveform lookup. The manager is asked with
                    // both indices, so the signal label depends on the waveform's position in the
                    // collection as well as the signal's.
                    Restricted.DigitalWaveformGraphManager mgr = graph.GetService(typeof(Restricted.DigitalWaveformGraphManager)) as Restricted.DigitalWaveformGraphManager;
                    label = mgr.GetSignalPlotLabel(args.WaveformIndex, args.SignalIndex);
                }

                return label;
            }

            public override string Name
            {
                get
                {
                    return "Plots";
                }
            }
        }

        /// <summary>
        /// Prefers the waveform's own names and falls back to the graph lookup only when that name
        /// is empty.
        /// </summary>
        private class WaveformOrPlotsImpl : DigitalPlotLabelMode
        {
            public override string GetWaveformPlotLabel(object context, DigitalPlotLabelModeArgs args)
            {
                ValidateArgs(args);
                // Length is read without a null check, so this relies on the waveform mode never
                // returning null. A null ChannelName would fail here instead of falling back.
                string label = Waveform.GetWaveformPlotLabel(context, args);
                // Only an empty string triggers the fallback. A name made only of whitespace
                // counts as present and is returned unchanged.
                if (label.Length == 0)
                {
                    label = Plots.GetWaveformPlotLabel(context, args);
                }

                return label;
            }

            public override string GetSignalPlotLabel(object context, DigitalPlotLabelModeArgs args)
            {
                ValidateArgs(args);
                // Same ordering for signals. For example, an unnamed signal 2 of waveform 0 gets
                // the graph's label for (0, 2).
                string label = Waveform.GetSignalPlotLabel(context, args);
                if (label.Length == 0)
                {
                    label = Plots.GetSignalPlotLabel(context, args);
                }

                return label;
            }

            public override string Name
            {
                get
                {
                    return "WaveformOrPlots";
                }
            }
        }
    }
}
