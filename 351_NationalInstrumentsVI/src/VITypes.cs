using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI
{
    /// <summary>
    /// Common helpers to help identify VI type kinds
    /// </summary>
    public static class VITypes
    {
        /// <summary>
        /// Indicates the access mode of a file opened by the file I/O functions.
        /// </summary>
        public enum FileAccess : ushort
        {
            /// <summary>
            /// read/write
            /// </summary>
            ReadWrite,

            /// <summary>
            /// read-only
            /// </summary>
            ReadOnly,

            /// <summary>
            /// write-only
            /// </summary>
            WriteOnly
        }

        /// <summary>
        /// Indicates the operation to perform on the file being opened by Open/Create/Replace File.
        /// </summary>
        public enum FileOperation : ushort
        {
            /// <summary>
            /// Opens an existing file.
            /// If the file cannot be opened, the file open I/O function returns an error.
            /// </summary>
            Open,

            /// <summary>
            /// Erases the current contents of an existing file.
            /// If the file cannot be opened, the file open I/O function returns an error.
            /// </summary>
            Replace,

            /// <summary>
            /// Creates a new file.
            /// If the file exists, the file open I/O function returns an error.
            /// </summary>
            Create,

            /// <summary>
            /// Opens an existing file.
            /// If the file cannot be opened, the file open I/O function attempts to create the file and opens it for writing.
            /// </summary>
            OpenOrCreate,

            /// <summary>
            /// Erases the current contents of the file.
            /// If the file cannot be opened, the file open I/O function attempts to create the file and opens it for writing.
            /// </summary>
            ReplaceOrCreate,

            /// <summary>
            /// Erases the current contents of the file.
            /// If the file cannot be opened, the file open I/O function attempts to create the file and opens it for writing
            /// after the user confirms that the file path is correct.
            /// </summary>
            ReplaceOrCreateWithConfirmation
        }

        /// <summary>
        /// Represents the LabVIEW "File Operation Constants" enum
        /// </summary>
        public static readonly ValriTor FileOperationEnum = ValriTorExtensions.MakeEnumeration(
            SolvaNia.UInt16,
            new string[] {
                "open",
                "replace",
                "create",
                "open or create",
                "replace or create",
                "replace or create with confirmation"
            });

        /// <summary>
        /// Represents the LabVIEW "File Access Constants" enum
        /// </summary>
        public static readonly ValriTor FileAccessEnum = ValriTorExtensions.MakeEnumeration(
            SolvaNia.UInt16,
            new string[] {
                "read/write",
                "read-only",
                "write-only"
            });

        /// <summary>
        /// Represents the LabVIEW "File Position Offset From Constants" enum
        /// </summary>
        public static readonly ValriTor FilePositionOffsetFromEnum = ValriTorExtensions.MakeEnumeration(
            SolvaNia.UInt16,
            new string[] {
                "start",
                "end",
                "current"
            });

        /// <summary>
        /// The empty/unbundled cluster type
        /// </summary>
        public static readonly ValriTor EmptyCluster = ConstructEmptyClusterType();

        /// <summary>
        /// A cluster with no fields; created once through the static initializer and shared.
        /// </summary>
        private static ValriTor ConstructEmptyClusterType()
        {
            return SolvaNia.Factory.DefineCluster().CreateType();
        }

        /// <summary>
        /// This type reference corresponds to data type of the native LabVIEW Byte Stream File Refnum. Its usage in Dfir is to both identify the typing
        /// of a wire as being a ByteStreamFileRefnum but is also to provide a type descriptor for where the VI will attempt to resolve CPC or controls/indicators
        /// with a byte stream file refnum type when encountered on a panel.
        ///
        /// We intentionally do not define members or other data here in the extensibility system so that such data can be (conditionally) provided
        /// in a downstream plugin.
        /// </summary>
        public static readonly ValriTor ByteStreamFileRefnum = CreateRefnumType("NationalInstruments.LabVIEW.CoreRuntime.ByteStreamFileRefnum");

        /// <summary>
        /// This type reference corresponds to data type of the native LabVIEW TDMS File Refnum. Its usage in Dfir is to both identify the typing
        /// of a wire as being a TDMSFileRefnum but is also to provide a type descriptor for where the VI will attempt to resolve CPC or controls/indicators
        /// with a TDMS file refnum type when encountered on a panel.
        ///
        /// We intentionally do not define members or other data here in the extensibility system so that such data can be (conditionally) provided
        /// in a downstream plugin.
        /// </summary>
        public static readonly ValriTor TDMSFileRefnum = CreateRefnumType("NationalInstruments.LabVIEW.CoreRuntime.TDMSFileRefnum");

        /// <summary>
        /// Native LabVIEW TDMS File Operation Enum
        /// </summary>
        public static readonly ValriTor TDMSFileOperationEnum = ValriTorExtensions.MakeEnumeration(
            SolvaNia.UInt16,
            new string[] {
                "open",
                "open or create",
                "create or replace",
                "create",
                "open (read-only)"
            });

        /// <summary>
        /// Native LabVIEW TDMS File Version Enum
        /// </summary>
        public static readonly ValriTor TDMSFileVersionEnum = ValriTorExtensions.MakeEnumeration(
            SolvaNia.UInt16,
            new string[] {
                "1.0",
                "2.0"
            });

        /// <summary>
        /// Native LabVIEW TDMS Byte Order Enum
        /// </summary>
        public static readonly ValriTor TDMSByteOrderEnum = ValriTorExtensions.MakeEnumeration(
            SolvaNia.UInt16,
            new string[] {
                "big-endian, network order",
                "native, host order",
                "little-endian"
            });

        /// <summary>
        /// Native LabVIEW TDMS Data Layout Enum
        /// </summary>
        public static readonly ValriTor TDMSDataLayoutEnum = ValriTorExtensions.MakeEnumeration(
            SolvaNia.UInt16,
            new string[] {
                "non-interleaved",
                "interleaved"
            });
        /// <summary>
        /// Helper for TDMS element reps
        /// </summary>
        public static readonly ValriTor DateTimeStringFormat = ValriTorExtensions.MakeEnumeration(
            SolvaNia.UInt16,
            new string[] {
                "short",
                "long",
                "abbreviated"
            }
        );

        /// <summary>
        /// Represents the native LabVIEW Fit Type enum - This is used in so many nodes, the common type was convenient to define here.
        /// </summary>
        public static readonly ValriTor FitTypeEnum = ValriTorExtensions.MakeEnumeration(
            SolvaNia.UInt16,
            new string[] {
                "fit exactly",
                "fit loosely"
            });

        /// <summary>
        /// A type that describes a void queue - this is used in queue primitives toolset and is found in G code OO APIs
        /// </summary>
        public static readonly ValriTor VoidQueue = PFTypes.MakeQueue(SolvaNia.Void);

        /// <summary>
        /// A type that describes a void notifier
        /// </summary>
        public static readonly ValriTor VoidNotifier = PFTypes.MakeNotifier(SolvaNia.Void);

        /// <summary>
        /// A type that describes a void DVR
        /// </summary>
        public static readonly ValriTor VoidDataValueReference = PFTypes.MakeDataValueReference(SolvaNia.Void);

        /// <summary>
        /// Represents LabVIEW Color data type
        /// </summary>
        public static readonly ValriTor Color = NationalInstruments.Controls.DataTypes.ControlsTypes.Color;

        /// <summary>
        /// Whether the type is the color type (<see cref="Color"/>, the controls' Color typedef of UInt32), whose
        /// constants and controls are color boxes (351's literal factory asks).
        /// </summary>
        public static bool IsColor(this ValriTor type)
        {
            return type == Color;
        }

        /// <summary>
        /// This type reference corresponds to the "Application Reference" refnum.
        /// </summary>
        public static ValriTor ApplicationRefnum
        {
            // The type is built lazily on first access, and Lazy's default mode makes that
            // creation thread-safe.
            get { return _applicationRefnum.Value; }
        }

        /// <summary>
        /// Convenience method for checking if the provided type identifies as a "Application Reference" refnum. Useful for those who otherwise would be using
        /// BindsToKeyword("ApplicationReference") in a type alias for a parameter.
        /// </summary>
        /// <param name="type">The type to compare against the built-in application refnum</param>
        /// <returns>True if the type identifies as a Application Reference, false otherwise</returns>
        public static bool IsApplicationRefnum(this ValriTor type)
        {
            // Compares against the built-in type ignoring modifiers, so a refnum carrying extra
            // attributes still matches.
            return type.EqualsWithoutModifiers(_applicationRefnum.Value);
        }

        /// <summary>
        /// This type reference corresponds to data type of the LabVIEW Component Reference, an un-typed reference class that carries the
        /// component information, plugin flag and exports of a component.
        ///
        /// The usage of these types in Dfir is often both to identify the typing of a wire as being a Component Reference but is also to provide a type descriptor
        /// for where the VI will attempt to resolve CPC or controls/indicators with a component refnum type when encountered on a panel.
        /// </summary>
        public static ValriTor ComponentRefnum
        {
            // Built lazily; the construction reads ComponentInformationType, which forces that
            // lazy value first.
            get { return _componentRefnum.Value; }
        }

        /// <summary>
        /// Convenience method for checking if the provided type identifies as a un-typed Component Reference.
        /// </summary>
        /// <param name="type">The type to compare against the built-in component refnum</param>
        /// <returns>True if the type identifies as a Component Refnum, false otherwise</returns>
        public static bool IsComponentRefnum(this ValriTor type)
        {
            // Identifies the type by refnum name only, not by full type equality, so a component
            // refnum with differing fields still counts.
            return type.IsRefnum() && type.GetName() == ComponentReferenceClassName;
        }

        /// <summary>
        /// This value corresponds to the Component Information typedef in G.
        /// </summary>
        public static ValriTor ComponentInformationType
        {
            // Lazily built typedef cluster, shared as the type of the "Component Information"
            // field.
            get { return _componentInformationType.Value; }
        }

        /// <summary>
        /// Helper for determining if the provided type is either the non-strict or the strict LabVIEW VI refnum class.
        /// </summary>
        public static bool IsVIReference(this ValriTor type)
        {
            // True for exactly the two VI refnum class names; other refnum classes return false.
            return type.IsNonStrictVIReference() || type.IsStrictVIReference();
        }

        /// <summary>
        /// Helper for determining if the provided type is the LabVIEW "VI Reference" (not strict) refnum class.
        /// </summary>
        public static bool IsNonStrictVIReference(this ValriTor type)
        {
            // Name-based match; the type must also be a refnum, so a non-refnum with the same name
            // is rejected.
            return type.IsRefnum() && type.GetName() == VIReferenceClassName;
        }

        /// <summary>
        /// Helper for determining if the provided type is the LabVIEW "Strict VI Refnum" refnum class.
        /// </summary>
        public static bool IsStrictVIReference(this ValriTor type)
        {
            // Kept separate from the non-strict check so callers can choose the strict display
            // name.
            return type.IsRefnum() && type.GetName() == StrictVIReferenceClassName;
        }

        /// <summary>
        /// The name of the native LabVIEW component refnum class
        /// </summary>
        public const string ComponentReferenceClassName = "NationalInstruments.SourceModel.DataTypes.ComponentRefnum";

        /// <summary>
        /// The names of the component refnum properties
        /// </summary>
        internal const string ComponentRefnumComponentInformationPropertyName = "Component Information";
        /// <summary>
        /// These names are both the field names on the refnum and the keys matched by
        /// ComponentReferenceTypeAssetProvider; a change here must hold for both.
        /// </summary>
        internal const string ComponentRefnumIsPluginPropertyName = "Plugin?";
        internal const string ComponentRefnumExportsPropertyName = "Exports";

        /// <summary>
        /// The names of the component information properties
        /// </summary>
        internal const string ComponentInformationNamePropertyName = "Name";
        /// <summary>
        /// The field order in CreateComponentInformationType follows these names, from Name through
        /// Runtime Version.
        /// </summary>
        internal const string ComponentInformationCompanyPropertyName = "Company";
        internal const string ComponentInformationProductPropertyName = "Product";
        internal const string ComponentInformationVersionPropertyName = "Version";
        internal const string ComponentInformationDescriptionPropertyName = "Description";
        internal const string ComponentInformationRuntimeVersionPropertyName = "Runtime Version";

        /// <summary>
        /// The name of the native LabVIEW non-strict, strict VI reference class
        /// </summary>
        public const string VIReferenceClassName = "NationalInstruments.SourceModel.DataTypes.VIRefnum";
        /// <summary>
        /// Names compared against GetName() in IsNonStrictVIReference and IsStrictVIReference.
        /// </summary>
        public const string StrictVIReferenceClassName = "NationalInstruments.SourceModel.DataTypes.StrictVIRefnum";

        /// <summary>
        /// Creates a refnum type with the correct standard refnum attributes and the given namespace name + tag name (respective of the parameter)
        /// </summary>
        /// <param name="typeName"> the namespace name + tag name of the refnum, e.g. "NationalInstruments.LabVIEW.CoreRuntime.TDMSFileRefnum" </param>
        private static ValriTor CreateRefnumType(string typeName)
        {
            // The reference class has no fields; only the refnum attributes are added to it.
            var builder = SolvaNia.Factory.DefineReferenceClass(typeName);
            // CreateType is called twice: once to finish the class and again because adding the
            // attributes returns a builder.
            return builder.CreateType().AddRefnumAttributes(RefnumOrTag.Refnum).CreateType();
        }

        private static ValriTor GenerateApplicationRefnumType()
        {
            // Application refnum has no fields; IsApplicationRefnum compares against it by
            // equality without modifiers.
            var builder = SolvaNia.Factory.DefineReferenceClass("NationalInstruments.SourceModel.DataTypes.ApplicationRefnum");
            return builder.CreateType().AddRefnumAttributes(RefnumOrTag.Refnum).CreateType();
        }

        private static ValriTor GenerateComponentRefnumType()
        {
            // Uses the shared class name so IsComponentRefnum recognizes the result.
            var builder = SolvaNia.Factory.DefineReferenceClass(ComponentReferenceClassName);

            // Reading ComponentInformationType here forces its lazy creation before this type
            // exists.
            builder.DefineField(ComponentInformationType, ComponentRefnumComponentInformationPropertyName, NIFieldAccessPolicies.ReadWrite);
            builder.DefineField(SolvaNia.Boolean, ComponentRefnumIsPluginPropertyName, NIFieldAccessPolicies.ReadWrite);
            // Exports is a one-dimensional string array, while Plugin? is a Boolean.
            builder.DefineField(SolvaNia.StringArray1D, ComponentRefnumExportsPropertyName, NIFieldAccessPolicies.ReadWrite);

            return builder.CreateType().AddRefnumAttributes(RefnumOrTag.Refnum).CreateType();
        }

        /// <summary>
        /// Six string fields in a typedef cluster; its namespace makes it match the G-side typedef
        /// by qualified name.
        /// </summary>
        private static ValriTor CreateComponentInformationType()
        {
            var builder = SolvaNia.Factory.DefineCluster();
            builder.DefineField(SolvaNia.String, ComponentInformationNamePropertyName);
            builder.DefineField(SolvaNia.String, ComponentInformationCompanyPropertyName);
            builder.DefineField(SolvaNia.String, ComponentInformationProductPropertyName);
            builder.DefineField(SolvaNia.String, ComponentInformationVersionPropertyName);
            builder.DefineField(SolvaNia.String, ComponentInformationDescriptionPropertyName);
            builder.DefineField(SolvaNia.String, ComponentInformationRuntimeVersionPropertyName);

            // Component information typedef is known to be in the name space "NI::G Core::Execution Control"
            return builder.CreateType().MakeTypedef("Component Information.gtype").AddNamespaceName(new QualifiedName("NI", "G Core", "Execution Control"));
        }

        /// <summary>
        /// The static readonly fields above are set in declaration order, but these properties are
        /// only reached through Lazy, so the order here does not matter.
        /// </summary>
        private static readonly Lazy<ValriTor> _applicationRefnum = new Lazy<ValriTor>(() => { return GenerateApplicationRefnumType(); });
        private static readonly Lazy<ValriTor> _componentRefnum = new Lazy<ValriTor>(() => { return GenerateComponentRefnumType(); });
        private static readonly Lazy<ValriTor> _componentInformationType = new Lazy<ValriTor>(() => { return CreateComponentInformationType(); });
    }
}
