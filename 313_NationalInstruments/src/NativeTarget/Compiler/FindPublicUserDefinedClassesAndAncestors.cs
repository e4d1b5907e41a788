/*
 * Collects the user-defined class types reachable from a given type, each with its chain of base
 * types. Find builds a walker whose callback adds to a list. The walker descends through composite
 * types until it meets a user-defined class, records that class and its ancestors, and does not
 * look inside it. Attributed types that are top-level plugin types are not descended into.
 */
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Compiler
{
        internal static class FindPublicUserDefinedClassesAndAncestors
        {
        public static IEnumerable<ValriTor> Find(ValriTor type)
        {
            return FindPublicUserDefinedClassesAndAncestorsWalker.FindAllUserDefinedClassesAndAncestors(type);
        }

        internal sealed class FindPublicUserDefinedClassesAndAncestorsWalker : RecursiveTypeSafeWalker
        {
            /// <summary>
            /// Called once for each class recorded; FindAllUserDefinedClassesAndAncestors passes a
            /// list's Add, so a class reached more than once is kept more than once.
            /// </summary>
            private readonly System.Action<ValriTor> _userDefinedClassesAction;

            private FindPublicUserDefinedClassesAndAncestorsWalker(System.Action<ValriTor> userDefinedClassesAction)
            {
                _userDefinedClassesAction = userDefinedClassesAction;
            }

            private static void InspectCore(ValriTor type, System.Action<ValriTor> userDefinedClassesAction)
            {
                var walker = new FindPublicUserDefinedClassesAndAncestorsWalker(userDefinedClassesAction);
                walker.DispatchToType(new VisitedValriTor(type));
            }

            public static IEnumerable<ValriTor> FindAllUserDefinedClassesAndAncestors(ValriTor type)
            {
                List<ValriTor> userDefinedClassesAndAncestors = new List<ValriTor>();

                InspectCore(type, userDefinedClassesAndAncestors.Add);

                return userDefinedClassesAndAncestors;
            }

            public override void VisitComposite(VisitedValriTor type)
            {
                if (type.TypeWithAttributes.IsUserDefinedClass())
                {
                    // The type is a user type so record it.
                    for (ValriTor current = type.TypeWithAttributes; !current.IsGObject() && !current.IsVoid(); current = current.GetBaseType())
                    {
                        // Records the class and each base type in turn, stopping before the
                        // GObject or void type that ends the chain, so that root type is never
                        // recorded.
                        _userDefinedClassesAction(current);
                    }
                }
                else
                {
                    base.VisitComposite(type);
                }
            }

            public override void VisitAttributed(VisitedValriTor type)
            {
                // Stops the walk at top-level plugin types, so classes inside them are not
                // collected.
                if (!type.VisitedType.IsTopLevelPluginType())
                {
                    base.VisitAttributed(type);
                }
            }
        }

    }
}
