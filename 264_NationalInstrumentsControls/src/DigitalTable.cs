/*
 * Partial DigitalTable logic that turns an assigned DigitalWaveform into something the template
 * can show. Each assigned value first passes through DigitalDataCoerce, which expands a compressed
 * waveform to one row per sample. The change callback then forwards to OnDigitalDataChanged, which
 * on the first non-null value builds a DigitalWaveformAdapter, makes it the waveform grid's
 * DataContext and binds it two-way to DigitalData. Template hooks attach the adapter to whichever
 * grid the template supplies. For the array viewer they set a default cell value and listen for
 * font changes so that cached cells are redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Interop;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using Binding = System.Windows.Data.Binding;
using IValueConverter = System.Windows.Data.IValueConverter;
using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public partial class DigitalTable
    {
        /// <summary>
        /// Track the source of changes of the DigitalData property. This value indicates whether the change came from outside the control or whether it happened because of internal actions. This is
        /// crucial to prevent overwriting data in IDigitalWaveformFactory.
        /// </summary>
        private readonly ScopedVariable<PropertyChangeSource> _digitalDataChangedSource =
            new ScopedVariable<PropertyChangeSource>("SelectedResourceChangeSource", PropertyChangeSource.External);
        /// <summary>
        /// Created only when DigitalData goes from null to a value, and stays null until then, so
        /// InitializeWaveformGrid may give a grid applied earlier a null DataContext.
        /// </summary>
        private DigitalWaveformAdapter _adapter;
        /// <summary>
        /// Listeners on this control's font properties, created in InitializeArrayViewer; each one
        /// routes to FontPropertyChangedHandler.
        /// </summary>
        private DependencyPropertyListener _fontFamilyListener;
        private DependencyPropertyListener _fontSizeListener;
        private DependencyPropertyListener _fontStyleListener;
        private DependencyPropertyListener _fontWeightListener;

        partial void OnDigitalDataChanged(object oldValue, object newValue)
        {
            // Change in data source type requires new adapter
            if (newValue != null && oldValue == null)
            {
                // The same change-source variable is handed to the adapter and read below for the
                // event arguments. The as cast leaves _adapter null when the created adapter is
                // not a DigitalWaveformAdapter, and then no binding is made.
                _adapter = WaveformAdapter.CreateAdapter(newValue, _digitalDataChangedSource) as DigitalWaveformAdapter;
                if (_adapter != null)
                {
                    // The template may not be applied yet; in that case InitializeWaveformGrid
                    // assigns the adapter when the grid appears later.
                    if (WaveformGrid != null)
                        WaveformGrid.DataContext = _adapter;

                    // Set DigitalWaveformAdapter's Waveform property to this resource's Waveform property throught a binding
                    var bindingToThisWaveform = Create.Binding(this,
                                                          DigitalDataProperty,
                                                          mode: BindingMode.TwoWay);

                    // Two-way, so edits the adapter makes to its Waveform flow back into
                    // DigitalData, and later DigitalData assignments reach the existing adapter
                    // without creating a new one.
                    BindingOperations.SetBinding(_adapter, WaveformAdapter.WaveformProperty, bindingToThisWaveform);
                }
            }

            // Raised for every change, including changes that create no adapter, with the source
            // read from the shared variable at this moment.
            OnDigitalDataChanged(new ValueChangedEventArgs<object>(oldValue, newValue,
                                                                   _digitalDataChangedSource.Value));
        }

        /// <summary>
        /// Called to coerce digital data. A compressed <see cref="DigitalWaveform" /> is expanded
        /// to its full number of samples.
        /// </summary>
        /// <param name="d">The DependencyObject to point to.</param>
        /// <param name="baseValue">The current coerced base value</param>
        /// <returns>The desired value</returns>
        private static object DigitalDataCoerce(DependencyObject d, object baseValue)
        {
            // Null clears the table, so there is nothing to expand.
            if (baseValue == null)
                return null;

            // The property is registered as DigitalWaveform, so any non-null value is one.
            var digitalWaveform = (DigitalWaveform)baseValue;

            // Expansion happens only when the extended property exists and lists at least one
            // transition; otherwise the waveform is returned unchanged.
            if (digitalWaveform.ExtendedProperties.Contains(LocalizationHelpers.NotLocalized("NI.TransitionsToCompressData")) &&
                ((IList<uint>)digitalWaveform.ExtendedProperties[LocalizationHelpers.NotLocalized("NI.TransitionsToCompressData")]).Count > 0)
            {
                // Each entry is the sample index where a stored row begins, so compressed row k
                // covers the samples from entry k up to entry k+1.
                var transitionsToCompress = (IList<uint>)digitalWaveform.ExtendedProperties[LocalizationHelpers.NotLocalized("NI.TransitionsToCompressData")];
                // The waveform is compressed
                // Get the full count based on the last transition count
                int totalCount = Convert.ToInt32(transitionsToCompress[transitionsToCompress.Count - 1]) + 1;
                // The last transition index plus one gives the sample count; Convert.ToInt32
                // throws OverflowException if that entry exceeds int.MaxValue. Only
                // PrecisionTiming is copied to the new waveform before its data is loaded.
                var expandedWaveform = new DigitalWaveform(0, 0);
                expandedWaveform.PrecisionTiming = digitalWaveform.PrecisionTiming;

                var getDigitalWaveformService = digitalWaveform.GetService<IDigitalWaveformService>();
                var setDigitalWaveformService = expandedWaveform.GetService<IDigitalWaveformService>();
                var oldData = getDigitalWaveformService.GetData();
                // The compressed data holds one row per transition, while the new array holds one
                // row per sample for every signal.
                var newData = new DigitalState[totalCount, digitalWaveform.Signals.Count];
                for (int channelIndex = 0; channelIndex < digitalWaveform.Signals.Count; channelIndex++)
                {
                    for (int transitionIndex = 0; transitionIndex < transitionsToCompress.Count; transitionIndex++)
                    {
                        // The last transition has no successor, so it fills only its own sample.
                        // Example: transitions 0, 3, 5 give 6 samples. Row 0 fills samples 0 to 3,
                        // row 1 fills 3 to 5 and row 2 fills 5, so samples 0 to 2 come from row 0,
                        // samples 3 and 4 from row 1 and sample 5 from row 2.
                        uint upperBoundTransition = transitionIndex < transitionsToCompress.Count - 1
                                                        ? transitionsToCompress[transitionIndex + 1]
                                                        : transitionsToCompress[transitionIndex];
                        // The inclusive bound also writes the first sample of the next transition,
                        // and the next pass overwrites it with that transition's row.
                        for (uint lineWidthIndex = transitionsToCompress[transitionIndex];
                             lineWidthIndex <= upperBoundTransition;
                             lineWidthIndex++)
                        {
                            newData[
                                lineWidthIndex, channelIndex]
                                =
                                oldData[transitionIndex, channelIndex];
                        }
                    }
                }
                // The expanded waveform becomes the effective value, so the change callback and
                // the adapter receive the expanded form rather than the compressed one.
                setDigitalWaveformService.LoadData(newData);
                return expandedWaveform;
            }
            return digitalWaveform;
        }

        /// <summary>
        /// Static, so the table is recovered from the listener's Source. Cells rendered with the
        /// old font are dropped from the virtualization cache and the viewport is rendered again.
        /// </summary>
        static void FontPropertyChangedHandler(object sender, EventArgs e)
        {
            var viewer = (DigitalTable)((DependencyPropertyListener)sender).Source;
            viewer.ArrayViewer.TabularView.ClearVirtualizationCache();
            viewer.ArrayViewer.TabularView.InvalidateViewportRender();
        }

        /// <summary>
        /// Gives the array viewer default(DigitalState) as the value for new elements.
        /// </summary>
        private class DigitalTableValueProvider : IValueProvider
        {
            public object GetValueInstance()
            {
                return default(DigitalState);
            }
        }

        /// <summary>
        /// Property-changed callback registered for DigitalData. It casts the coerced old and new
        /// values and forwards them to the instance handler.
        /// </summary>
        static partial void DigitalDataChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var digitalTable = (DigitalTable)d;
            var oldValue = (DigitalWaveform)e.OldValue;
            var newValue = (DigitalWaveform)e.NewValue;

            digitalTable.OnDigitalDataChanged(oldValue, newValue);
        }

        #region WaveformGrid

        /// <summary>
        /// Applies the data context to the waveform grid.
        /// </summary>
        partial void InitializeWaveformGrid(FrameworkElement oldWaveformGrid,
                                            FrameworkElement newWaveformGrid)
        {
            // Clearing the old grid's DataContext detaches it from the adapter. The new grid
            // receives the current adapter, which is null before any data has been set.
            oldWaveformGrid.IfNotNull(panel => panel.ClearValue(DataContextProperty));
            newWaveformGrid.IfNotNull(panel => panel.DataContext = _adapter);
        }

        #endregion
        #region ArrayViewer

        /// <summary>
        /// Initialize the ArrayViewer for this DigitalTable
        /// </summary>
        /// <param name="oldArrayViewer"></param>
        /// <param name="newArrayViewer"></param>
        partial void InitializeArrayViewer(DigitalArrayViewer oldArrayViewer, DigitalArrayViewer newArrayViewer)
        {
            // A template without PART_ArrayViewer gets no default provider and no font listeners.
            if (newArrayViewer != null)
            {
                newArrayViewer.ElementDefaultValueProvider = new DigitalTableValueProvider();

                // A new set of listeners is created each time a template with a viewer is applied;
                // they watch this control's font properties, not the viewer's.
                _fontFamilyListener = new DependencyPropertyListener(this, FontFamilyProperty);
                _fontSizeListener = new DependencyPropertyListener(this, FontSizeProperty);
                _fontStyleListener = new DependencyPropertyListener(this, FontStyleProperty);
                _fontWeightListener = new DependencyPropertyListener(this, FontWeightProperty);

                _fontFamilyListener.Changed += FontPropertyChangedHandler;
                _fontSizeListener.Changed += FontPropertyChangedHandler;
                _fontStyleListener.Changed += FontPropertyChangedHandler;
                _fontWeightListener.Changed += FontPropertyChangedHandler;
            }
        }

        #endregion
    }
}
