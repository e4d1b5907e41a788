using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Unwraps objects that stand for others (<see cref="IProxy{T}"/>), and creates data mapper proxies.
    /// </summary>
    public static class Proxy
    {
        /// <summary>The most proxies unwrapped in a row, so a proxy that stands for itself cannot loop.</summary>
        private const int MaximumDepth = 32;

        /// <summary>
        /// Finds <typeparamref name="T"/> in <paramref name="value"/> or in what it stands for, following a chain of proxies.
        /// </summary>
        /// <returns>True when a <typeparamref name="T"/> was found.</returns>
        public static bool TryUnwrapTo<T>(this object value, out T result)
        {
            var current = value;
            for (int depth = 0; current != null && depth < MaximumDepth; depth++)
            {
                if (current is T found)
                {
                    result = found;
                    return true;
                }

                current = GetProxiedValue(current);
            }

            result = default(T);
            return false;
        }

        /// <summary>Returns the <typeparamref name="T"/> found in <paramref name="value"/> or what it stands for, or the default.</summary>
        public static T UnwrapTo<T>(this object value)
        {
            T result;
            return TryUnwrapTo(value, out result) ? result : default(T);
        }

        /// <summary>Returns the <typeparamref name="T"/> found in <paramref name="value"/> or what it stands for, or the default.</summary>
        public static T Unwrap<T>(object value)
        {
            return UnwrapTo<T>(value);
        }

        /// <summary>
        /// Returns the <typeparamref name="T"/> at the end of the chain of proxies that <paramref name="value"/> starts, or
        /// <paramref name="value"/> itself when it stands for nothing.
        /// </summary>
        public static T Unwrap<T>(this T value) where T : class
        {
            var current = value;
            for (int depth = 0; current != null && depth < MaximumDepth; depth++)
            {
                var next = GetProxiedValue(current) as T;
                if (next == null)
                {
                    break;
                }

                current = next;
            }

            return current;
        }

        /// <summary>Creates a proxy that forwards to the data mapper, and whose data mapper can be replaced.</summary>
        internal static IDataMapperProxy<TData> Create<TData>(IDataMapper<TData> dataMapper)
        {
            return new DataMapperProxy<TData>(dataMapper);
        }

        private static object GetProxiedValue(object value)
        {
            var proxyInterface = value.GetType().GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IProxy<>));
            return proxyInterface?.GetProperty(nameof(IProxy<object>.Value))?.GetValue(value);
        }

        private sealed class DataMapperProxy<TData> : DataMapperProxyBase<TData>
        {
            private IDataMapper<TData> _dataMapper;

            public DataMapperProxy(IDataMapper<TData> dataMapper)
            {
                Attach(dataMapper);
            }

            public override IDataMapper<TData> DataMapper => _dataMapper;

            public override bool CanUpdate => true;

            protected override void UpdateCore(IDataMapper<TData> value)
            {
                if (_dataMapper != null)
                {
                    _dataMapper.DataMapperChanged -= OnInnerDataMapperChanged;
                }

                Attach(value);
                RaiseDataMapperChanged(new DataMapperChangedEventArgs(DataMapperChangedEventArgs.DataMapperSource, null));
            }

            private void Attach(IDataMapper<TData> dataMapper)
            {
                _dataMapper = dataMapper;
                if (_dataMapper != null)
                {
                    _dataMapper.DataMapperChanged += OnInnerDataMapperChanged;
                }
            }

            private void OnInnerDataMapperChanged(object sender, DataMapperChangedEventArgs e)
            {
                // Changes of the mapper are reported with the proxy as their sender.
                RaiseDataMapperChanged(e);
            }
        }
    }
}
