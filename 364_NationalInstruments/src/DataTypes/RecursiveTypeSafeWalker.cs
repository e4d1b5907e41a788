/*
 * Walks types through the visitor base and brackets each visit with the PreWalk and PostWalk
 * hooks. It stops re-entering functions, events, composites and unions: those four visit methods
 * first call IsRecursiveType, which records the type in a lazily created set and reports whether
 * it was already there, and a repeat returns before any hook or descent runs. Builder walks use
 * the same set through IsRecursiveBuilder. Entries are never removed, so one instance skips a type
 * reached twice side by side, not only through a cycle, and each independent walk needs a fresh
 * walker.
 */
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Standard baseclass for some <see cref="INITypeBuilderVisitor"/> and <see cref="INITypeVisitor"/> implementations.
    /// Implements logic to ignore recursive types.
    /// </summary>
    public abstract class RecursiveTypeSafeWalker : BaseValriTorWalker
    {
        /// <summary>
        /// Holds every guarded type and every builder this instance has checked. It stays null
        /// until the first check, and it is never cleared or shrunk, so it lasts as long as the
        /// walker.
        /// </summary>
        private TypeTableEntrySet _seenClasses;

        /// <inheritdoc />
        public override void VisitUnknown(VisitedValriTor type)
        {
            // The hooks bracket the base visit. For a type the base visit descends into, that
            // type's PreWalk and PostWalk both run between the outer type's PreWalk and PostWalk.
            PreWalk(type);
            base.VisitUnknown(type);
            // PostWalk runs only when the base visit returns normally; if the base visit throws,
            // PostWalk is skipped.
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitIncorrect(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitIncorrect(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitBoolean(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitBoolean(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitUnicodeChar(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitUnicodeChar(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitBit(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitBit(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitInt8(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitInt8(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitInt16(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitInt16(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitInt32(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitInt32(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitInt64(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitInt64(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitUInt8(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitUInt8(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitUInt16(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitUInt16(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitUInt32(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitUInt32(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitUInt64(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitUInt64(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitSingle(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitSingle(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitDouble(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitDouble(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitExtended(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitExtended(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitComplexSingle(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitComplexSingle(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitComplexDouble(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitComplexDouble(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitComplexExtended(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitComplexExtended(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitVoid(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitVoid(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitString(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitString(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitPointer(VisitedValriTor type)
        {
            // Pointers skip the recursion check, as do arrays, typedefs and attributed types, so
            // each time one is reached it is visited and its hooks run again.
            PreWalk(type);
            base.VisitPointer(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitVariableArray(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitVariableArray(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitSizedArray(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitSizedArray(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitEnumeration(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitEnumeration(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitField(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitField(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitProperty(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitProperty(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitParameter(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitParameter(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitFunction(VisitedValriTor type)
        {
            // The check also registers the type, so it must come before PreWalk. The first visit
            // passes and records the type, and any later visit returns here, whether it comes from
            // a cycle back into the function or from a second reference to it.
            if (IsRecursiveType(type.VisitedType))
            {
                // An early return fires neither hook for the repeat, so PreWalk and PostWalk calls
                // stay paired.
                return;
            }
            PreWalk(type);
            base.VisitFunction(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitEvent(VisitedValriTor type)
        {
            // Events follow the same rule as functions: visited once, then skipped with no hooks
            // and no descent.
            if (IsRecursiveType(type.VisitedType))
            {
                return;
            }
            // PreWalk for a guarded type runs only after the check has recorded it, so the hooks
            // see each guarded type once per walker.
            PreWalk(type);
            base.VisitEvent(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitEnumerationMember(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitEnumerationMember(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitComposite(VisitedValriTor type)
        {
            // When a composite contains itself through a member, the first visit adds it and
            // descends. Reaching the same composite again inside its members stops here, which
            // ends the otherwise endless descent.
            if (IsRecursiveType(type.VisitedType))
            {
                return;
            }
            PreWalk(type);
            base.VisitComposite(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitUnion(VisitedValriTor type)
        {
            // Unions follow the composite rule: a union already in the set is not walked again.
            if (IsRecursiveType(type.VisitedType))
            {
                return;
            }
            PreWalk(type);
            base.VisitUnion(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitSignedFixedPoint(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitSignedFixedPoint(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitSignedComplexFixedPoint(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitSignedComplexFixedPoint(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitBigFixedPoint(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitBigFixedPoint(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitBigComplexFixedPoint(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitBigComplexFixedPoint(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitUnsignedFixedPoint(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitUnsignedFixedPoint(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitUnsignedComplexFixedPoint(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitUnsignedComplexFixedPoint(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitSizedInt(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitSizedInt(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitBigInt(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitBigInt(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitSizedUInt(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitSizedUInt(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitGeneric(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitGeneric(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitTypedef(VisitedValriTor type)
        {
            // Typedefs are not checked, so a typedef reached twice is walked twice. A repeat is
            // caught only when the walk reaches a guarded kind inside it.
            PreWalk(type);
            base.VisitTypedef(type);
            PostWalk(type);
        }

        /// <inheritdoc />
        public override void VisitAttributed(VisitedValriTor type)
        {
            PreWalk(type);
            base.VisitAttributed(type);
            PostWalk(type);
        }

        /// <summary>
        /// Called before the type is walked.
        /// </summary>
        protected virtual void PreWalk(VisitedValriTor type)
        {
        }
        /// <summary>
        /// Called after the type is walked.
        /// </summary>
        protected virtual void PostWalk(VisitedValriTor type)
        {
        }

        #region Recursion Checking

        /// <summary>
        /// Method to determine if a type has already been visited
        /// </summary>
        /// <param name="type">The type to analyze</param>
        /// <returns>True - if the type has been visited, false if not</returns>
        protected virtual bool IsRecursiveType(ValriTor type)
        {
            // The set is created on the first check of either kind, so a walker that never meets a
            // guarded type or a builder check allocates nothing.
            if (_seenClasses == null)
            {
                _seenClasses = new TypeTableEntrySet();
            }

            // Add is read as reporting whether the item was newly inserted. On a first sighting it
            // inserts and returns true, which becomes false (not recursive); on a second sighting
            // it returns false, which becomes true.
            return !_seenClasses.Add(type);
        }

        /// <summary>
        /// Method to determine if a type builder has already been visited
        /// </summary>
        /// <param name="builder">The type builder to analyze</param>
        /// <returns>True - if the type has been visited, false if not</returns>
        public virtual bool IsRecursiveBuilder(ValriTorBuilder builder)
        {
            // A null builder is neither recorded nor reported as already seen.
            if (builder != null)
            {
                // IsRecursiveBuilder is public, so a builder visitor that holds this walker can
                // share its seen set.
                if (_seenClasses == null)
                {
                    _seenClasses = new TypeTableEntrySet();
                }

                // Builders go into the same set as types, so one walker keeps one history for
                // both. A builder counts as recursive on every check after its first.
                return !_seenClasses.Add(builder);
            }
            return false;
        }
        #endregion
    }
}
