using System;
using System.Reflection;
using System.Globalization;
using NationalInstruments.LabVIEW;

namespace NationalInstruments.LabVIEW
{
    /// <summary>
    /// Implementation of System.Reflection.Binder used to select fields and methods when several candidates match.
    /// </summary>
    public class CustomMethodBinder : Binder
    {
        /// <summary>
        /// Does nothing.
        /// </summary>
        public CustomMethodBinder()
        {
        }

        /// <summary>
        /// Picks the first field from the array "match", so that fields sharing the same name don't cause a System.Reflection.AmbiguousMatchException.
        /// </summary>
        /// <param name="bindingAttr">Ignored in implementation.</param>
        /// <param name="match">The array of candidate fields.</param>
        /// <param name="value">Ignored in implementation.</param>
        /// <param name="culture">Ignored in implementation.</param>
        /// <returns>The first field of match. Returns <c>null</c> if the parameter match is set to null.</returns>
        public override FieldInfo BindToField(BindingFlags bindingAttr, FieldInfo[] match, object value, CultureInfo culture)
        {
            if (match == null)
                return null;

            // The first element is chosen regardless of value, flags or culture, so the result
            // depends only on the order of the array passed in.
            return match[0];
        }

        /// <summary>
        /// Doesn't bind any method.
        /// </summary>
        /// <param name="bindingAttr">Ignored in implementation.</param>
        /// <param name="match">Ignored in implementation.</param>
        /// <param name="args">Ignored in implementation.</param>
        /// <param name="modifiers">Ignored in implementation.</param>
        /// <param name="culture">Ignored in implementation.</param>
        /// <param name="names">Ignored in implementation.</param>
        /// <param name="state">Ignored in implementation.</param>
        /// <returns>Always returns <c>null</c>.</returns>
        public override MethodBase BindToMethod(BindingFlags bindingAttr, MethodBase[] match, ref object[] args, ParameterModifier[] modifiers, CultureInfo culture, string[] names, out object state)
        {
            // The out parameter must be assigned before returning, even though no state is kept.
            state = null;
            return null;
        }

        /// <summary>
        /// Selects the first method without generic parameters.
        /// </summary>
        /// <param name="bindingAttr">Ignored in implementation.</param>
        /// <param name="match">Array of possible options of methods of which one is selected.</param>
        /// <param name="types">Ignored in implementation.</param>
        /// <param name="params">Ignored in implementation.</param>
        /// <returns>Selected method from match array, or its first item if none qualifies. Returns <c>null</c> if match is null or empty.</returns>
        public override MethodBase SelectMethod(BindingFlags bindingAttr, MethodBase[] match, Type[] types, ParameterModifier[] @params)
        {
            // Null tells the caller that no method was chosen.
            if (match == null || match.Length == 0)
                return null;

            // If type is generic return its method with no generic parameters.
            // Even though types used here are not bound to any value it results in correct method being selected.
            if (match[0].DeclaringType.IsGenericType)
            {
                // GetMethods without flags returns only public methods, so a non-public candidate
                // never matches here and selection falls through to the first item.
                MethodInfo[] defMethods = match[0].DeclaringType.GetGenericTypeDefinition().GetMethods();
                // Candidates are scanned in the order given, so the earliest qualifying one is
                // returned even if later ones also qualify.
                for (int m = 0; m < match.Length; ++m)
                {
                    for (int d = 0; d < defMethods.Length; ++d)
                    {
                        // A method of a constructed generic type shares its metadata token with
                        // the matching method on the generic type definition, so the token links
                        // each candidate to its definition. The first candidate whose definition
                        // takes no parameter of a generic type wins (every method of the type
                        // definition itself reports ContainsGenericParameters).
                        if (match[m].MetadataToken == defMethods[d].MetadataToken && !Array.Exists(defMethods[d].GetParameters(), p => p.ParameterType.ContainsGenericParameters))
                        {
                            return match[m];
                        }
                    }
                }

                // If no candidate qualifies, the first item is returned, so a non-empty match
                // always yields a method.
                return match[0];
            }

            // For generic methods return ones without generic parameters.
            for (int i = 0; i < match.Length; i++)
            {
                // A generic method definition reports open parameters, while a constructed method
                // with all type arguments supplied does not. Only the latter is picked here.
                if (!match[i].ContainsGenericParameters)
                {
                    return match[i];
                }
            }

            // Same fallback as above: when every candidate is open, the first is returned.
            return match[0];
        }

        /// <summary>
        /// Unused in implementation.
        /// </summary>
        /// <param name="bindingAttr">Ignored in implementation.</param>
        /// <param name="match">Ignored in implementation.</param>
        /// <param name="type">Ignored in implementation.</param>
        /// <param name="types">Ignored in implementation.</param>
        /// <param name="params">Ignored in implementation.</param>
        /// <returns>Always returns <c>null</c>.</returns>
        public override PropertyInfo SelectProperty(BindingFlags bindingAttr, PropertyInfo[] match, Type type, Type[] types, ParameterModifier[] @params)
        {
            return null;
        }

        /// <summary>
        /// Unused in implementation.
        /// </summary>
        /// <param name="object">Ignored in implementation</param>
        /// <param name="type">Ignored in implementation.</param>
        /// <param name="cultureInfo">Ignored in implementation.</param>
        /// <returns>Always returns <c>null</c>.</returns>
        public override object ChangeType(object @object, Type type, CultureInfo cultureInfo)
        {
            return null;
        }

        /// <summary>
        /// Unused in implementation.
        /// </summary>
        /// <param name="objects">Ignored in implementation.</param>
        /// <param name="object">Ignored in implementation.</param>
        public override void ReorderArgumentArray(ref object[] objects, object @object)
        {
        }
    }
}
