using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Adds, replaces and removes the gridlines renderer of an <see cref="IGridLinesOwner"/> in the owner's host.
    /// </summary>
    /// <typeparam name="TData">The data type of the divisions.</typeparam>
    internal sealed class GridLinesRendererManager<TData>
    {
        private readonly IGridLinesOwner _owner;
        private readonly DependencyProperty _gridLinesProperty;
        private readonly NotifyingCollection<TData> _filterDivisions;
        private GridLinesRenderer<TData> _renderer;
        private Orientation _axisOrientation;

        /// <summary>
        /// Constructs an instance of <see cref="GridLinesRendererManager{TData}"/>.
        /// </summary>
        /// <param name="owner">The owner of the gridlines.</param>
        /// <param name="gridLinesProperty">The property holding the gridlines on the owner.</param>
        /// <param name="filterDivisions">The divisions used to filter the drawn gridlines.</param>
        public GridLinesRendererManager(IGridLinesOwner owner, DependencyProperty gridLinesProperty, NotifyingCollection<TData> filterDivisions)
        {
            _owner = owner;
            _gridLinesProperty = gridLinesProperty;
            _filterDivisions = filterDivisions;
        }

        /// <summary>
        /// Gets the divisions given to the renderer.
        /// </summary>
        public NotifyingCollection<TData> Divisions { get; } = new NotifyingCollection<TData>();

        /// <summary>
        /// Gets or sets the orientation of the axis whose gridlines are rendered.
        /// </summary>
        public Orientation AxisOrientation
        {
            get => _axisOrientation;
            set
            {
                _axisOrientation = value;
                if (_renderer != null)
                {
                    // The stored value is also kept in _axisOrientation, so a renderer created
                    // later by AddRendererToHost picks it up too.
                    _renderer.AxisOrientation = value;
                }
            }
        }

        /// <summary>
        /// Removes the current renderer from the owner's host.
        /// </summary>
        public void RemoveRendererFromHost()
        {
            var host = _owner.Host;
            if (host != null)
            {
                RemoveRendererFromHost(host);
            }
        }

        /// <summary>
        /// Removes the current renderer from the owner's host and adds a new one.
        /// </summary>
        public void ReplaceRendererInHost()
        {
            // With no host nothing changes, and the current renderer stays attached to whatever it
            // was in.
            var host = _owner.Host;
            if (host != null)
            {
                RemoveRendererFromHost(host);
                AddRendererToHost(host);
            }
        }

        private void RemoveRendererFromHost(ISupportChildren host)
        {
            if (_renderer != null)
            {
                // The renderer leaves the host first and only then loses its divisions, so it is
                // never in the host without its collections.
                host.RemoveDependentChild(_renderer);
                // Clearing Subdivisions and FilterDivisions lets the removed renderer let go of
                // the shared collections, which outlive it.
                UninitializeRenderer(_renderer);
                // Setting the field to null keeps a second remove call from removing the same
                // renderer twice.
                _renderer = null;
            }
        }

        private void AddRendererToHost(ISupportChildren host)
        {
            // A null result, from null gridlines or from a gridlines object with no renderer for
            // TData, leaves _renderer null, so nothing is added and a later remove is a no-op.
            _renderer = TryGetRenderer(_owner, _gridLinesProperty);
            if (_renderer != null)
            {
                // Orientation and collections are set before the owner's extra initialization and
                // before the host sees the renderer, so the renderer joins the host fully
                // configured.
                InitializeRenderer(_renderer, AxisOrientation, Divisions, _filterDivisions);
                _owner.PerformAdditionalRendererInitialization<TData>(_renderer);
                host.AddDependentChild(_renderer);
            }
        }

        private static GridLines GetGridLines(IGridLinesOwner owner, DependencyProperty gridLinesProperty)
        {
            return GuardExtensions.AssertTypeOrNull<GridLines>(owner.GetValue(gridLinesProperty));
        }

        private static GridLinesRenderer<TData> TryGetRenderer(IGridLinesOwner owner, DependencyProperty gridLinesProperty)
        {
            var gridLines = GetGridLines(owner, gridLinesProperty);
            // The owner's data mapper must handle TData; any other mapper makes the assertion fail
            // instead of yielding no renderer.
            var dataMapper = GuardExtensions.AssertType<IDataMapper<TData>>((object)owner.DataMapper);
            var renderer = gridLines != null ? gridLines.TryGetRenderer<TData>(dataMapper) : null;
            if (renderer != null)
            {
                renderer.DrawMinimumGridLine = owner.DrawMinimumGridLine;
                renderer.DrawMaximumGridLine = owner.DrawMaximumGridLine;
            }

            return renderer;
        }

        private static void InitializeRenderer(GridLinesRenderer<TData> renderer, Orientation axisOrientation, NotifyingCollection<TData> divisions, NotifyingCollection<TData> filter)
        {
            renderer.AxisOrientation = axisOrientation;
            renderer.FilterDivisions = filter;
            renderer.Subdivisions = divisions;
        }

        private static void UninitializeRenderer(GridLinesRenderer<TData> renderer)
        {
            renderer.Subdivisions = null;
            renderer.FilterDivisions = null;
        }
    }
}
