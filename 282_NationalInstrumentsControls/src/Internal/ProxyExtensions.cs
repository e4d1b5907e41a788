/*
 * Strips observer and proxy wrappers from plots, scales, data mappers and graph children so
 * callers reach the underlying object. For plots and scales, an observer is first replaced by the
 * value it wraps, and the result then goes to Proxy for any further unwrapping to the requested
 * type. Scale and graph-child lookups try a direct cast before calling Proxy, so an object that
 * already has the wanted type is returned as is.
 */
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Contains extensions methods for <see cref="IPlot"/>, <see cref="IScale"/>,
    /// and <see cref="IDataMapper"/> for unwrapping these objects.
    /// </summary>
    internal static class ProxyExtensions
    {
        public static IPlot UnwrapObserver(this IPlot plot)
        {
            // A non-observer plot, or an observer whose Value is null, comes back unchanged.
            return TryUnwrapPlotObserver(plot as IPlotObserver) ?? plot;
        }

        public static T UnwrapTo<T>(this IPlot plot) where T : class
        {
            return Proxy.UnwrapTo<T>(UnwrapObserver(plot));
        }

        public static bool TryUnwrapTo<T>(this IPlot plot, out T result) where T : class
        {
            return Proxy.TryUnwrapTo<T>(UnwrapObserver(plot), out result);
        }

        public static T TryUnwrapTo<T>(this IPlot plot) where T : class
        {
            T result;
            // The success flag is discarded, so a failed unwrap returns the default value of T,
            // which is null.
            TryUnwrapTo<T>(plot, out result);
            return result;
        }

        public static IScale UnwrapObserver(this IScale scale)
        {
            return TryUnwrapScaleObserver(scale as IScaleObserver) ?? scale;
        }

        public static T UnwrapTo<T>(this IScale scale) where T : class
        {
            return Proxy.UnwrapTo<T>(UnwrapObserver(scale));
        }

        public static bool TryUnwrapTo<T>(this IScale scale, out T result) where T : class
        {
            var unwrapped = UnwrapObserver(scale);
            result = unwrapped as T;
            // The direct cast short-circuits, so Proxy is consulted only when the unwrapped scale
            // is not already a T.
            return result != null || Proxy.TryUnwrapTo<T>(unwrapped, out result);
        }

        public static RangeAdjuster TryGetAdjuster(this IScale scale)
        {
            var unwrapped = UnwrapObserver(scale);

            var cartesianAxis = unwrapped as ICartesianAxis;
            if (cartesianAxis != null)
            {
                // Checks run in a fixed order: cartesian axis, then polar radius axis, then color
                // scale. A scale of none of these kinds gets null.
                return cartesianAxis.Adjuster;
            }

            var polarRadiusAxis = unwrapped as PolarRadiusAxis;
            if (polarRadiusAxis != null)
            {
                return polarRadiusAxis.Adjuster;
            }

            var colorScale = unwrapped as IColorScale;
            if (colorScale != null)
            {
                return colorScale.Adjuster;
            }

            return null;
        }

        public static IDataMapper Unwrap(this IDataMapper mapper)
        {
            return UnwrapTo<IDataMapper>(mapper);
        }

        public static T UnwrapTo<T>(this IDataMapper mapper) where T : class, IDataMapper
        {
            return Proxy.UnwrapTo<T>(mapper);
        }

        public static bool TryUnwrapTo<T>(this IDataMapper mapper, out T result) where T : class
        {
            return Proxy.TryUnwrapTo<T>(mapper, out result);
        }

        public static bool TryUnwrapTo(this object child, out IGraphChild graphChild)
        {
            // Checks the wrapped value of a plot proxy, then a scale proxy, then a graph-child
            // proxy, and then the object itself, keeping the first result that is an IGraphChild.
            graphChild = AsGraphChild<IPlot>(child as IProxy<IPlot>)
                ?? AsGraphChild<IScale>(child as IProxy<IScale>)
                ?? AsGraphChild<IGraphChild>(child as IProxy<IGraphChild>)
                ?? child as IGraphChild;
            return graphChild != null || Proxy.TryUnwrapTo<IGraphChild>(child, out graphChild);
        }

        private static IPlot TryUnwrapPlotObserver(IPlotObserver observer)
        {
            if (observer == null)
            {
                return null;
            }

            return observer.Value;
        }

        private static IScale TryUnwrapScaleObserver(IScaleObserver observer)
        {
            if (observer == null)
            {
                return null;
            }

            // This cast assumes every scale observer is also an IProxy of IScale; one that is not
            // makes the cast throw.
            return ((IProxy<IScale>)observer).Value;
        }

        private static IGraphChild AsGraphChild<T>(IProxy<T> proxy) where T : class
        {
            // A null proxy, or a wrapped value that is not a graph child, gives null so the
            // caller's ?? chain moves on.
            var result = proxy?.Value;
            return result as IGraphChild;
        }
    }
}
