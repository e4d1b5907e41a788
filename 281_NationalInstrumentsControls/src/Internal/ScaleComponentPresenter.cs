using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>Class for sharing logic between different types of scale component presenters.</summary>
    internal abstract class ScaleComponentPresenter : DependencyObject, IScalePresenter, IDispatchTarget
    {
        private static int _nextId;
        /// <summary>
        /// Attached to a shared panel and keyed by presenter id, so several presenters can each
        /// record their own visuals on the same panel without clashing.
        /// </summary>
        private static readonly DependencyProperty VisualsProperty =
            DependencyProperty.RegisterAttached(
                "Visuals",
                typeof(Dictionary<int, object>),
                typeof(ScaleComponentPresenter),
                new PropertyMetadata(null));

        /// <summary>
        /// A process-wide unique id drawn atomically, used both as the visuals lookup key and in
        /// the log category.
        /// </summary>
        private readonly int _id = Interlocked.Increment(ref _nextId);
        private string _logCategory;
        private ScaleHost _host;

        /// <summary>
        /// Determines if the specified scale and host has everything this presenter needs to work.
        /// </summary>
        /// <param name="host">Host to check.</param>
        /// <param name="scale">Scale to check.</param>
        /// <returns>True if host and scale are usable.</returns>
        protected abstract bool IsCompatibleCore(ScaleHost host, IScale scale);

        protected abstract Visibility CalculateDesiredVisibility(IScale scale);

        /// <summary>Performs presenter-specific initialization.</summary>
        /// <param name="host">Host of scale. Is never null.</param>
        /// <param name="scale">Scale for the host. Is never null.</param>
        /// <remarks>
        /// Can assume <paramref name="host"/> and its <see cref="ScaleHost.Scale"/> are compatible with this presenter as returned by <see cref="IScalePresenter.IsCompatible"/>.
        /// </remarks>
        protected abstract void InitializeCore(ScaleHost host, IScale scale);

        /// <summary>Performs presenter-specific uninitialization.</summary>
        /// <param name="host">Host of scale. Is never null.</param>
        /// <param name="scale">Scale for the host. Is never null.</param>
        protected abstract void UninitializeCore(ScaleHost host, IScale scale);

        protected string LogCategory
        {
            get
            {
                if (_logCategory == null)
                {
                    _logCategory = LocalizationHelpers.NotLocalized("Scale Component Presenter ") + _id;
                }

                return _logCategory;
            }
        }

        /// <summary>Host with which this presenter is associated. Only valid between calls to <see cref="IScalePresenter.Initialize"/> and <see cref="IScalePresenter.Uninitialize"/>.</summary>
        public ScaleHost Host
        {
            get
            {
                return _host;
            }

            private set
            {
                // HostChanged, and so OnHostChanged, runs only on a real change; setting the same
                // host twice does not notify.
                if (!EqualityComparer<ScaleHost>.Default.Equals(_host, value))
                {
                    ScaleHost oldValue = _host;
                    _host = value;
                    HostChanged(oldValue);
                }
            }
        }

        /// <summary>Scale of <see cref="Host"/>. Only valid between calls to <see cref="IScalePresenter.Initialize"/> and <see cref="IScalePresenter.Uninitialize"/>.</summary>
        protected IScale HostScale => Host?.Scale;

        /// <summary>
        /// With no host, or a host without a scale, this is Collapsed rather than a call into the
        /// subclass.
        /// </summary>
        public Visibility DesiredVisibility => HostScale.GetValueOrDefault(CalculateDesiredVisibility, Visibility.Collapsed);

        /// <inheritdoc />
        public bool IsCompatible(ScaleHost host, IScale scale)
        {
            host.GuardParam(nameof(host)).NotNull();
            scale.GuardParam(nameof(scale)).NotNull();

            return IsCompatibleCore(host, scale);
        }

        /// <inheritdoc />
        public void Initialize(ScaleHost host, IScale scale)
        {
            // Host is set before InitializeCore runs, so subclass code can already use Host and
            // HostScale there.
            Host = host;

            InitializeCore(host, scale);
        }

        /// <inheritdoc />
        public void Uninitialize(ScaleHost host, IScale scale)
        {
            // Uninitialization runs in the reverse order, with Host still set while
            // UninitializeCore runs and cleared only afterwards.
            UninitializeCore(host, scale);

            Host = null;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return "{0}: Id={1}".FormatWithCurrentCulture(GetType().GetDisplayName(), _id);
        }

        protected static Visibility BooleanToVisibility(bool visible)
        {
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }

        protected bool TryGetComponentVisuals<T>(RelativePanel panel, out T componentVisuals)
            where T : class
        {
            return TryGetComponentVisuals(panel, out componentVisuals, false);
        }

        protected bool TryGetComponentVisuals<T>(RelativePanel panel, out T componentVisuals, bool remove)
            where T : class
        {
            if (panel == null)
            {
                componentVisuals = null;
                return false;
            }

            object visual;
            Dictionary<int, object> componentVisualsLookup = EnsureVisualLookup(panel);
            // The stored value is read whether or not it is removed. With remove set, the entry is
            // dropped even when its type does not match T.
            if (componentVisualsLookup.TryGetValue(_id, out visual) && remove)
            {
                componentVisualsLookup.Remove(_id);
            }

            componentVisuals = visual.AssertTypeOrNull<T>();

            return componentVisuals != null;
        }

        protected void SetComponentVisuals<T>(RelativePanel panel, T componentVisuals)
            where T : class
        {
            EnsureVisualLookup(panel)[_id] = componentVisuals;
        }

        /// <summary>
        /// Scheduled updates are delivered only while a host is attached and is either loaded or
        /// marked to prepare for render.
        /// </summary>
        bool IDispatchTarget.CanReceiveMessages => (Host != null) && (Host.IsLoaded || Drawable.GetPrepareForRender(Host));

        AbortOperation IDispatchTarget.BeginInvoke(Delegate method, DispatcherPriority priority, params object[] args)
        {
            return Dispatcher.BeginInvoke(method, priority, args);
        }

        bool IDispatchTarget.CheckAccess()
        {
            return CheckAccess();
        }

        /// <summary>Called after <see cref="Host"/> has changed.</summary>
        protected virtual void OnHostChanged()
        {
        }

        private static Dictionary<int, object> EnsureVisualLookup(RelativePanel panel)
        {
            Dictionary<int, object> visualLookup = GetVisuals(panel);
            if (visualLookup == null)
            {
                visualLookup = new Dictionary<int, object>();
                SetVisuals(panel, visualLookup);
            }

            return visualLookup;
        }

        private static Dictionary<int, object> GetVisuals(RelativePanel element)
        {
            element.GuardParam(nameof(element)).NotNull();
            return (Dictionary<int, object>)element.GetValue(VisualsProperty);
        }

        private static void SetVisuals(RelativePanel element, Dictionary<int, object> value)
        {
            element.GuardParam(nameof(element)).NotNull();
            element.SetValue(VisualsProperty, value);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        private void HostChanged(ScaleHost oldValue)
        {
            OnHostChanged();
        }
    }
}
