using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper class for thrall on method calls
    /// </summary>
    public static class ThrallMapHelper
    {
        private static readonly string _attributeName = "NationalInstruments.Compiler.ThrallMap";

        /// <summary>
        /// Adds thrall map attribute to the method of valritor
        /// </summary>
        /// <param name="method"> The valritor of a method</param>
        /// <param name="thrallMap">The thrall map to add</param>
        /// <returns> The method valritor with attribute added </returns>
        public static ValriTor AddThrallMapAttribute(ValriTor method, ThrallMap thrallMap)
        {
            ThrallMapAttributeValue map = new ThrallMapAttributeValue(thrallMap);
            var builder = method.DefineAttributed();
            builder.AddAttribute(_attributeName, map, true);
            return builder.CreateType();
        }

        /// <summary>
        /// Adds thrall map attribute to the method nifunctionbuilder
        /// </summary>
        /// <param name="methodBuilder">The method nifunctionbuilder</param>
        /// <param name="thrallMap">The thrall map to add</param>
        public static void AddThrallMapAttribute(NIFunctionBuilder methodBuilder, ThrallMap thrallMap)
        {
            ThrallMapAttributeValue map = new ThrallMapAttributeValue(thrallMap);
            methodBuilder.AddAttribute(_attributeName, map, true);
        }

        /// <summary>
        /// Get the thrall map attribute value from a valritor 
        /// </summary>
        /// <param name="type">the valritor of a method</param>
        /// <returns>The thrall map if it exists, otherwise returns null</returns>
        public static ThrallMap GetThrallMapAttribute(this ValriTor type)
        {
            AttributeValue? attriValue = type.TryGetAttributeValue(_attributeName);
            if (attriValue != null)
            {
                // Any attribute stored under this name is assumed to be a ThrallMapAttributeValue.
                // A value of another type makes the "as" yield null and the property read throws.
                return (attriValue.Value.Value as ThrallMapAttributeValue).ThrallMap;
            }

            return null;
        }

        /// <summary>
        /// returns true if a valritor contains a thrallmap attribute 
        /// </summary>
        /// <param name="type">the type of a method</param>
        public static bool ContainsThrallMapAttribute(ValriTor type)
        {
            return type.TryGetAttributeValue(_attributeName) != null;
        }

        /// <summary>
        /// Remove the thrall map attribute of a method valritor
        /// </summary>
        /// <param name="type">the valritor of a method</param>
        /// <returns>The valritor that no longer contains a thrall map</returns>
        public static ValriTor RemoveThrallMapAttribute(this ValriTor type)
        {
            return RemoveAttributeValue(type, _attributeName);
        }

        /// <summary>
        /// Rebuilds the attribute layers of <paramref name="type"/> without the attribute <paramref name="name"/>; a
        /// type without it is returned as it is.
        /// </summary>
        private static ValriTor RemoveAttributeValue(ValriTor type, string name)
        {
            var values = type.GetAttributeValues().ToList();
            if (values.Count == 0)
            {
                return type;
            }
            var innerType = type.GetAttributedType();
            var innerTypeWithout = RemoveAttributeValue(innerType, name);
            var remaining = values.Where(value => value.Name != name).ToList();
            if (remaining.Count == values.Count && Equals(innerType, innerTypeWithout))
            {
                return type;
            }
            if (remaining.Count == 0)
            {
                return innerTypeWithout;
            }
            var attributed = innerTypeWithout.DefineAttributed();
            foreach (var value in remaining)
            {
                attributed.AddAttribute(value.Name, value.Value, value.Persisted);
            }
            return attributed.CreateType();
        }

        /// <summary>
        /// Checks to see if a method call has the correct number of input and output terminals to satisfy a thrall map
        /// </summary>
        /// <param name="thrallMap"> Thrall Map the input and outputs must meet </param>
        /// <param name="methodCall"> Methodcall that contains input and output terminals</param>
        /// <returns>returns true if the methodcall input and output matches the thrall map</returns>
        public static bool DoesThrallMapAgreeWithMethodCall(ThrallMap thrallMap, MethodCall methodCall)
        {
            // Every output name, and every input name it maps to, must be a terminal on the call;
            // one missing name rejects the whole map. An empty map always agrees.
            foreach (var outputString in thrallMap.Keys)
            {
                if (methodCall.GetTerminal(outputString) == null)
                {
                    return false;
                }

                if (thrallMap[outputString].Any(inputString => methodCall.GetTerminal(inputString) == null))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns a string representation of the thrall map. Can be converted back into a thrall map using TryParseThrallMapFromString.
        /// </summary>
        /// <param name="thrallMap"> A thrall map to convert into a string</param>
        public static string ThrallMapToString(ThrallMap thrallMap)
        {
            // Format is "out:[in1,in2];out2:[in3]". Key and set order follow enumeration order, so
            // equal maps can produce different strings.
            var sb = new StringBuilder();
            List<string> keyValuePairStrings = new List<string>();
            foreach (string outputName in thrallMap.Keys)
            {
                StringBuilder keyValuePairString = new StringBuilder();
                keyValuePairString.Append(outputName);
                keyValuePairString.Append(':');
                keyValuePairString.Append('[');
                keyValuePairString.Append(String.Join(",", thrallMap[outputName]));
                keyValuePairString.Append(']');
                keyValuePairStrings.Add(keyValuePairString.ToString());
            }
            sb.Append(String.Join(";", keyValuePairStrings));
            return sb.ToString();
        }

        /// <summary>
        /// Tries to convert a string representation of a thrall map into a thrall map object
        /// </summary>
        /// <param name="map"> the string to convert into a thrall map</param>
        /// <param name="value"> the thrall map</param>
        /// <returns> returns false if it cannot parse the string</returns>
        public static bool TryParseThrallMapFromString(string map, out ThrallMap value)
        {
            Dictionary<string, HashSet<string>> resultMap = new Dictionary<string, HashSet<string>>();
            // A null or empty string parses to a valid empty map and returns true.
            if (!String.IsNullOrEmpty(map))
            {
                var mappingStrings = map.Split(';');
                foreach (var mappingString in mappingStrings)
                {
                    var splitString = mappingString.Split(':');
                    // Each entry must have exactly one ':' and text on both sides, so names
                    // containing ':' cannot round-trip, and one bad entry fails the whole parse.
                    if (splitString.Length == 2 && !string.IsNullOrEmpty(splitString[0]) && !string.IsNullOrEmpty(splitString[1]))
                    {
                        // The brackets are optional, since only leading '[' and trailing ']' are
                        // trimmed. "a:[]" gives a set holding a single empty name.
                        var inputStrings = EnumerableHelper.ToHashSet(splitString[1].TrimEnd(']').TrimStart('[').Split(','));
                        // An output name that occurs twice fails the whole parse.
                        if (resultMap.ContainsKey(splitString[0]))
                        {
                            value = null;
                            return false;
                        }

                        resultMap.Add(splitString[0], inputStrings);
                    }
                    else
                    {
                        value = null;
                        return false;
                    }
                }
            }

            value = new ThrallMap(resultMap);
            return true;
        }

        /// <summary>
        /// Returns true if the source thrall and target thrall are functionally equivalent.
        /// </summary>
        /// <param name="sourceDictionary"> the 'main' thrall map if the two thrall maps were to be swapped, this one would be the source.</param>
        /// <param name="targetDictionary"> the 'main' thrall map if the two thrall maps were to be swapped, this one would be the target.</param>
        /// <returns></returns>
        public static bool AreThrallMapsEqual(ThrallMap sourceDictionary, ThrallMap targetDictionary)
        {
            if (ReferenceEquals(sourceDictionary, targetDictionary))
            {
                return true;
            }

            if (sourceDictionary == null || targetDictionary == null)
            {
                return false;
            }

            // With equal counts, checking that every source key exists in the target is enough to
            // prove both maps have the same key set.
            if (sourceDictionary.Count != targetDictionary.Count)
            {
                return false;
            }

            foreach (var key in sourceDictionary.Keys)
            {
                ReadOnlySet<string> inputs;
                if (!targetDictionary.TryGetValue(key, out inputs))
                {
                    return false;
                }

                var set1 = sourceDictionary[key];

                if (!set1.SetEquals(inputs))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Updates output terminal DataTypes based on the local thrall map.
        /// </summary>
        /// <param name="methodCall"> The method call</param>
        internal static void UpdateOutputDataTypesBasedOnThrallMap(this MethodCall methodCall)
        {
            ThrallMap thrallMap = ThrallMapHelper.GetThrallMapAttribute(methodCall.MethodSignature);

            if (thrallMap == null)
            {
                return;
            }

            if (!ThrallMapHelper.DoesThrallMapAgreeWithMethodCall(thrallMap, methodCall))
            {
                return;
            }

            foreach (Terminal outputTerminal in methodCall.OutputTerminals)
            {
                // The terminal's Identifier is the lookup key, so outputs whose identifier is not
                // in the map keep their type.
                ReadOnlySet<string> inputNames = thrallMap[outputTerminal.Identifier];
                if (inputNames != null)
                {
                    // This is lazy and enumerated twice, once in the loop and once for the
                    // ancestor class. GetTerminal runs again each time, but
                    // DoesThrallMapAgreeWithMethodCall has already guaranteed no result is null.
                    var inputTerminals = inputNames.Select(methodCall.GetTerminal);

                    // If the inputTerminal is concrete, then see if we can make the output more concrete
                    foreach (var inputTerminal in inputTerminals)
                    {
                        if (inputTerminal.IsConnected)
                        {
                            ValriTor oldDataType = inputTerminal.DataType;
                            SemanticAnalysisTools.PullInputType(inputTerminal);
                            // The pulled wire type is kept only when it is a class equal to or
                            // derived from the previous terminal type; anything else is reverted,
                            // so an input is only ever narrowed.
                            if (!AreTypesCompatibleForThralling(inputTerminal.DataType, oldDataType))
                            {
                                inputTerminal.DataType = oldDataType;
                            }
                        }
                    }

                    // For example, if the inputs are now Dog and Cat under Animal, the output type
                    // becomes Animal. Unwired inputs still take part with their declared types.
                    outputTerminal.DataType = inputTerminals.Select(t => t.DataType).GetClosestCommonAncestorClass();
                }
            }
        }

        private static bool AreTypesCompatibleForThralling(ValriTor wiredType, ValriTor terminalType)
        {
            // Non-class types are never accepted, even when they are identical.
            if (wiredType.IsClass())
            {
                // Equal is covered under IsSubclass, but separated here for readibility
                if (wiredType.Equals(terminalType) || wiredType.IsSubclassOf(terminalType))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
