/*
 * Type converter for NetworkVariableBinding with two extra targets. For string it returns the
 * binding's Name, and for InstanceDescriptor it points to the parameterless constructor so code
 * serialization can recreate the binding. Other targets, and values that are not bindings, fall
 * through to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using NationalInstruments.NetworkVariable.WindowsForms;
using NationalInstruments.Restricted;

#pragma warning disable 436 /* Type conflicts with imported type */

namespace NationalInstruments.NetworkVariable.Internal.Design.WindowsForms
{
    internal class NetworkVariableBindingConverter : TypeConverter
    {
        public NetworkVariableBindingConverter()
        { }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // A null destination type throws instead of being passed to the base converter.
            if (destinationType == null) 
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationType"); 
            }
			if (destinationType == typeof(string) ||
			    destinationType == typeof(InstanceDescriptor)) 
			{
				return true;
			}
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null) 
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationType"); 
            }
			if (CanConvertTo(context, destinationType)) 
			{
				if (destinationType == typeof(string)) 
				{
					// A value that is not a NetworkVariableBinding gives no name here and falls
					// through to the base conversion.
					NetworkVariableBinding binding = value as NetworkVariableBinding;
					if (binding != null) 
					{
						return binding.Name;
					}
				}
				else if (destinationType == typeof(InstanceDescriptor)) 
				{
					// Type.EmptyTypes selects the public parameterless constructor.
					System.Reflection.ConstructorInfo cons = typeof(NetworkVariableBinding).GetConstructor(Type.EmptyTypes);
					if (cons != null) 
					{
						// Passing false for isComplete tells the serializer the constructor call
						// does not capture the whole state, so it still serializes the binding's
						// properties after creating it.
						return new InstanceDescriptor(cons, null, false);
					}
				}
			}
            return base.ConvertTo(context, culture, value, destinationType);	
        }
    }
}
