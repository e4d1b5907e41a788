using System;
using System.Linq;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [ExportPropertyValidatorAttribute("ArrayViewer", "http://schemas.ni.com/controls/2009/xaml/presentation")]
    public class ArrayViewerPropertyValidator : IPropertyValidator
    {
        private const string ElementType = "ElementType";
        /// <summary>
        /// Runs on the typeless model while a diagram loads, rewriting the ElementType attribute
        /// string into a Type markup extension.
        /// </summary>
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            // Must switch to use the .NET Type to handle parsing properly.
            var keyMatch = elementToValidate.AttributePropertyValues.Keys.FirstOrDefault(k => k.Name == ElementType);
            // When the attribute is absent or not a string, the element is left untouched.
            var key = keyMatch == null ? null : elementToValidate.AttributePropertyValues[keyMatch];
            var elementTypeName = key as string;
            if (elementTypeName != null)
            {
                // LatchedState types (bool and integer) references their xaml name directly, need to replace it with .NET bool type.
                if (elementTypeName.StartsWith("NationalInstruments.Controls.LatchedState", StringComparison.Ordinal))
                {
                    // Afterwards the name is parsed in assembly-qualified form, so the bool
                    // replacement must be assembly-qualified too.
                    elementTypeName = typeof(bool).AssemblyQualifiedName;
                }

                // Typeless loader doesn't parse Xtype, need to mark up the type instead and break it into CLR namespace and Assembly declaration.
                var commaIndex = elementTypeName.IndexOf(',');
                // For example "Ns.Sub.Foo, Asm, Version=..." gives type "Ns.Sub.Foo", assembly
                // "Asm", clrNamespace "Ns.Sub" and typeName "Foo".
                var type = elementTypeName.Substring(0, commaIndex);
                var assemblyFull = elementTypeName.Substring(commaIndex + 1).TrimStart();
                var assemblyIndex = assemblyFull.IndexOf(',');
                var assembly = assemblyFull.Substring(0, assemblyIndex);

                var namespaceSepindex = type.LastIndexOf('.');
                var clrNamespace = type.Substring(0, namespaceSepindex);
                var typeName = type.Substring(namespaceSepindex + 1);
                var type2013 = new MarkupExtension
                {
                    Name = "Type"
                };
                // The type name acts as both the property key and the namespace-prefix key, so the
                // markup references the type through its own clr-namespace declaration.
                type2013.Properties[typeName] = string.Empty;
                type2013.NamespacePrefixes[typeName] = "clr-namespace:" + clrNamespace + ";assembly=" + assembly;
                // keyMatch is non-null here, because a string value was found only through it.
                elementToValidate.AttributePropertyValues[keyMatch] = type2013;
            }
        }
    }
}
