using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This type signature walker is used to compare type signatures. Two type signatures are considered equal if all corresponding types in the signatures are equal.
    /// </summary>
    internal sealed class CompareTypeOrMethodSignatureWalker : CheckValriTorEqualityBase
    {
        /// <summary>
        /// Static function for comparing type signatures. This walks a type and checks all components of the type as defined by Equals
        /// </summary>
        /// <param name="firstType">First type to compare</param>
        /// <param name="secondType">Second type to compare</param>
        /// <returns>True if types match</returns>
        public static bool Compare(ValriTor firstType, ValriTor secondType)
        {
            // Shortcut of an initial scan because we hit this very commonly and if the cached hash is
            // not in place we end up forcing a scan of the entire types making this a pretty slow test
            // so, check for object equality before we walk into a full match process. If Equals returns true
            // we are done. If it returns false we still have to do a full match as there may still be Any or Parameters
            // present in the type tree which need to be treated as wildcards
            if (firstType.Equals(secondType))
            {
                // Identical types need no walk; only a failed Equals can still hide Any or
                // parameter wildcards that the walker treats as matching.
                return true;
            }

            // A fresh walker per comparison keeps the Equal flag from leaking between calls, which
            // is why the constructor is private.
            CompareTypeOrMethodSignatureWalker walker = new CompareTypeOrMethodSignatureWalker();
            walker.BeginWalk(firstType, secondType);
            // Equal starts true and is only ever cleared during the walk, so the result is false
            // as soon as any corresponding pair differs.
            return walker.Equal;
        }

        private CompareTypeOrMethodSignatureWalker()
        {
        }

        /// <summary>
        /// Called by the walk mechanisms for corresponding points in the types being compared.
        /// We can shortcut walking if they are equal because the are the same
        /// type all over. There is no need to check anything else if they are the same so save the cost
        /// of a check and move onto the next set of types
        /// </summary>
        /// <param name="type1">One type being compared</param>
        /// <param name="type2">Another type being compared</param>
        protected override void Dispatch(VisitedValriTor type1, VisitedValriTor type2)
        {
            // once we have proven they are different we don't need to check anything else.
            if (!Equal || type1.VisitedType.Equals(type2.VisitedType))
            {
                // Once Equal is false, further visits cannot change the outcome, so the rest of
                // the tree is skipped.
                return;
            }

            // otherwise continue as normal
            base.Dispatch(type1, type2);
        }

        /// <summary>
        /// Check the non type properties of the types being checked for equality. Class types are
        /// considered equal here, and parameter types are checked for compatibility.
        /// </summary>
        /// <param name="type1">First type to check</param>
        /// <param name="type2">second type to check</param>
        /// <returns>True if non type properties are equal</returns>
        protected override bool CheckNonTypePropertiesEqual(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Two classes pass this property check unconditionally; their identity is decided by
            // qualified name in VisitDualComposite instead.
            if (type1.VisitedType.IsUserDefinedClassOrGObject() && type2.VisitedType.IsUserDefinedClassOrGObject())
            {
                // Class type names represent actual classes, unlike regular named types which might
                // have surprisingly equal "normalized" type names. That's why we ignore the normalized
                // names and compare actual qualified names only.
                return true;
            }

            if (type1.VisitedType.IsParameter() && type2.VisitedType.IsParameter())
            {
                // Parameters act as wildcards, so compatibility rather than strict equality
                // decides the match.
                return CompileSignature.AreParametersCompatible(type1, type2);
            }

            return base.CheckNonTypePropertiesEqual(type1, type2);
        }

        public override void VisitDualComposite(VisitedValriTor type1, VisitedValriTor type2)
        {
            // If either type is a class, compare the qualified type names instead of
            // walking into the composite.

            if (type1.VisitedType == type2.VisitedType)
            {
                return;
            }

            // If only one side is a class, CheckGTypeNames still runs and clears Equal because the
            // class flags differ.
            if (IsEitherTypeUserDefinedClassOrGObject(type1.VisitedType, type2.VisitedType))
            {
                CheckGTypeNames(type1.VisitedType, type2.VisitedType);
            }
            else
            {
                // Non-class composites are walked member by member by the base walker.
                base.VisitDualComposite(type1, type2);
            }
        }

        /// <summary>
        /// Compares the qualified names of the two class types.
        /// </summary>
        private void CheckGTypeNames(ValriTor firstType, ValriTor secondType)
        {
            // A class never matches a non-class composite, even if their shapes agree.
            if (firstType.IsUserDefinedClassOrGObject() != secondType.IsUserDefinedClassOrGObject())
            {
                Equal = false;
                return;
            }

            var firstTypeDefinitionQualifiedName = firstType.GetTypeDefinitionQualifiedName();
            var secondTypeDefinitionQualifiedName = secondType.GetTypeDefinitionQualifiedName();

            // Two classes match only when their type definition qualified names are equal; their
            // members are not compared.
            if (firstTypeDefinitionQualifiedName != secondTypeDefinitionQualifiedName)
            {
                Equal = false;
                return;
            }
        }

        private bool IsEitherTypeUserDefinedClassOrGObject(ValriTor firstType, ValriTor secondType)
        {
            return firstType.IsUserDefinedClassOrGObject() || secondType.IsUserDefinedClassOrGObject();
        }
    }
}
