/*
 * Models the LabVIEW data types of a VI's controls as a tree of nodes, each of which can turn
 * itself into the matching GenerateParameterBase used by the generator. Every node keeps the
 * LabVIEW control name and a .NET name from its constructor, plus an optional type name and type
 * path that callers assign afterwards through internal setters. Clusters and arrays hold child
 * nodes and build their parameters recursively, tagging each child parameter with the node it came
 * from. ToString returns a type signature rather than a name, and Equals compares those
 * signatures, so two nodes match when their types match even if their control names differ. Enum
 * and cluster signatures include TypeName or TypePath only if these were set before ToString is
 * called.
 */
using System;
using NationalInstruments.LabVIEW.Generator;
using NationalInstruments.LabVIEW.Generator.GenerateParameter;
using NationalInstruments.LabVIEW.Interop;
using Exceptionstrings = NationalInstruments.LabVIEW.Generator.Exceptionstrings;

namespace NationalInstruments.LabVIEW.VIParser
{
    /// <summary>
    /// Abstract root of every type node; subclasses must supply GenerateParameter, and most
    /// override ToString so that Equals has a type signature to compare.
    /// </summary>
    internal abstract class Ast
    {
        /// <summary>
        /// Backs LabVIEWName and receives the controlName constructor argument; the other three
        /// fields below are likewise exposed only through properties whose setters are internal.
        /// </summary>
        private string lvName;
        private string dotNETName;
        /// <summary>
        /// typeName and typePath are never set by the constructor, so they stay null until
        /// assigned; the enum ToString methods read both, and the cluster ToString reads TypePath.
        /// </summary>
        private string typeName;
        private string typePath;

        /// <summary>
        /// Produces a fresh generator parameter describing this node's type; composite nodes call
        /// this on their children, so one node that throws here makes its whole enclosing cluster
        /// or array throw too.
        /// </summary>
        public abstract GenerateParameterBase GenerateParameter();

        public string LabVIEWName
        {
            get { return lvName; }
            internal set { lvName = value; }
        }

        public string TypeName
        {
            get { return typeName; }
            internal set { typeName = value; }
        }

        public string TypePath
        {
            get { return typePath; }
            internal set { typePath = value; }
        }

        public string DotNETName
        {
            get { return dotNETName; }
            internal set { dotNETName = value; }
        }

        /// <summary>
        /// Starts out equal to the .NET name but has a public setter, so it can drift from
        /// DotNETName after construction without either affecting the other.
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// Sets both the .NET name and FieldName from the same dotNETName argument, so the two read
        /// the same until FieldName is changed.
        /// </summary>
        protected Ast(string controlName, string dotNETName)
        {
            LabVIEWName = controlName;
            DotNETName = dotNETName;
            FieldName = dotNETName;
        }

        /// <summary>
        /// Compares type signatures from ToString, not names or references, so an AstI32 for one
        /// control equals an AstI32 for another; other must not be null because its ToString is
        /// called.
        /// </summary>
        public bool Equals(Ast other)
        {
            if (ToString() == other.ToString())
                return true;
            else
                return false;
        }
    }

    /// <summary>
    ///  Representation of unknown LabVIEW data types.
    /// </summary>
    internal class AstUnknown : Ast
    {
        public AstUnknown(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        /// <summary>
        /// Fails instead of returning a parameter, so an unknown type anywhere in a cluster or
        /// array stops generation for the whole composite with VIAssemblyException.
        /// </summary>
        public override GenerateParameterBase GenerateParameter()
        {
            throw new VIAssemblyException(Exceptionstrings.UnknownDataType);
        }

        public override string ToString()
        {
            // Every unknown node yields this same signature, so any two AstUnknown instances
            // compare equal through Equals.
            return "Unknown";
        }
    }

    /// <summary>
    ///  For representing no parameter.
    /// </summary>
    internal class AstVoid : Ast
    {
        public AstVoid(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Maps the no-parameter case to its own generator parameter type instead of null, so
            // callers can treat it like any other parameter.
            return new GenerateParameterVOID();
        }

        public override string ToString()
        {
            return "Void";
        }
    }

    /// <summary>
    ///  Representation of Doubles.
    /// </summary>
    internal class AstDouble : Ast
    {
        public AstDouble(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterDbl();
        }

        public override string ToString()
        {
            // Each scalar type returns a fixed token such as this one; these tokens are the only
            // thing Equals looks at for scalars.
            return "Dbl";
        }
    }

    // LVClass
    internal class AstLVClass : Ast
    {
        /// <summary>
        /// Qualified name of the LabVIEW class; it is passed on to the generator parameter but is
        /// not part of the ToString signature.
        /// </summary>
        private string lvClassQualifiedName;

        public AstLVClass(string name, string dotNETName, string lvClassQualifiedNameIn)
            : base(name, dotNETName)
        {
            lvClassQualifiedName = lvClassQualifiedNameIn;
        }

        public override GenerateParameterBase GenerateParameter()
        {
            GenerateParameterLVClass to_return = new GenerateParameterLVClass();
            // Copies the qualified name onto the new parameter, which is the only per-instance
            // data this node hands to the generator.
            to_return.lvClassQualifiedName = lvClassQualifiedName;
            return to_return;
        }

        public override string ToString()
        {
            // The signature leaves out lvClassQualifiedName, so two LVClass nodes for different
            // classes still compare equal through Equals.
            return "LVClass";
        }
    }

    /// <summary>
    ///  Representation of singles.
    /// </summary>
    internal class AstSingle : Ast
    {
        public AstSingle(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterSgl();
        }

        public override string ToString()
        {
            return "Sgl";
        }
    }

    /// <summary>
    ///  Representation of complex extended.
    /// </summary>
    internal class AstComplexExtended : Ast
    {
        public AstComplexExtended(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterCxt();
        }

        public override string ToString()
        {
            // Complex types use two-word tokens with a space; they are compared as whole strings,
            // so the exact spelling matters to Equals.
            return "Complex Ext";
        }
    }

    /// <summary>
    ///  Representation of complex doubles.
    /// </summary>
    internal class AstComplexDouble : Ast
    {
        public AstComplexDouble(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterCdb();
        }

        public override string ToString()
        {
            return "Complex Dbl";
        }
    }

    /// <summary>
    ///  Representation of complex singles.
    /// </summary>
    internal class AstComplexSingle : Ast
    {
        public AstComplexSingle(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterCsg();
        }

        public override string ToString()
        {
            return "Complex Sgl";
        }
    }

    /// <summary>
    ///  Representation of I64.
    /// </summary>
    internal class AstI64 : Ast
    {
        public AstI64(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterI64();
        }

        public override string ToString()
        {
            // Integer tokens are spelled INT/UINT plus the bit width, different from the I/U short
            // forms in the class names.
            return "INT64";
        }
    }

    /// <summary>
    ///  Representation of I32s
    /// </summary>
    internal class AstI32 : Ast
    {
        public AstI32(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterI32();
        }

        public override string ToString()
        {
            return "INT32";
        }
    }

    /// <summary>
    ///  Representation of I16s.
    /// </summary>
    internal class AstI16 : Ast
    {
        public AstI16(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterI16();
        }

        public override string ToString()
        {
            return "INT16";
        }
    }

    /// <summary>
    ///  Representation of I8s.
    /// </summary>
    internal class AstI8 : Ast
    {
        public AstI8(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterI8();
        }

        public override string ToString()
        {
            return "INT8";
        }
    }

    /// <summary>
    ///  Representation of U64s.
    /// </summary>
    internal class AstU64 : Ast
    {
        public AstU64(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterU64();
        }

        public override string ToString()
        {
            return "UINT64";
        }
    }

    /// <summary>
    ///  Representation of U32s.
    /// </summary>
    internal class AstU32 : Ast
    {
        public AstU32(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterU32();
        }

        public override string ToString()
        {
            return "UINT32";
        }
    }

    /// <summary>
    ///  Representation of U16s.
    /// </summary>
    internal class AstU16 : Ast
    {
        public AstU16(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterU16();
        }

        public override string ToString()
        {
            return "UINT16";
        }
    }

    /// <summary>
    ///  Representation of U8s.
    /// </summary>
    internal class AstU8 : Ast
    {
        public AstU8(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterU8();
        }

        public override string ToString()
        {
            return "UINT8";
        }
    }

    /// <summary>
    /// Represents a LabVIEW timestamp, which the generator handles through its date-time parameter
    /// type.
    /// </summary>
    internal class AstTimestamp : Ast
    {
        public AstTimestamp(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterLVDATETIME();
        }

        public override string ToString()
        {
            // Fixed signature, so all timestamp nodes are equal to each other under Equals.
            return "TIMESTAMP";
        }
    }

    /// <summary>
    ///  Representation of Booleans.
    /// </summary>
    internal class AstBoolean : Ast
    {
        public AstBoolean(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterBool();
        }

        public override string ToString()
        {
            return "Boolean";
        }
    }

    /// <summary>
    ///  Representation of Strings.
    /// </summary>
    internal class AstString : Ast
    {
        public AstString(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterString();
        }

        public override string ToString()
        {
            return "String";
        }
    }

    /// <summary>
    ///  Representation of file path.
    /// </summary>
    internal class AstPath : Ast
    {
        public AstPath(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterPath();
        }

        public override string ToString()
        {
            return "Path";
        }
    }

    /// <summary>
    ///  Representation of channel depending on channel wire option in VI call setting.
    /// </summary>
    internal class AstDaqChannel : Ast
    {
        public AstDaqChannel(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        /// <summary>
        /// Always yields the same data-acquisition channel parameter; no channel setting is stored
        /// on this node.
        /// </summary>
        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterLVDataAcquisitionChannel();
        }

        public override string ToString()
        {
            return "DAQ CHANNEL";
        }
    }

    /// <summary>
    ///  Representation of LabVIEW Int32/ordinary enums.
    /// </summary>
    internal class AstEL : Ast
    {
        /// <summary>
        /// Names of the enum items in order; ToString and the getter read this array and assume it
        /// is not null.
        /// </summary>
        private string[] Choices;
        /// <summary>
        /// Returns the stored array itself, so changes a caller makes to its elements also change
        /// this node's signature.
        /// </summary>
        public string[] GetChoices()
        {
            return Choices;
        }

        /// <summary>
        /// Replaces the whole array reference; the array passed in is stored as it is, not copied.
        /// </summary>
        public void SetChoices(string[] choices)
        {
            Choices = choices;
        }

        public AstEL(string name, string dotNETName, String[] choices)
            : base(name, dotNETName)
        {
            Choices = choices;
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Only the enum width reaches the generator; the choice names are not passed into
            // GenerateParameterEnumeration.
            return new GenerateParameterEnumeration(GenerateParameterEnumeration.Enumtype.intEnum);
        }

        public override string ToString()
        {
            System.Text.StringBuilder results = new System.Text.StringBuilder();
            // Joins the choices with ", " by writing the first one without a separator and
            // prefixing each later one, so {"Off","On"} becomes "Off, On"; an empty array leaves
            // the brackets empty.
            if (Choices.Length > 0)
            {
                results.Append(Choices[0].ToString());
            }
            for (int i = 1; i < Choices.Length; i++)
            {
                results.Append(", ");
                results.Append(Choices[i].ToString());
            }
            // Null TypeName or TypePath concatenate as empty strings, so with neither set and
            // choices {"Off","On"} the result is "Enum32:[Off, On]".
            return "Enum32:" + TypeName + TypePath + "[" + results + "]";
        }
    }

    /// <summary>
    ///  Representation of LabVIEW Word-sized enums.
    /// </summary>
    internal class AstEW : Ast
    {
        private string[] Choices;
        public string[] GetChoices()
        {
            return Choices;
        }

        public void SetChoices(string[] choices)
        {
            Choices = choices;
        }

        public AstEW(string name, string dotNETName, String[] choices)
            : base(name, dotNETName)
        {
            Choices = choices;
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Same as the 32-bit enum node apart from the short width given to the generator and
            // the Enum16 prefix in the signature.
            return new GenerateParameterEnumeration(GenerateParameterEnumeration.Enumtype.shortEnum);
        }

        public override string ToString()
        {
            System.Text.StringBuilder results = new System.Text.StringBuilder();
            if (Choices.Length > 0)
            {
                results.Append(Choices[0].ToString());
            }
            for (int i = 1; i < Choices.Length; i++)
            {
                results.Append(", ");
                // Here the string is appended directly, so a null entry after the first adds
                // nothing, whereas a null first entry throws at its ToString call.
                results.Append(Choices[i]);
            }
            return "Enum16:" + TypeName + TypePath + "[" + results + "]";
        }
    }

    /// <summary>
    ///  Representation of LabVIEW Byte-sized enums.
    /// </summary>
    internal class AstEB : Ast
    {
        private string[] Choices;
        public string[] GetChoices()
        {
            return Choices;
        }

        public void SetChoices(string[] choices)
        {
            Choices = choices;
        }

        public AstEB(string name, string dotNETName, String[] choices)
            : base(name, dotNETName)
        {
            Choices = choices;
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Byte-sized variant: identical handling, with byteEnum sent to the generator and
            // Enum8 used as the signature prefix.
            return new GenerateParameterEnumeration(GenerateParameterEnumeration.Enumtype.byteEnum);
        }

        public override string ToString()
        {
            System.Text.StringBuilder results = new System.Text.StringBuilder();
            if (Choices.Length > 0)
            {
                results.Append(Choices[0].ToString());
            }
            for (int i = 1; i < Choices.Length; i++)
            {
                results.Append(", ");
                results.Append(Choices[i].ToString());
            }
            return "Enum8:" + TypeName + TypePath + "[" + results + "]";
        }
    }

    /// <summary>
    ///  Representation of LabVIEW Cluster data.
    /// </summary>
    internal class AstCluster : Ast
    {
        /// <summary>
        /// Child nodes in cluster order; GenerateParameter and ToString both walk them from index 0
        /// upward.
        /// </summary>
        private Ast[] Elements;
        public Ast[] GetElements()
        {
            return Elements;
        }

        public AstCluster(string name, string dotNETName, Ast[] elements)
            : base(name, dotNETName)
        {
            Elements = elements;
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Builds one nested parameter per element, in element order, so parameter positions in
            // nestedTypes line up with Elements.
            GenerateParameterCluster cluster = new GenerateParameterCluster();
            foreach (Ast element in Elements)
            {
                GenerateParameterBase param = element.GenerateParameter();
                // Each child parameter is linked back to its source node so the generator can
                // reach the node's names and type details later.
                param.astType = element;
                cluster.nestedTypes.Add(param);
            }
            return cluster;
        }

        public override string ToString()
        {
            System.Text.StringBuilder results = new System.Text.StringBuilder();
            // Reads Elements[0] with no length check, so a cluster with no elements throws
            // IndexOutOfRangeException here.
            results.Append(Elements[0].ToString());
            results.Append(" ");
            for (int i = 1; i < Elements.Length; i++)
            {
                results.Append(", ");
                results.Append(Elements[i].ToString());
            }
            // After the first element a space is added, then ", " before each later one, so a
            // cluster of AstDouble and AstI32 with no TypePath gives "CLUSTER:[Dbl , INT32]".
            return "CLUSTER" + TypePath + ":[" + results + "]";
        }
    }

    /// <summary>
    ///  Representation of LabVIEW ErrorClusters.
    /// </summary>
    internal class AstErrorCluster : Ast
    {
        public AstErrorCluster(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // The error cluster has a fixed layout, so unlike AstCluster it holds no children and
            // builds a parameter directly.
            return new GenerateParameterErrorCluster();
        }

        public override string ToString()
        {
            return "ERROR CLUSTER";
        }
    }

    /// <summary>
    ///  Representation of LabVIEW Array data.
    /// </summary>
    internal class AstArray : Ast
    {
        /// <summary>
        /// One entry per array dimension; only its length is used by ToString, while the whole
        /// array is handed to the generator.
        /// </summary>
        private int[] Dimensions;
        private Ast _element;
        public Ast Element
        {
            get
            {
                return _element;
            }
            private set
            {
                _element = value;
            }
        }

        public override GenerateParameterBase GenerateParameter()
        {
            GenerateParameterArray array = new GenerateParameterArray();
            // Recurses into the element node, so a nested array or cluster element produces its
            // own nested parameter tree.
            array.nestedType = this.Element.GenerateParameter();
            // Links the element parameter back to its node, just as the cluster does for each of
            // its elements.
            array.nestedType.astType = this.Element;
            // Assigns the same int[] reference, so the parameter and this node share one
            // dimensions array.
            array.dimensions = Dimensions;
            return array;
        }

        public AstArray(string name, string dotNETName, int[] dimensions, Ast element)
            : base(name, dotNETName)
        {
            Dimensions = dimensions;
            Element = element;
        }

        public override string ToString()
        {
            System.Text.StringBuilder commas = new System.Text.StringBuilder();
            // Writes one comma fewer than there are dimensions: a 1-D array gets none, a 2-D array
            // gets one; an empty Dimensions array also gets none.
            for (int i = 0; i < Dimensions.Length - 1; i++)
            {
                commas.Append(",");
            }
            // For a 2-D array of doubles this yields "ARRAY:[Dbl[,]]"; the element's own signature
            // is nested inside, so element types affect equality.
            return "ARRAY:[" + Element.ToString() + "[" + commas.ToString() + "]]";
        }
    }

    /// <summary>
    ///  Representation of LabVIEW reference numbers.
    /// </summary>
    internal abstract class AstReferenceNumber : Ast
    {
        /// <summary>
        /// Reference kind and type are stored as plain strings; the type may be null when a node is
        /// built with the three-argument constructor.
        /// </summary>
        private string _refkind;
        private string _reftype;
        public string RefKind
        {
            get
            {
                return _refkind;
            }
            private set
            {
                _refkind = value;
            }
        }
        public string RefType
        {
            get
            {
                return _reftype;
            }
            private set
            {
                _reftype = value;
            }
        }

        /// <summary>
        /// Leaves RefType null, so HasRefType reports false and ToString uses the shorter form
        /// without a type.
        /// </summary>
        public AstReferenceNumber(string name, string dotNETName, string refKind)
            :
            this(name, dotNETName, refKind, null)
        {
        }

        public AstReferenceNumber(string name, string dotNETName, string refKind, string refType)
            : base(name, dotNETName)
        {
            RefKind = refKind;
            RefType = refType;
        }

        /// <summary>
        /// True when RefType holds any non-null value, including an empty string.
        /// </summary>
        public bool HasRefType()
        {
            return (RefType != null);
        }

        public override string ToString()
        {
            // Creates a throwaway generator parameter just to read its raw .NET type name, so the
            // signature depends on which GenerateParameter the subclass provides, followed by the
            // kind and, if present, the type in brackets.
            if (HasRefType())
                return this.GenerateParameter().GetRawDotNetType().ToString() + ":[" + RefKind + ", " + RefType + "]";
            else
                return this.GenerateParameter().GetRawDotNetType().ToString() + ":[" + RefKind + "]";
        }
    }

    /// <summary>
    /// Reference number tied to a specific reference class, whose class string is passed to its
    /// generator parameter.
    /// </summary>
    internal class AstSpecificReferenceNumber : AstReferenceNumber
    {
        String _refClassIdStr;
        public String RefClassString
        {
            get
            {
                return _refClassIdStr;
            }
            private set
            {
                _refClassIdStr = value;
            }
        }

        public AstSpecificReferenceNumber(string name, string dotNETName, string refKind, string refType, string refClass)
            : base(name, dotNETName, refKind, refType)
        {
            RefClassString = refClass;
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterSpecificReferenceNumber(RefClassString);
        }

        public override string ToString()
        {
            // Any value other than an exactly empty string, null included, takes the
            // SpecificReferenceNumber form; an empty string falls back to the base form built from
            // the .NET type.
            if (this.RefClassString != "")
                return "SpecificReferenceNumber" + ":[" + RefKind + ", " + RefType + "," + RefClassString + "]";
            else
                return base.ToString();
        }
    }

    /// <summary>
    /// Reference number with no extra data; it maps to the plain reference-number parameter and
    /// inherits the base signature.
    /// </summary>
    internal class AstGenericReferenceNumber : AstReferenceNumber
    {
        public AstGenericReferenceNumber(string name, string dotNETName, string refKind, string refType)
            :
            base(name, dotNETName, refKind, refType)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterReferenceNumber();
        }
    }

    /// <summary>
    /// Its GenerateParameter returns the same parameter type as its base, so it differs from a
    /// generic reference only by its class.
    /// </summary>
    internal class AstApplicationReferenceNumber : AstGenericReferenceNumber
    {
        public AstApplicationReferenceNumber(string name, string dotNETName, string refKind, string refType)
            :
            base(name, dotNETName, refKind, refType)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterReferenceNumber();
        }
    }

    /// <summary>
    /// Same pattern as the application reference: plain reference-number parameter and the
    /// inherited signature.
    /// </summary>
    internal class AstVirtualInstrumentReferenceNumber : AstGenericReferenceNumber
    {
        public AstVirtualInstrumentReferenceNumber(string name, string dotNETName, string refKind, string refType)
            :
            base(name, dotNETName, refKind, refType)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenerateParameterReferenceNumber();
        }
    }

    /// <summary>
    /// Reference to a .NET object; the assembly name, long type name and assembly path are handed
    /// to the generator rather than kept as kind or type strings.
    /// </summary>
    internal class AstDotNetReferenceNumber : AstReferenceNumber
    {
        private string assemblyName;
        private string longTypeName;
        private string assemblyPath;

        /// <summary>
        /// Note the argument order: the assembly details come first and refKind comes last, and
        /// because the three-argument base constructor is used RefType is always null here.
        /// </summary>
        public AstDotNetReferenceNumber(string name, string dotNETName, string asmName, string typeName, string assmPath, string refKind)
            :
            base(name, dotNETName, refKind)
        {
            assemblyName = asmName;
            longTypeName = typeName;
            assemblyPath = assmPath;
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Each call builds a new parameter from the three stored strings; the base ToString
            // also calls this to get the raw .NET type for its signature.
            return new GenerateParameterNonPrimDotNetType(assemblyName, longTypeName, assemblyPath);
        }
    }

    internal class AstLVVariant : Ast
    {
        public AstLVVariant(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Variants map to a single generator parameter type with no extra data.
            return new GenerateParameterVariant();
        }

        public override string ToString()
        {
            return "Variant";
        }
    }

    /// <summary>
    /// This encapsulates a digital data type
    /// </summary>
    internal class AstDigitalData : Ast
    {
        public AstDigitalData(string name, string dotNETName) :
            base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Digital data reaches the same waveform parameter class as the waveform nodes, with
            // the digital-table flavor, although this class does not derive from AstWaveform.
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorDigitalTable);
        }

        public override string ToString()
        {
            return "DIGITAL DATA";
        }
    }

    /// <summary>
    /// Common base that groups the waveform node types; it adds no members, so each subclass
    /// supplies its own flavor and signature.
    /// </summary>
    internal abstract class AstWaveform : Ast
    {
        protected AstWaveform(string name, string dotNETName) : base(name, dotNETName)
        {
        }
    }

    /// <summary>
    /// This class encapsulates a digital waveform
    /// </summary>
    internal class AstDigWaveform : AstWaveform
    {
        public AstDigWaveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Each waveform subclass differs only in the MDTFlavor it passes to GenVIParamWaveform
            // and in its signature token.
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorDigitalWaveform);
        }

        public override string ToString()
        {
            return "DIGITAL WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of doubles
    /// </summary>
    internal class AstDoubleWaveform : AstWaveform
    {
        public AstDoubleWaveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorDouble);
        }

        public override string ToString()
        {
            // Waveform tokens end in WFM, which keeps them distinct from the scalar tokens, so a
            // double waveform never equals a plain double.
            return "DBL WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of singles
    /// </summary>
    internal class AstSingleWaveform : AstWaveform
    {
        public AstSingleWaveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorSingle);
        }

        public override string ToString()
        {
            return "SGL WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of extended
    /// </summary>
    internal class AstExtendedWaveform : AstWaveform
    {
        public AstExtendedWaveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorExtended);
        }

        public override string ToString()
        {
            return "EXT WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of extended complex
    /// </summary>
    internal class AstComplexExtendedWaveform : AstWaveform
    {
        public AstComplexExtendedWaveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Complex waveform flavors follow the same naming as the complex scalar nodes:
            // extended, double and single.
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorComplexExtended);
        }

        public override string ToString()
        {
            return "COMPLEX EXT WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of complex doubles
    /// </summary>
    internal class AstComplexDoubleWaveform : AstWaveform
    {
        public AstComplexDoubleWaveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorComplexDouble);
        }

        public override string ToString()
        {
            return "COMPLEX DBL WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of complex singles
    /// </summary>
    internal class AstComplexSingleWaveform : AstWaveform
    {
        public AstComplexSingleWaveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorComplexSingle);
        }

        public override string ToString()
        {
            return "COMPLEX SGL WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of I64s
    /// </summary>
    internal class AstI64Waveform : AstWaveform
    {
        public AstI64Waveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Integer waveforms pick the flavor by signed width, from Int64 down to Int8 in the
            // classes that follow.
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorInt64);
        }

        public override string ToString()
        {
            return "INT64 WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of I32s
    /// </summary>
    internal class AstI32Waveform : AstWaveform
    {
        public AstI32Waveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorInt32);
        }

        public override string ToString()
        {
            return "INT32 WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of I16s
    /// </summary>
    internal class AstI16Waveform : AstWaveform
    {
        public AstI16Waveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorInt16);
        }

        public override string ToString()
        {
            return "INT16 WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of I8s
    /// </summary>
    internal class AstI8Waveform : AstWaveform
    {
        public AstI8Waveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorInt8);
        }

        public override string ToString()
        {
            return "INT8 WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of U64s
    /// </summary>
    internal class AstU64Waveform : AstWaveform
    {
        public AstU64Waveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Unsigned waveforms mirror the signed ones, choosing UInt64 through UInt8.
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorUInt64);
        }

        public override string ToString()
        {
            return "UINT64 WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of U32s
    /// </summary>
    internal class AstU32Waveform : AstWaveform
    {
        public AstU32Waveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorUInt32);
        }

        public override string ToString()
        {
            return "UINT32 WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of U16s
    /// </summary>
    internal class AstU16Waveform : AstWaveform
    {
        public AstU16Waveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorUInt16);
        }

        public override string ToString()
        {
            return "UINT16 WFM";
        }
    }

    /// <summary>
    /// This class encapsulates a waveform of U8s
    /// </summary>
    internal class AstU8Waveform : AstWaveform
    {
        public AstU8Waveform(string name, string dotNETName)
            : base(name, dotNETName)
        {
        }

        public override GenerateParameterBase GenerateParameter()
        {
            // Last of the fixed mappings: the unsigned 8-bit flavor, with the UINT8 WFM token as
            // its signature.
            return new GenVIParamWaveform(MDTFlavor.MDTFlavorUInt8);
        }

        public override string ToString()
        {
            return "UINT8 WFM";
        }
    }
} // end namespace
