/*
 * Wraps a single IEnumerable in a DependencyObject, holding it in the registered Collection
 * dependency property. Because it is a dependency property, it can be set through binding or
 * styling as well as directly.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace System.Windows.Data
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace",
        Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace",
        Justification = "TODO")]
    internal sealed class CollectionContainer : DependencyObject
    {
        public static readonly DependencyProperty CollectionProperty;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static CollectionContainer()
        {
            // Registered with a default of null and no change callback, so nothing in this type
            // reacts when Collection changes.
            CollectionProperty = DependencyProperty.Register("Collection", typeof(IEnumerable), typeof(CollectionContainer), new PropertyMetadata(null as object));
        }

        public IEnumerable Collection
        {
            // The property is registered as IEnumerable, so the cast only ever sees an IEnumerable
            // or null.
            get { return (IEnumerable)GetValue(CollectionProperty); }
            set { SetValue(CollectionProperty, value); }
        }
    }
}
