using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Xml.Schema;
using NationalInstruments.Code;
using NationalInstruments.Collections;
using NationalInstruments.Compiler.Backend.NativeTarget;
using NationalInstruments.Compiler.Backend.NativeTarget.Debugging;
using NationalInstruments.DataTypes;
using NationalInstruments.Interop;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DiagramCoder.Implementation;
using NationalInstruments.VI.Interop;
using NationalInstruments.VI.Linking;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.FrontPanel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A UDRFunction
    /// </summary>
    public class UdrFunction : UdrContent
    {
        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlHelpers.UriVI); }
        }

        /// <Summary>
        /// XML saving and loading factory method.
        /// </Summary>
        /// <remarks>
        /// This method doesn't need the boxing and unboxing because the XML Parser
        /// requires it to be in this form.
        /// </remarks>
        [XmlParserFactoryMethod("UdrFunction", XmlHelpers.UriVI)]
        public static UdrFunction Create(IElementCreateInfo elementCreateInfo)
        {
            UdrFunction udrFunction = new UdrFunction();
            udrFunction.Init(elementCreateInfo);
            return udrFunction;
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                return _components ?? (_components = new OwnerComponentCollection(this));
            }
        }

        private const string ElementName = "UdrFunction";
        private string _library;
        private UdrArgumentList _argumentList;
        private OwnerComponentCollection _components;

        /// <summary>
        /// Exposes argumentList.
        /// </summary>
        public static readonly PropertySymbol ArgumentListPropertySymbol = ExposeStaticProperty(
            "ArgumentList",
            (UdrFunction obj) => { return obj.ArgumentList; },
            (obj, value) => { obj.ArgumentList = (UdrArgumentList)value; },
            PropertySerializers.NonObservingIdentifierReferenceSerializer,
            null);

        /// <summary>
        /// Exposes library.
        /// </summary>
        public static readonly PropertySymbol LibraryPropertySymbol = ExposeStaticProperty(
            "Library",
            (UdrFunction obj) => { return obj.Library; },
            (obj, value) => { obj.Library = (string)value; },
            PropertySerializers.StringSerializer,
            null);

        /// <summary>
        /// argumentList
        /// </summary>
        public UdrArgumentList ArgumentList
        {
            get { return _argumentList; }
            set
            {
                if (!ReferenceEquals(_argumentList, value))
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "ArgumentList", _argumentList, value,
                        (v, r) => _argumentList = v, TransactionHints.Semantic);
                    _argumentList = value;
                }
            }
        }

        /// <summary>
        /// library
        /// </summary>
        public String Library
        {
            get { return _library; }
            set
            {
                if (_library != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "Library", _library, value,
                        (v, _) => { _library = v; }, TransactionHints.Semantic);
                    _library = value;
                }
            }
        }

        /// <summary>
        /// Signature of the UDR function.
        /// </summary>
        public ValriTor Signature
        {
            get
            {
                // A new builder is created each time the signature is read, so the signature
                // reflects the current argument list.
                NativeMethodTypeBuilder functionBuilder = BuildFunctionCore();
                // BuildFunctionCore returns null when there is no argument list, so the
                // signature is unset in that case.
                return functionBuilder == null ? ValriTor.Unset : functionBuilder.CreateNativeMethodType();
            }
        }

        internal static NativeMethodTypeBuilder CreateNativeMethodTypeBuilder(
            string libraryName,
            string functionName,
            bool delayLoad)
        {
            // Every UDR function is bound as a Cdecl call that returns Int32 and passes
            // ANSI-encoded strings.
            return new NativeMethodTypeBuilder(
                libraryName,
                functionName,
                CallingConvention.Cdecl,
                delayLoad,
                NativeMethodThreadingRestriction.Safe,
                string.Empty, // threadingAffinityString
                string.Empty, // returnParameterAttributes
                string.Empty, // postInvokeOptions
                NativeMethodErrorCheckingLevel.NoSetLastSystemErrorCheck,
                NativeMethodStringEncoding.Ansi)
            {
                ReturnType = PFTypes.Int32
            };
        }

        internal NativeMethodTypeBuilder BuildFunctionCore()
        {
            UdrClass udrClass = OwningClass;
            string functionName = UdrIdentifier;
            NativeMethodTypeBuilder functionBuilder = CreateNativeMethodTypeBuilder(
                string.IsNullOrEmpty(Library) ? OwningClass.NativeRegistrationInformation.LibraryName : Library,
                functionName,
                udrClass.NativeRegistrationInformation.DelayLoadLibrary);

            UdrArgumentList argumentList = ArgumentList;
            ValriTor argumentType = ValriTor.Unset;

            // The batch function is recognised by reference identity; for any other function the
            // owner must be a UdrProperty, or the cast below throws.
            bool isBatchFunction = object.ReferenceEquals(this, udrClass.BatchFunction);
            UdrProperty udrProperty = null;
            if (!isBatchFunction)
            {
                udrProperty = (UdrProperty)Owner;
            }

            // Some functions don't require argumentList.  In this case the function has
            // an automatic signature and we should return.  Currently this is only true
            // for the InitializeFunction.
            if (argumentList == null)
            {
                return null;
            }

            foreach (UdrArgument udrArgument in argumentList.Arguments)
            {
                // Reset for each argument; argumentType is not reset, so an argument that sets no
                // type reuses the type from the previous argument.
                bool addCallAttributeType = false;
                string argumentName = udrArgument.UdrIdentifier;
                switch (argumentName)
                {
                    case "UDR_Session":
                        argumentType = PFTypes.UIntPtr;
                        break;

                    case "UDR_PropertyValue":
                        Log.Assert(1668250617, !isBatchFunction, argumentName + " should not exist in the context of a batch function");
                        // The value argument receives a call attribute only in a function named
                        // SetFunction.
                        addCallAttributeType = functionName == "SetFunction";
                        argumentType = GetPropertyFormat(udrProperty, udrArgument);
                        break;

                    case "UDR_ActiveItem":
                        // The CString data format passes the active item as a C string; any other
                        // format passes a string handle pointer.
                        argumentType = (udrArgument.DataFormat == "CString") ? NativeMethodParameterType.CString : NativeMethodParameterType.StringHandlePointer;
                        break;

                    case "UDR_ErrorString":
                        argumentType = NativeMethodParameterType.StringHandlePointer;
                        break;

                    case "UDR_ErrorIndex":
                        Log.Assert(1773261054, isBatchFunction, argumentName + " should exist only in the context of a BatchFunction");
                        argumentType = (PFTypes.Int32).MakePointer();
                        break;

                    case "UDR_IgnoreErrors":
                        Log.Assert(629642579, isBatchFunction, argumentName + " should exist only in the context of a BatchFunction");
                        argumentType = PFTypes.Int32;
                        break;

                    case "UDR_ArrayLength":
                        Log.Assert(4287777484, isBatchFunction, argumentName + " should exist only in the context of a BatchFunction");
                        argumentType = PFTypes.Int32;
                        break;

                    case "UDR_ArrayStructure":
                        Log.Assert(4212534423, isBatchFunction, argumentName + " should exist only in the context of a BatchFunction");
                        addCallAttributeType = true;
                        // The batch array is passed as a data pointer to a 1-D array of the
                        // argument's data type.
                        argumentType = NativeMethodParameterType.MakeArrayDataPointer(udrArgument.DataType.MakeArray(1));
                        break;

                    case "UDR_PropertyValuesVararg":
                        Log.Assert(3434073145, isBatchFunction, argumentName + " should exist only in the context of a BatchFunction");
                        // The vararg marker adds no parameter to the signature; the assertion only
                        // records misuse outside a batch function.
                        continue;

                    default:
                        // Unrecognised names that are not custom arguments are reported and
                        // skipped, so they never add a parameter.
                        if (!udrArgument.IsCustomArgument)
                        {
                            string errorMessage = string.Format(CultureInfo.InvariantCulture,
                                "Custom attribute \"{0}\" that does not begin with \"Argument_\" prefix",
                                argumentName);
                            Log.ReportErrorInternal(2137019549, errorMessage);
                            continue;
                        }
                        ValriTor parameterType = MakeNativeParameterType(udrArgument.DataType);
                        string namedArgumentValue = GetCustomArgumentValue(udrArgument);
                        // The custom value is attached as an attribute on the parameter type; the
                        // value itself is not passed as a separate argument.
                        argumentType = parameterType.DefineAttributed("UDR_CustomArgumentAttribute", namedArgumentValue, true).CreateType();
                        break;
                }

                // Insert the Call Attribute type for some arguments in the call library
                // function node. For example, for "Redundant wire parameters", we will add
                // the "Cluster Data Pointer" attribute (which is an Instance of the type "Call Attribute Type")
                if (!argumentType.IsUnset())
                {
                    if (addCallAttributeType)
                    {
                        argumentType = NativeMethodParameterType.CreateCallLibraryAttributedType(argumentType, true, string.Empty);
                    }

                    functionBuilder.AddParameter(argumentType, argumentName);
                }
            }

            return functionBuilder;
        }

        internal string GetCustomArgumentValue(UdrArgument udrArgument)
        {
            // A value found on the function or on its owning property takes precedence over the
            // argument's own Value.
            return LookupCustomArgumentValue(this, this.Owner as UdrProperty, udrArgument.UdrIdentifier) ?? udrArgument.Value;
        }

        internal static string LookupCustomArgumentValue(UdrFunction udrFunction, UdrProperty udrProperty, string argumentName)
        {
            IEnumerable<UdrArgumentValue> argumentValues = Enumerable.Empty<UdrArgumentValue>();

            // First lookup up the custom argument values for the method run
            if (udrFunction != null)
            {
                // Function-level values are listed first, so they win over property-level values
                // that have the same identifier.
                argumentValues = udrFunction.Components.OfType<UdrArgumentValue>();
            }

            // Next lookup up the custom argument values for the attribute instance
            if (udrProperty != null)
            {
                argumentValues = argumentValues.Concat(udrProperty.Components.OfType<UdrArgumentValue>());
            }

            // Finally lookup up the custom argument values found in the named argument
            UdrArgumentValue argumentValue = argumentValues.FirstOrDefault(argValue => argValue.UdrIdentifier == argumentName);
            if (argumentValue != null)
            {
                return argumentValue.Value;
            }

            return null;
        }

        /// <summary>
        /// Gets a ValriTor describing the parameter type for a given argument where the
        /// type changes depending on whether the argument passed by reference
        /// or not.  This is used to build the method signature.  For example,
        /// if the argument is a U32 and passByReference is true, this method
        /// will return a "UInt32*" which tells the native method builder
        /// to pass this argument by reference rather than by value.
        /// </summary>
        private static ValriTor GetPropertyFormat(UdrProperty property, UdrArgument argument)
        {
            bool passByReference = argument.PassByReference;

            // C-string formats take precedence over passByReference, so such strings are never
            // turned into pointers.
            if (property.DataType.IsString() && (
                property.DataFormat == "CString" ||
                property.DataFormat == "CString256"))
            {
                return NativeMethodParameterType.CString;
            }

            if (property.DataType.IsBoolean() && !string.IsNullOrEmpty(property.DataFormat))
            {
                // For booleans with a data format, the format string is parsed as the native type,
                // for example an integer type in place of the default UInt8.
                ValriTor type = DataTypeSerializationHelpers.ParseInlineTypeString(property.DataFormat);
                return passByReference ? type.MakePointer() : type;
            }

            ValriTor dataType = MakeNativeParameterType(property.DataType);
            return passByReference ? dataType.MakePointer() : dataType;
        }

        internal static ValriTor MakeNativeParameterType(ValriTor type)
        {
            // Refnums are allowed only in CLSMembers. A call library function node cannot be used to call the method.
            // Hence they cannot be part of the DriverNET contract.

            // Handle tags and TagRefnums as strings
            if (type.IsTag() || type.IsTagRefnum())
            {
                // Tags and tag refnums are passed as strings, so this check must come before the
                // general refnum check.
                return PFTypes.String;
            }

            // Other refnums representing few bytes (which can be represented by an
            // integer) are passed as integers. Data plugin refnums fall in this category.
            if (type.IsRefnum())
            {
                return PFTypes.UIntPtr;
            }

            // for array of booleans, we need to use a 8 bit integer as the ValriTor.Boolean maps to 16 bit integer as per Callling Code Interface
            if (type.IsArray())
            {
                // find the dereferenced ValriTor
                ValriTor dereferenceType = type.GetDereferenceType();

                // search for the innermost type
                while (dereferenceType.IsArray())
                {
                    // Nested arrays are unwrapped down to the scalar element type; the original
                    // rank is applied again below.
                    dereferenceType = dereferenceType.GetDereferenceType();
                }

                // check if the dereferenced type is handled by adapt to type.
                ValriTor dereferenceAdapt = MakeNativeParameterType(dereferenceType);

                // if it is handled by adapt to type, use the adapted type and return.
                if (NativeMethodParameterType.IsAdaptToType(dereferenceAdapt))
                {
                    // If the element adapts to type, the array itself is passed as an
                    // adapt-to-type handle and not rebuilt as an array.
                    return dereferenceAdapt;
                }

                // otherwise build an array of the converted element type.
                return dereferenceAdapt.MakeArray(type.GetRank());
            }

            if (type.IsBoolean())
            {
                // Booleans are passed as 8-bit integers, which also covers arrays of Booleans.
                return PFTypes.UInt8;
            }

            if (type.IsTimestamp() || type.IsComplex() || type.IsPath() || type.IsCluster() || type.IsVariant())
            {
                return NativeMethodParameterType.AdaptToTypeHandleByValue;
            }

            if (type.IsEnumeration())
            {
                // Enumerations are passed as their underlying integer type.
                return type.GetDataType();
            }

            return type;
        }
    }
}
