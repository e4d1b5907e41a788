/*
 * Pairs a generic parameter position with the type known for it, so a partly specified type
 * argument list can be stored sparsely and expanded again. GetArguments compacts a positional
 * array that has null gaps, and InitializeAssignedTypes rebuilds a positional array for a given
 * number of open arguments.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// A mapping between a parameter position and a known type.
    /// </summary>
    internal sealed class KnownTypeArgument : IEquatable<KnownTypeArgument>
    {
        public readonly int Position;
        public readonly Type Type;

        public KnownTypeArgument(int position, Type type)
        {
            Position = position;
            Type = type;
        }

        public bool Equals(KnownTypeArgument other)
        {
            // Both the position and the type must match, and a null other never matches.
            return other != null && other.Position == Position && other.Type == Type;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as KnownTypeArgument);
        }

        public override int GetHashCode()
        {
            return ConversionUtility.CombineHashCodes(
                Position, Type.GetHashCode());
        }

        public override string ToString()
        {
            return "{0}: {1}".FormatWithCurrentCulture(Position, Type.Name);
        }

        public static KnownTypeArgument[] GetArguments(Type[] knownTypeArguments)
        {
            KnownTypeArgument[] result = new KnownTypeArgument[knownTypeArguments.Length];
            int count = 0;
            // Keeps only non-null entries but records their original index. For example, [int,
            // null, string] yields 0: Int32 and 2: String, and the array is then trimmed to length
            // 2.
            for (int i = 0; i < knownTypeArguments.Length; i++)
            {
                Type type = knownTypeArguments[i];
                if (type != null)
                {
                    result[count] = new KnownTypeArgument(i, type);
                    count++;
                }
            }
            Array.Resize(ref result, count);
            return result;
        }

        public static Type[] InitializeAssignedTypes(
            int openTypeArgumentCount, IEnumerable<KnownTypeArgument> knownTypeArguments)
        {
            Type[] assignedTypes = new Type[openTypeArgumentCount];
            foreach (KnownTypeArgument knownTypeArgument in knownTypeArguments)
            {
                // Stops at the first position that does not fit; when positions ascend, as
                // GetArguments produces them, every later one is out of range too. Positions left
                // unassigned stay null.
                if (knownTypeArgument.Position >= openTypeArgumentCount)
                {
                    break;
                }
                assignedTypes[knownTypeArgument.Position] = knownTypeArgument.Type;
            }
            return assignedTypes;
        }
    }
}
