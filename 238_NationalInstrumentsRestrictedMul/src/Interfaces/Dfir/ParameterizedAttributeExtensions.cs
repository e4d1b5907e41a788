/*
 * Compares two parameterized attribute values by their per-configuration contents rather than by
 * reference.
 */
using System;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
   /// <summary>
   /// Helpers for parameterized attribute values.
   /// </summary>
   public static class ParameterizedAttributeExtensions
   {
      /// <summary>
      /// Compares two parameterized attribute values of the same kind.
      /// </summary>
      /// <param name="parameterValue1">The first value.</param>
      /// <param name="parameterValue2">The second value.</param>
      /// <returns>True if both values are equal for every configuration.</returns>
      public static bool AttributesAreEqual<T>(this IParameterizedAttributeValue<T> parameterValue1, IParameterizedAttributeValue<T> parameterValue2)
      {
         // Both arguments must implement the same one of the five listed interfaces; mixed kinds,
         // unlisted kinds, or a null argument (for which 'is' is false) throw
         // InvalidOperationException.
         if (!(parameterValue1 is ITokenCount && parameterValue2 is ITokenCount)
            && !(parameterValue1 is IExecutionTime && parameterValue2 is IExecutionTime)
            && !(parameterValue1 is IInitiationInterval && parameterValue2 is IInitiationInterval)
            && !(parameterValue1 is IFiringsPerIteration && parameterValue2 is IFiringsPerIteration)
            && !(parameterValue1 is IAccessPatternAttributeValue && parameterValue2 is IAccessPatternAttributeValue))
         {
            throw new InvalidOperationException("Cannot compare given IParameterizedAttributeValue instences.");
         }

         // A single-valued attribute never equals a parameterized one.
         if (parameterValue1.IsParameterized != parameterValue2.IsParameterized)
         {
            return false;
         }
         if (!parameterValue1.IsParameterized)
         {
            // Non-parameterized values compare only SingleValue, using object.Equals so that two
            // nulls count as equal.
            return object.Equals(parameterValue1.SingleValue, parameterValue2.SingleValue);
         }
         if (parameterValue1.ParameterDomainSize != parameterValue2.ParameterDomainSize)
         {
            return false;
         }
         // Walks each configuration index in order and stops at the first difference; with domain
         // size 3 and values 1,2,3 against 1,2,4, index 2 returns false.
         for (int configurationIndex = 0; configurationIndex < parameterValue1.ParameterDomainSize; configurationIndex++)
         {
            if (!object.Equals(parameterValue1.ForConfigurationIndex(configurationIndex), parameterValue2.ForConfigurationIndex(configurationIndex)))
            {
               return false;
            }
         }
         return true;
      }
   }
}
