/*
 * Produces a readable description of where two type trees first differ. DescribeFirstDiff answers
 * the equal and Unset cases directly; otherwise it creates a fresh walker and starts the inherited
 * dual walk. While the base class visits paired properties, the overrides push a segment onto a
 * stack on entry and pop it on return, so the stack mirrors the current position, and collection
 * segments also count which element pair is being dispatched. Mismatch hooks store a message in a
 * shared field before calling their base method, and MarkUnequal freezes the path plus that
 * message the first time it runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
    // Walks two type hierarchies. As soon as a difference is found, the walk is
    // aborted, and the location of the first difference is recorded. The location
    // is expressed as a string.
    internal class DescribeFirstValriTorDifference : CheckValriTorEqualityBase
    {
        /// <summary>
        /// The constructor is private, so a walk can only be run through DescribeFirstDiff, which
        /// uses a new instance each time; the stack and PathWhenMarkedUnequal therefore start empty
        /// for every comparison.
        /// </summary>
        private DescribeFirstValriTorDifference() { }

        // local class for the path stack
        private abstract class Segment
        {
            /// <summary>
            /// Name printed for this step of the path, such as "BaseType" or "Members".
            /// </summary>
            public string Description;
            /// <summary>
            /// The pair of types at this step; TypeDescription reads them, so they must be assigned
            /// before the segment is printed.
            /// </summary>
            public VisitedValriTor Type1;
            public VisitedValriTor Type2;

            // Type descriptions are of the form {Type, ID1, ID2} where Type is the
            // description of the first set type, and each ID is the attribute
            // storage ID of the respective type, or _ if that type is Unset.
            protected string TypeDescription
            {
                get
                {
                    // Prefers the first type for the printed name and falls back to the second
                    // when the first is Unset; if both are Unset the second one's text is used.
                    string typeStr = (!Type1.VisitedType.IsUnset() ? Type1 : Type2).VisitedType.ToString();
                    string id1Str = !Type1.VisitedType.IsUnset()
                        ? ((Type1.VisitedType.TypeTableEntry.AttributeStorageID).ToString())
                        : "_";
                    string id2Str = !Type2.VisitedType.IsUnset()
                        ? ((Type2.VisitedType.TypeTableEntry.AttributeStorageID).ToString())
                        : "_";
                    // Doubled braces produce literal braces, so a type printed as T with IDs 4 and
                    // 9 gives "{T, 4, 9}", and an Unset second type gives "{T, 4, _}".
                    return string.Format(CultureInfo.InvariantCulture, "{{{0}, {1}, {2}}}", typeStr, id1Str, id2Str);
                }
            }
        }

        // remembers the path with a position within a collection
        private class CollectionSegment : Segment
        {
            /// <summary>
            /// -1 means no element of the collection has been dispatched yet; Dispatch increments
            /// it before each pair, so the first pair gets index 0.
            /// </summary>
            public int Index = -1;

            public override string ToString()
            {
                // At -1 Type1 and Type2 have not been assigned, so only the description is printed
                // and TypeDescription is not read.
                if (Index == -1)
                {
                    return Description;
                }
                else
                {
                    // For the third element pair of Members this yields "Members[2]" followed by
                    // the type description and a newline.
                    return string.Format(CultureInfo.InvariantCulture, "{0}[{1}]{2}\n", Description, Index, TypeDescription);
                }
            }
        }

        // local method used in path remembering
        private void PushPathSegment(VisitedValriTor type1, VisitedValriTor type2, string name)
        {
            // PushPathSegment and PopPathSegment must be called in pairs around the base visit,
            // otherwise later paths would still contain steps that were already left.
            _segments.Push(new PathSegment()
            {
                Type1 = type1,
                Type2 = type2,
                Description = name,
            });
        }

        // local method used in path remembering
        private void PopPathSegment()
        {
            _segments.Pop();
        }

        // Describes the location of the first difference between two types
        public static string DescribeFirstDiff(ValriTor type1, ValriTor type2)
        {
            // Types that compare equal need no walk and report an empty string.
            if (type1 == type2)
            {
                return string.Empty;
            }

            // The walk needs both entries, so when either is missing a fixed message is returned
            // instead of a path.
            if (type1.TypeTableEntry == null || type2.TypeTableEntry == null)
            {
                return "One of the types is Unset.";
            }

            DescribeFirstValriTorDifference walker = new DescribeFirstValriTorDifference();

            // The walk calls back into the overrides below; when they report a difference,
            // MarkUnequal captures the path.
            walker.BeginWalk(type1, type2);
            // Stays null if the walk never marks the types unequal.
            return walker.PathWhenMarkedUnequal;
        }

        // remembers the path to the current type in the type hierarchy
        private readonly Stack<Segment> _segments = new Stack<Segment>();

        /// <summary>
        /// Holds the message from the most recent mismatch hook; MarkUnequal appends it to the
        /// path, which is why each hook sets it before calling its base method.
        /// </summary>
        private string _difference = string.Empty;

        // generates description of the current path
        protected string CurrentPath
        {
            // string.Join enumerates the stack from top to bottom, so this lists the innermost
            // segment first.
            get { return string.Join(".", _segments); }
        }

        // caches the path when first difference is found
        protected string PathWhenMarkedUnequal { get; private set; }

        [SuppressMessage("StyleCheck", "SA1300", Justification = "Local abstract Segment type hides specific type.")]
        private class PathSegment : Segment
        {
            public override string ToString()
            {
                return Description + TypeDescription + "\n";
            }
        }

        protected override void MarkUnequal()
        {
            // Only the first difference is recorded; later MarkUnequal calls during the same walk
            // leave the cached text unchanged.
            if (PathWhenMarkedUnequal == null)
            {
                // Reverse turns the stack into root-first order; a mismatch inside the second
                // member reached under BaseType gives "BaseType{...}\n.Members[1]{...}\n", then a
                // newline and the message.
                PathWhenMarkedUnequal =
                    string.Join(
                        ".",
                        from ps in _segments.Reverse()
                        select ps.ToString())
                    + "\n"
                    + _difference;
            }
        }

        protected override bool CheckNonTypePropertiesEqual(VisitedValriTor type1, VisitedValriTor type2)
        {
            // The base decides equality; this override only adds a message built from the first
            // entry's DescribeNonTypePropertyDifference when they differ.
            bool equal = base.CheckNonTypePropertiesEqual(type1, type2);
            if (!equal)
            {
                _difference = "Non-type properties are unequal: " + type1.VisitedType.TypeTableEntry.DescribeNonTypePropertyDifference(type2.VisitedType.TypeTableEntry);
            }

            return equal;
        }

        protected override void EitherTypeIsUnset(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Both being Unset is checked first so that case is not reported as only the first
            // being Unset.
            if (type1.VisitedType.IsUnset() && type2.VisitedType.IsUnset())
            {
                _difference = "Both types are Unset";
            }
            else if (type1.VisitedType.IsUnset())
            {
                _difference = "First type is Unset";
            }
            else
            {
                _difference = "Second type is Unset";
            }

            // Runs after _difference is set so that a resulting MarkUnequal includes this message.
            base.EitherTypeIsUnset(type1, type2);
        }

        public override void VisitDualPropertyItemsCountMismatch(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
        {
            // Peek reads the collection segment pushed by the enclosing collection visit, giving
            // for example "Members count mismatch: 2 and 3"; Stack.Peek throws if nothing has been
            // pushed.
            _difference = string.Format(CultureInfo.InvariantCulture, "{0} count mismatch: {1} and {2}", _segments.Peek().Description, type1.Count, type2.Count);
            base.VisitDualPropertyItemsCountMismatch(type1, type2);
        }

        public override void VisitDualKindMismatch(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Modifier types report their modifier kind rather than their plain kind, so the
            // message names the modifiers that differ.
            ValriTorKind k1 = type1.VisitedType.IsModifier() ? type1.VisitedType.GetModifierKind() : type1.VisitedType.GetKind();
            ValriTorKind k2 = type2.VisitedType.IsModifier() ? type2.VisitedType.GetModifierKind() : type2.VisitedType.GetKind();
            _difference = string.Format(CultureInfo.InvariantCulture, "Type kind mismatch: {0} and {1}", k1, k2);
            base.VisitDualKindMismatch(type1, type2);
        }

        protected override void AttributeCountMismatch(IEnumerable<AttributeValue> attributeValues1, IEnumerable<AttributeValue> attributeValues2)
        {
            // Count() enumerates each sequence to report, for example, "Attribute count mismatch:
            // 1 and 2".
            _difference = string.Format(CultureInfo.InvariantCulture, "Attribute count mismatch: {0} and {1}", attributeValues1.Count(), attributeValues2.Count());
            base.AttributeCountMismatch(attributeValues1, attributeValues2);
        }

        protected override void AttributeInequality(AttributeValue attributeValue1, AttributeValue attributeValue2)
        {
            _difference = string.Format(CultureInfo.InvariantCulture, "Attribute values unequal: {0} and {1}", attributeValue1, attributeValue2);
            base.AttributeInequality(attributeValue1, attributeValue2);
        }

        protected override void KindInequality(VisitedValriTor type1, VisitedValriTor type2)
        {
            _difference = string.Format(CultureInfo.InvariantCulture, "Types are different kind: {0} and {1}", type1.VisitedType.GetKind(), type2.VisitedType.GetKind());
            base.KindInequality(type1, type2);
        }

        /// <summary>
        /// Each single-type property override below follows the same push, visit, pop shape, so its
        /// segment is on the stack only while that property's types are being visited.
        /// </summary>
        public override void VisitDualAttributedTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            // push attr type request
            PushPathSegment(type1, type2, "AttributedType");

            // dispatch the attributed type
            base.VisitDualAttributedTypeProperty(type1, type2);

            // remove attr type request
            PopPathSegment();
        }

        public override void VisitDualBaseTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            // push base type request
            PushPathSegment(type1, type2, "BaseType");

            // dispatch the types
            base.VisitDualBaseTypeProperty(type1, type2);

            // remove base type request
            PopPathSegment();
        }

        public override void VisitDualDataTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            // push data type request
            PushPathSegment(type1, type2, "DataType");

            // dispatch the types
            base.VisitDualBaseTypeProperty(type1, type2);

            // remove data type request
            PopPathSegment();
        }

        public override void VisitDualDeclaringTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            // push declaring type request
            PushPathSegment(type1, type2, "DeclaringType");

            // dispatch the types
            base.VisitDualBaseTypeProperty(type1, type2);

            // remove declaring type request
            PopPathSegment();
        }

        public override void VisitDualDereferenceTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            // push dereference type request
            PushPathSegment(type1, type2, "DereferenceType");

            // dispatch the types
            base.VisitDualBaseTypeProperty(type1, type2);

            // remove dereference type request
            PopPathSegment();
        }

        public override void VisitDualGenericTypeDefinitionProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            // push generic type definition request
            PushPathSegment(type1, type2, "GenericTypeDefinition");

            // dispatch the types
            base.VisitDualBaseTypeProperty(type1, type2);

            // remove generic type definition request
            PopPathSegment();
        }

        public override void VisitDualReturnTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            // push return type request
            PushPathSegment(type1, type2, "ReturnType");

            // dispatch the types
            base.VisitDualBaseTypeProperty(type1, type2);

            // remove return type request
            PopPathSegment();
        }

        public override void VisitDualUnderlyingTypeProperty(VisitedValriTor type1, VisitedValriTor type2)
        {
            // push underlying type request
            PushPathSegment(type1, type2, "UnderlyingType");

            // dispatch the types
            base.VisitDualBaseTypeProperty(type1, type2);

            // remove underlying type request
            PopPathSegment();
        }

        // visits a pair of types and updates the last path segment for collections
        protected override void Dispatch(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Only a collection segment on top of the stack is updated; a property segment already
            // holds its own pair, and an empty stack at the root is skipped.
            CollectionSegment pathSegment = _segments.Count > 0 ? _segments.Peek() as CollectionSegment : null;
            if (pathSegment != null)
            {
                // Advancing the index and storing the current pair means a difference found inside
                // this element prints that element's index and types.
                pathSegment.Index++;
                pathSegment.Type1 = type1;
                pathSegment.Type2 = type2;
            }

            base.Dispatch(type1, type2);
        }

        public override void VisitDualConstraintsProperty(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
        {
            // The pushed segment starts at Index -1 without types; Dispatch fills them in as each
            // element pair is visited, and the pop restores the parent path.
            _segments.Push(new CollectionSegment()
            {
                Description = "Constraints"
            });

            base.VisitDualConstraintsProperty(type1, type2);

            _segments.Pop();
        }

        public override void VisitDualParametersProperty(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
        {
            _segments.Push(new CollectionSegment()
            {
                Description = "Parameters"
            });

            base.VisitDualParametersProperty(type1, type2);

            _segments.Pop();
        }

        public override void VisitDualGenericParametersProperty(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
        {
            _segments.Push(new CollectionSegment()
            {
                Description = "GenericParameters"
            });

            base.VisitDualGenericParametersProperty(type1, type2);

            _segments.Pop();
        }

        public override void VisitDualInterfacesProperty(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
        {
            _segments.Push(new CollectionSegment()
            {
                Description = "Interfaces"
            });

            base.VisitDualInterfacesProperty(type1, type2);

            _segments.Pop();
        }

        public override void VisitDualMembersProperty(IReadOnlyCollection<ValriTor> type1, IReadOnlyCollection<ValriTor> type2)
        {
            _segments.Push(new CollectionSegment()
            {
                Description = "Members"
            });

            base.VisitDualMembersProperty(type1, type2);

            _segments.Pop();
        }
    }
}
