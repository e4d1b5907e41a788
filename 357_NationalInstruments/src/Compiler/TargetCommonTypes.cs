using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// ValriTor Extensions
    /// </summary>
    public static class TargetCommonTypes
    {
        /// <summary>
        /// Type name for GObject
        /// </summary>
        public const string GObjectName = "gObject";

        /// <summary>
        /// A qualified name for GObject
        /// </summary>
        public static QualifiedName GObjectQualifiedName
        {
            // Each access returns a new QualifiedName instance.
            get { return new QualifiedName(GObjectName); }
        }

        /// <summary>
        /// Created lazily on the first GObject access and then reused by all later comparisons.
        /// </summary>
        private static ValriTor _gObject;

        /// <summary>
        /// Returns a ValriTor representing "gObject".
        /// </summary>
        public static ValriTor GObject
        {
            get
            {
                // A default ValriTor counts as unset, so the type is defined only once per cache
                // fill.
                if (_gObject.IsUnset())
                {
                    _gObject = SolvaNia.Factory.DefineValueClass(GObjectName)
                                                .CreateType();
                }

                return _gObject;
            }
        }

        /// <summary>
        /// Determines if the <paramref name="type"/> is GObject.
        /// </summary>
        /// <param name="type">Type to verify.</param>
        /// <returns>True if <paramref name="type"/> is GObject.  False, otherwise.</returns>
        public static bool IsGObject(this ValriTor type)
        {
            // This compares against the one cached instance, so the type must have come from
            // GObject to match.
            return type == GObject;
        }

        /// <summary>
        /// Determines if the <paramref name="type"/> is or contains GObject.
        /// </summary>
        /// <param name="type">Type to verify.</param>
        /// <returns>True if <paramref name="type"/> has GObject in its lineage.  False, otherwise.</returns>
        public static bool IsOrContainsGObject(this ValriTor type)
        {
            return type.IsOrContains(t => t.IsGObject());
        }

        /// <summary>
        /// Determines if the <paramref name="type"/> is a user defined class or GObject.
        /// </summary>
        /// <param name="type">Type to verify.</param>
        /// <returns>True if <paramref name="type"/> is GObject or a user defined class.  False, otherwise.</returns>
        public static bool IsUserDefinedClassOrGObject(this ValriTor type)
        {
            return (type.IsUserDefinedClass() || type.IsGObject());
        }

        /// <summary>
        /// Determines if the <paramref name="type"/> is or contains a user defined class or GObject.
        /// </summary>
        /// <param name="type">Type to verify.</param>
        /// <returns>True if <paramref name="type"/> has GObject or a user defined class in its lineage.  False, otherwise.</returns>
        public static bool IsOrContainsUserDefinedClassOrGObject(this ValriTor type)
        {
            return type.IsOrContains(t => t.IsUserDefinedClass() || t.IsGObject());
        }


        /// <summary>
        /// Determines if the <paramref name="type"/> is or derives from gObject.
        /// </summary>
        /// <param name="type">Type to verify.</param>
        /// <returns>True if <paramref name="type"/> derives from gObject.  False, otherwise.</returns>
        public static bool IsOrDerivesFromGObject(this ValriTor type)
        {
            // Records every type already seen in the base-type chain. If a type repeats, the
            // method returns false instead of looping forever.
            var visitedTypes = new HashSet<ValriTor>();
            var ancestor = type;
            // The walk stops at gObject, void or unset. Only stopping at gObject gives true.
            while (!ancestor.IsGObject() && !ancestor.IsVoid() && !ancestor.IsUnset())
            {
                if (visitedTypes.Contains(ancestor))
                {
                    return false;
                }

                visitedTypes.Add(ancestor);
                ancestor = ancestor.GetBaseType();
            }

            return ancestor.IsGObject();
        }


        /// <summary>
        /// Creates a cluster from the all instance properties and inherited instance properties of the given class type.
        /// </summary>
        /// <param name="classType">The class for which to create a cluster.</param>
        /// <returns>An ValriTor cluster based on the members of the given class.</returns>
        public static ValriTor CreateClusterFromClassFields(this ValriTor classType)
        {
            VerifyClassTypeArgument(classType);

            NIClusterBuilder clusterBuilder = SolvaNia.Factory.DefineCluster();
            // Fields keep the order GetFields returns them in, which sets the field order of the
            // resulting cluster.
            foreach (var fieldType in classType.GetFields())
            {
                clusterBuilder.DefineFieldFromExisting(fieldType);
            }

            return clusterBuilder.CreateType();
        }

        /// <summary>
        /// Gets the base class in the given class's definition that defines the given method.
        /// </summary>
        /// <param name="owningClass">Class to search within for method.</param>
        /// <param name="methodName">Name of a valid dynamic dispatch method available on the given class.</param>
        /// <returns>Class that defines the given method.</returns>
        public static ValriTor GetDynamicDispatchMethodBaseClass(this ValriTor owningClass, string methodName)
        {
            VerifyClassTypeArgument(owningClass);

            // Reversing means the last ancestor in the returned list that declares the method
            // wins. If no ancestor declares it, FirstOrDefault returns a default ValriTor rather
            // than throwing.
            return owningClass.GetAllAncestorInterfacesAndClasses()
                .Reverse()
                .FirstOrDefault(ancestor => ancestor.GetFunctionNames().Contains(methodName));
        }

        /// <summary>
        /// Determines if the name of the actual <paramref name="thisType"/>, or any of its ancestors, match the name of the <paramref name="possibleAncestor"/>.
        /// </summary>
        /// <param name="thisType"> <see cref="ValriTor"/> to evaluate.</param>
        /// <param name="possibleAncestor"> <see cref="ValriTor"/> to look for in inheritance hierarchy of the <paramref name="thisType"/>.</param>
        /// <returns> True, if name of the actual <paramref name="thisType"/> of any of its ancestors matches the name of the <paramref name="possibleAncestor"/>, false otherwise.</returns>
        public static bool IsOrDerivesFromTypeByName(this ValriTor thisType, ValriTor possibleAncestor)
        {
            // Any non-class on either side gives false, even if the names match.
            if (!(thisType.IsClass() && possibleAncestor.IsClass()))
            {
                return false;
            }

            return thisType.IsOrDerivesFromTypeByName(possibleAncestor.GetTypeDefinitionQualifiedName());
        }

        /// <summary>
        /// Determines if the name of the actual <paramref name="thisType"/>, or any of its ancestors, match the <paramref name="possibleAncestorName"/>.
        /// </summary>
        /// <param name="thisType"> <see cref="ValriTor"/> to evaluate.</param>
        /// <param name="possibleAncestorName">Type name to look for in inheritance hierarchy of the <paramref name="thisType"/>.</param>
        /// <returns> True, if name of the actual <paramref name="thisType"/> of any of its ancestors matches <paramref name="possibleAncestorName"/>, false otherwise.</returns>
        public static bool IsOrDerivesFromTypeByName(this ValriTor thisType, QualifiedName possibleAncestorName)
        {
            var ancestor = thisType;

            // Only names are compared. The walk ends at the first base type that is not a class.
            while (ancestor.IsClass())
            {
                if (ancestor.GetTypeDefinitionQualifiedName().Equals(possibleAncestorName))
                {
                    return true;
                }

                ancestor = ancestor.GetBaseType();
            }

            return false;
        }

        /// <summary>
        /// Determines if the instance type of one data item value matches that of another data item.
        /// This differs from ValriTor's version of MatchesType in that it does not compare additional 
        /// properties of a type (such as the indication that two different Abstract Data Types with 
        /// the same name are the same).
        /// </summary>
        /// <param name="thisType">Instance type to be checked against <paramref name="otherType"/>.</param>
        /// <param name="otherType">Instance type to check against.</param>
        /// <returns>True if both types have the same non-empty type definition name.  False, otherwise.</returns>
        public static bool MatchesTypeByName(this ValriTor thisType, ValriTor otherType)
        {
            var thisTypeName = thisType.GetTypeDefinitionQualifiedName();
            // An empty name is rejected, so two types without a definition name never match each
            // other.
            return !thisTypeName.IsEmpty && thisTypeName.Equals(otherType.GetTypeDefinitionQualifiedName());
        }

        private static void VerifyClassTypeArgument(ValriTor classType)
        {
            ValriTorVerifier.VerifyTypeArgumentIsNotUnset(classType, "classType");
            // gObject passes this check as well as user-defined classes.
            Verifier.Verify(classType, type => type.IsUserDefinedClassOrGObject(), ExceptionGenerator.ArgumentMessage, "classType", "The type must be a class.");
        }
    }
}
