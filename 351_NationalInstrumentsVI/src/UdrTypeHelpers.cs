using System;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI
{
    /// <summary>
    /// Helper API for creating UDR custom type annotated user defined refnum typedef types.
    /// </summary>
    public static class UdrTypeHelpers
    {
        /// <summary>
        /// Determines if the provided type is a type that is a compile syntax refnum typedef type for a UDR. This will return true for both
        /// mis-spelled UDRs and 'real UDRs'. The more specific routine in higher level API can determine if the type is in fact a 'real UDR'.
        /// Using this function here at the VI level where we translate types into RT/Target specific definitions. We don't have the ability to
        /// lookup if the given type exists or not.
        /// </summary>
        /// <param name="type">Any ValriTor type</param>
        /// <returns>True when the provided type is a UDR typedef type.</returns>
        public static bool IsUserDefinedRefnum(this ValriTor type)
        {
            // Checks run cheapest first and stop at the first failure; the last check needs the
            // UDR class attribute that the earlier checks show is present.
            return type.IsTypedef()
                && RefnumAttributes.HasRefnumAttribute(type) // Refnum/UDR must be a Reference Class with a Refnum Attribute.
                && RefnumAttributes.HasRefnumUdrNamespaceAndClassAttributes(type)
                && type.HasNamespaceName() // A UDR must have a (typedef) namespace name.
                && (type.GetTypedefName() == RefnumAttributes.GetRefnumUdrClass(type)); // The typedef name must match the RefnumUdrClass attribute.
        }

        /// <summary>
        /// Creates a basic object ValriTor for a type that is meant to be a UDR custom type
        /// </summary>
        /// <param name="name">The name of the custom type, with the UDR's name being the last qualifer of the name</param>
        /// <param name="udrObjectType">The refnum object type kind that will be used to set the refnum attributes</param>
        public static ValriTor CreateStubType(QualifiedName name, RefnumOrTag udrObjectType)
        {
            // Without a given namespace a fixed placeholder namespace string is stored as the UDR
            // namespace attribute.
            return CreateStubType(name, "_UNKNOWN_UDR_NAMESPACE_", udrObjectType);
        }

        /// <summary>
        /// Creates a basic object ValriTor for a type that is meant to be a UDR custom type.
        /// </summary>
        /// <param name="name">The name of the custom type, with the UDR's name being the last qualifer of the name</param>
        /// <param name="udrNamespace">The UDR Namespace</param>
        /// <param name="refnumOrTag">The refnum object type kind that will be used to set the refnum attributes</param>
        public static ValriTor CreateStubType(QualifiedName name, string udrNamespace, RefnumOrTag refnumOrTag)
        {
            // The last identifier becomes the UDR name and the rest the typedef namespace, so one
            // identifier would leave an empty namespace; e.g. A::B::Foo gives name Foo, namespace
            // A::B.
            if (name.NumberOfIdentifiers < 2)
            {
                throw new ArgumentException("Need at least two identifiers for udr name");
            }

            string udrName = name.Last;

            var builder = SolvaNia.Factory.DefineReferenceClass(udrName);

            // The attributes set here are the ones IsUserDefinedRefnum checks, so the result
            // passes that test.
            builder.AddRefnumAttributes(refnumOrTag);
            builder.AddRefnumUdrNamespace(udrNamespace);
            builder.AddRefnumUdrClass(udrName);

            // The typedef name equals the UDR class attribute, which IsUserDefinedRefnum requires.
            var typedef = builder.DefineTypedef(udrName);
            typedef.DefineNamespaceName(name.BeginningSegment);

            return typedef.CreateType();
        }

        /// <summary>
        /// Used to enable the custom type persistence in some edge cases. For example when writing the refnum typedef data table, we need to write it out as a LVCLss-based UDR,
        /// meaning things in NI::Core that use custom type persistence can't be allowed to use it.
        /// </summary>
        /// <returns>A disposable helper that will set the context back when the returned disposable object is released</returns>
        public static IDisposable ForceEnableCustomTypePersistence()
        {
            // Dispose the returned object to put the earlier persistence setting back; scope it
            // with using.
            return UdrCustomTypeSerializer.ForceEnableCustomTypePersistence();
        }

        /// <summary>
        /// Register a UDR file path for UDR/custom-type writing.  Only needed if the UDR file is not referenced by
        /// a libary saved in the XML body.
        /// </summary>
        /// <param name="host">The composition host</param>
        /// <param name="filePathToUdr">The file path to the UDR</param>
        public static void RegisterUdrFilePathForTypeSerialization(ICompositionHost host, String filePathToUdr)
        {
            // Registers the path on the serializer instance tied to this composition host, so each
            // host keeps its own registrations.
            UdrCustomTypeSerializer.GetInstance(host).RegisterUdrFilePath(filePathToUdr);
        }
    }
}
