using System;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// This class represents a cache of relative data returned by a dataMapper, and can provide information on if
    /// that cache is still valid. While the cache of data provided by the input is valid forever, it does use
    /// dynamic data and the state of that data must be taken into account before using the cache.
    /// </summary>
    internal sealed class ValidatableRelativeData : IIndicateDisposed, IDisposable
    {
        private readonly Buffer<double> _relative;
        private readonly bool _isProxy;
        private IDataMapper _dataMapper;
        private IDataMapperClone _clone;

        public ValidatableRelativeData([NonNullParameter] IBuffer rawOrRelativeData, [NonNullParameter] IDataMapper dataMapper)
        {
            // Data already in relative units is read as is; anything else goes through the mapper
            // once, here, so later reads never re-map.
            var isRelative = rawOrRelativeData.Unit == RelativeValueUnit.Instance;
            _relative = isRelative
                ? rawOrRelativeData.AssertType<Buffer<double>>().GetReadable()
                : dataMapper.UnsafeMap(rawOrRelativeData);

            var unwrappedMapper = dataMapper.Unwrap();
            // A wrapping mapper can be re-unwrapped to a different inner mapper later, so validity
            // is checked against whatever it unwraps to at that time.
            _isProxy = !ReferenceEquals(dataMapper, unwrappedMapper);
            _dataMapper = dataMapper;
            // A mapper that cannot be cloned leaves _clone null, and such a cache counts as valid
            // until disposed.
            _clone = (unwrappedMapper as ICloneableDataMapper)?.CreateClone();
        }

        /// <summary>
        /// Becomes false once disposed or once the mapper state differs from the clone taken at
        /// construction.
        /// </summary>
        public bool IsValid => !IsDisposed && (_clone?.CanUpdate(UnwrappedDataMapper) ?? true);

        private IDataMapper UnwrappedDataMapper => _isProxy ? _dataMapper.Unwrap() : _dataMapper;

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
            // The mapper and clone are dropped as well, so a disposed cache holds no reference to
            // them.
            _relative.Dispose();
            _dataMapper = null;
            _clone = null;
        }

        public Buffer<double> GetData()
        {
            return _relative.GetReadable();
        }

        [AccessibleAfterDispose]
        public Buffer<double> TryGetData()
        {
            // Returns null instead of stale data; after Dispose, IsValid is false, so this never
            // touches the disposed buffer.
            return IsValid ? GetData() : null;
        }

        public override string ToString()
        {
            return "[cached relative data]";
        }
    }
}
