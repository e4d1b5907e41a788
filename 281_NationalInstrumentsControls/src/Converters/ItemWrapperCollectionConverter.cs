/*
 * Wraps a NotifyingCollection in an ItemWrapperCollection of the same item type, choosing the
 * generic arguments from the value's runtime type. The conversion is one-way, because ConvertBack
 * throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converter to wrap a collection with <see cref="ItemWrapperCollection{T}"/>.
    /// </summary>
    public class ItemWrapperCollectionConverter : IValueConverter
    {
        /// <summary>
        /// Makes a delegate for each runtime type that calls WrapCollection with matching type
        /// arguments, and the lambda names that generic method.
        /// </summary>
        private static readonly IGenericMaker<Func<Object, INotifyCollectionChanging>> _wrapCollectionMaker = 
            GenericMemberUtility.CreateMethodMaker<Object, INotifyCollectionChanging>(
                () => WrapCollection<ObjectCollection, Object>(null));

        /// <inheritdoc/>
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            Type t = ConversionUtility.GetType(value);
            var wrapCollection = _wrapCollectionMaker.Make(t);
            // When no delegate can be made for t, UnsetValue lets the binding fall back to its
            // FallbackValue or its default.
            if (wrapCollection == null)
            {
                return DependencyProperty.UnsetValue;
            }
            return wrapCollection(value);
        }

        /// <inheritdoc/>
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        /// <summary>
        /// The constraint limits wrapping to NotifyingCollection subclasses, whose changes the
        /// wrapper collection mirrors.
        /// </summary>
        private static INotifyCollectionChanging WrapCollection<TCollection, TItem>(TCollection collection)
            where TCollection : NotifyingCollection<TItem>
        {
            return new ItemWrapperCollection<TItem>(collection);
        }
    }
}
