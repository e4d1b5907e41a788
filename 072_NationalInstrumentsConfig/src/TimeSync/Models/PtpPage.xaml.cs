using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Config.Data;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.TimeSync.Models
{
    // Hiding specific properties (if applicable), setting the rules that should apply, i.e. read-only or read-write, and so on:
    // Write a class that has a couple of dependency properties (one for the container and one for the property bag)
    // Whenever the property bag changes, we will get a call into the class in its property changed handler
    // This class manages the rules by exposing a dependency property that defines the rules that apply to the container
    // The only thing is, because everything is a dependency object, there is no way to add a resource to a resource dictionary 
    // and have the binding statement operate correctly on the property bag
    // This is because we want to do a binding on SomeDependencyObject.PropertyBagProperty = SomePageInstance.PropertyBagProperty
    // But, since PageInstance is declared in xaml, when we write the binding statement in xaml, it doesn't know what "SomePageInstance" refers to
    // You can't add dependency objects to a resource dictionary because the framework throws an exception
    // That is, the framework checks MyButton.GetValue(FrameworkElement.ReadOnlyCacheProperty) for null

    public class PtpRules : FrameworkElement
    {
        public static readonly DependencyProperty PropertyBagProperty;

        static PtpRules()
        {
            // Registered once per type. A null default means the changed handler does nothing
            // until a bag is assigned.
            PropertyBagProperty = DependencyProperty.Register(
                "PropertyBag",
                typeof(BindablePropertyBag),
                typeof(PtpRules),
                new PropertyMetadata(null, OnPropertyBagPropertyChanged)
            );

            // Aliases for PtpAttribute are generated once, when the type is first used, so they
            // exist before any bag is bound.
            BindablePropertyBag.GenerateAliasesForEnum(typeof(PtpAttribute));
        }

        public PtpRules()
        {
        }

        /// <summary>
        /// Bindings set the value through SetValue directly, so this wrapper must do nothing beyond
        /// GetValue and SetValue.
        /// </summary>
        public BindablePropertyBag PropertyBag
        {
            get { return (BindablePropertyBag)GetValue(PropertyBagProperty); }
            set { SetValue(PropertyBagProperty, value); }
        }

        private static void OnPropertyBagPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var bag = e.NewValue as BindablePropertyBag;
            // A null new value is ignored, and nothing is undone on the previous bag.
            if (bag == null)
            {
                return;
            }
            // Only these six properties are shown.
            bag.ShowProperty(
                (AttributeTagID)PtpAttribute.Priority, 
                (AttributeTagID)PtpAttribute.SupportedPriorities, 
                (AttributeTagID)PtpAttribute.HardwareTimestamping, 
                (AttributeTagID)PtpAttribute.TimingMode, 
                (AttributeTagID)PtpAttribute.SupportedTimingModes, 
                (AttributeTagID)PtpAttribute.SupportedHardwareTimestamping);
            // Priority is the only one of them made writable, so the rest stay as the bag already
            // has them.
            bag.SetPropertyWritable((AttributeTagID)PtpAttribute.Priority);
        }
    }
}
