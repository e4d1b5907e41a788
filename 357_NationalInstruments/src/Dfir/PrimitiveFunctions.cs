using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using Annotations = System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Linking;
using NationalInstruments.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using SubPalette = NationalInstruments.Design.SubPalette;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Returns the largest integer value less than or equal to X (rounds down to the nearest integer).  Rounds a floating-point number down to the closest integer.  Also known as &quot;floor(&quot;. Unlike the other rounding functions, the output of the function is always smaller than the input.
    /// </summary>
    /// <overloadGroup name="NI:RoundTowardNegativeInfinity"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [NIOverloadGroup("NI:RoundTowardNegativeInfinity", typeof(RoundTowardMinusInfinityOverloadResolver), CanOverloadBePrimary=false, ContributesToPaletteMenus=true),IntrinsicPrimitive, IntrinsicLVPrimitive, NativeInteropFundamentalFunction]
[SubPalette(typeof(SR), "NI_MathAndLogicSubPalette", "NI_MathAndLogicSubPalettePath")]
[DataTypeMapping(typeof(double), typeof(double))]
[DataTypeMapping(typeof(float), typeof(float))]
    public class RoundTowardMinusInfinityPrimitive : Primitive, IOverloadGroup
    {
        static private TypeSpecificPrimitiveData _primitiveData;
        private RoundTowardMinusInfinityPrimitive(Diagram diagram) : base(diagram)
        {
            // The output is created at position 0 and the input at position 1, the same as
            // _terminalData and both accessors.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        RoundTowardMinusInfinityPrimitive(Diagram newParentDiagram, RoundTowardMinusInfinityPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// <para>Factory method to create instances of the <see cref="RoundTowardMinusInfinityPrimitive"/> Primitive.</para>
        /// </summary>
        /// <param name="diagram"><para>The diagram onto which this Primitive should be built.</para></param>
        /// <returns><para>The new instance of this Primitive.</para></returns>
        [XmlTerminal("Document.Nodes")]
        [XmlConstructor("Document.Nodes.Primitive[@Id=1075]")]
        public static RoundTowardMinusInfinityPrimitive Create(Diagram diagram)
        {
            // The Id in the XmlConstructor path equals StaticResourceId (1075).
            var retVal = new RoundTowardMinusInfinityPrimitive(diagram);
            return retVal;
        }

        /// <summary>
        /// <para>The action resource Id used to resolve the name, description and icon.</para>
        /// </summary>
        /// <value><para>The integer value corresponding to a resource Id.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }
        /// <summary>
        /// <para>The static type-specific data</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get 
            {
                return _primitiveData;
            }
        }
        /// <summary>
        /// <para>The instance-level description of the type-specific data.</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get 
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// <para>Gets the type specific data for a specific terminal.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 2 equals the number of entries in _terminalData. Adding a terminal means
            // raising it.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
        }
		
        /// <summary>
        /// <para>Instance level method to retrieve terminal data.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
		
        /// <summary>
        /// <para>Creates a copy of the node.</para>
        /// </summary>
        /// <preliminary/>
        /// <param name="newParentNode"><para>The new parent Node of the created copy of the node.</para></param>
        /// <param name="copyInfo"><para>A NodeCopyInfo object is created if necessary and passed to CopyNodeInto on every node contained by the new parent node. The object can be used to save information about the copy that was just made, to be used during cleanup after a graph has been copied.</para></param>
        /// <returns><para>Copied node.</para></returns>
        /// <remarks>
        /// <para>When this method is overridden in a derived class, it must return an object of the derived class type using the new parent node and copy info as parameters for the copy constructor.</para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
                    // The cast throws InvalidCastException if the new parent is not a Diagram.
                    return new RoundTowardMinusInfinityPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// The output sits on the left side and the input on the right, each at slot 0 of its side.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>           { new TypeSpecificTerminalData("floor(x): largest int <= x", 0, -1, false, true, false, false, false, false, false, PFTypes.Double, new SideIndex(TerminalSide.Left, 0)),new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, PFTypes.Double, new SideIndex(TerminalSide.Right, 0))};

        /// <summary>
        /// <para>Access to Terminal floor(x): largest int &lt;= x &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal FloorOfXLargestIntLessThanEqualToXTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// <para>Access to Terminal x &lt;IN, REQUIRED&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal XTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>The specific resource id of the primitive, which can be used to get the name and icon of the primitive.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const int StaticResourceId = 1075;

        /// <summary>
        /// <para>The indentifier for the Overload Group associated with this DataNode. (retrieved from associated SubPalette)</para>
        /// </summary>
        /// <value><para>the overload group id.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string OverloadGroup
        {
            // This must equal the string in the NIOverloadGroup attribute on the class. The
            // constant below holds the same text.
            get { return RoundTowardMinusInfinityOverloadGroup; }
        }

        /// <summary>
        /// <para>The indentifier for the SubId for this DataNode's Overload Group. (retrieved from associated SubPalette)</para>
        /// </summary>
        /// <value><para>the overload group subId.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string OverloadGroupSubId
        {
            // This yields the full type name,
            // "NationalInstruments.Dfir.RoundTowardMinusInfinityPrimitive", so renaming or moving
            // the class changes the sub id.
            get { return typeof(RoundTowardMinusInfinityPrimitive).ToString(); }
        }

        /// <summary>
        /// <para>The id of the overload group to which this primitive belongs.</para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const string RoundTowardMinusInfinityOverloadGroup = "NI:RoundTowardNegativeInfinity";

        /// <summary>
        /// <para>The primitive representing the unresolved generic.</para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Node OriginalNode { get; set; }

        static RoundTowardMinusInfinityPrimitive()
        {
            // The 2, 1, 1 are the total terminals, inputs and outputs. _terminalData is already
            // set because field initializers run before the static constructor body.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 3, "Round Toward -Infinity", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
}



  }
}


namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Returns the smallest integer value greater than or equal to X (rounds up to the nearest integer).  Also known as &quot;ceiling(&quot;.
    /// </summary>
    /// <overloadGroup name="NI:RoundTowardPositiveInfinity"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [NIOverloadGroup("NI:RoundTowardPositiveInfinity", typeof(RoundTowardPlusInfinityOverloadResolver), CanOverloadBePrimary=false, ContributesToPaletteMenus=true),IntrinsicPrimitive, IntrinsicLVPrimitive, NativeInteropFundamentalFunction]
[SubPalette(typeof(SR), "NI_MathAndLogicSubPalette", "NI_MathAndLogicSubPalettePath")]
[DataTypeMapping(typeof(double), typeof(double))]
[DataTypeMapping(typeof(float), typeof(float))]
    public class RoundTowardPlusInfinityPrimitive : Primitive, IOverloadGroup
    {
        static private TypeSpecificPrimitiveData _primitiveData;
        private RoundTowardPlusInfinityPrimitive(Diagram diagram) : base(diagram)
        {
            // The output is created at position 0 and the input at position 1, the same as
            // _terminalData and both accessors.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        RoundTowardPlusInfinityPrimitive(Diagram newParentDiagram, RoundTowardPlusInfinityPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// <para>Factory method to create instances of the <see cref="RoundTowardPlusInfinityPrimitive"/> Primitive.</para>
        /// </summary>
        /// <param name="diagram"><para>The diagram onto which this Primitive should be built.</para></param>
        /// <returns><para>The new instance of this Primitive.</para></returns>
        [XmlTerminal("Document.Nodes")]
        [XmlConstructor("Document.Nodes.Primitive[@Id=1076]")]
        public static RoundTowardPlusInfinityPrimitive Create(Diagram diagram)
        {
            // The Id in the XmlConstructor path equals StaticResourceId (1076).
            var retVal = new RoundTowardPlusInfinityPrimitive(diagram);
            return retVal;
        }

        /// <summary>
        /// <para>The action resource Id used to resolve the name, description and icon.</para>
        /// </summary>
        /// <value><para>The integer value corresponding to a resource Id.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }
        /// <summary>
        /// <para>The static type-specific data</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get 
            {
                return _primitiveData;
            }
        }
        /// <summary>
        /// <para>The instance-level description of the type-specific data.</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get 
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// <para>Gets the type specific data for a specific terminal.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 2 equals the number of entries in _terminalData.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
        }
		
        /// <summary>
        /// <para>Instance level method to retrieve terminal data.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
		
        /// <summary>
        /// <para>Creates a copy of the node.</para>
        /// </summary>
        /// <preliminary/>
        /// <param name="newParentNode"><para>The new parent Node of the created copy of the node.</para></param>
        /// <param name="copyInfo"><para>A NodeCopyInfo object is created if necessary and passed to CopyNodeInto on every node contained by the new parent node. The object can be used to save information about the copy that was just made, to be used during cleanup after a graph has been copied.</para></param>
        /// <returns><para>Copied node.</para></returns>
        /// <remarks>
        /// <para>When this method is overridden in a derived class, it must return an object of the derived class type using the new parent node and copy info as parameters for the copy constructor.</para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
                    // The cast throws InvalidCastException if the new parent is not a Diagram.
                    return new RoundTowardPlusInfinityPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// The output sits on the left side and the input on the right, each at slot 0 of its side.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>           { new TypeSpecificTerminalData("ceil(x): smallest int >= x", 0, -1, false, true, false, false, false, false, false, PFTypes.Double, new SideIndex(TerminalSide.Left, 0)),new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, PFTypes.Double, new SideIndex(TerminalSide.Right, 0))};

        /// <summary>
        /// <para>Access to Terminal ceil(x): smallest int &gt;= x &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal CeilOfXSmallestIntGreaterThanEqualToXTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// <para>Access to Terminal x &lt;IN, REQUIRED&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal XTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>The specific resource id of the primitive, which can be used to get the name and icon of the primitive.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const int StaticResourceId = 1076;

        /// <summary>
        /// <para>The indentifier for the Overload Group associated with this DataNode. (retrieved from associated SubPalette)</para>
        /// </summary>
        /// <value><para>the overload group id.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string OverloadGroup
        {
            // This must equal the string in the NIOverloadGroup attribute on the class.
            get { return RoundTowardPlusInfinityOverloadGroup; }
        }

        /// <summary>
        /// <para>The indentifier for the SubId for this DataNode's Overload Group. (retrieved from associated SubPalette)</para>
        /// </summary>
        /// <value><para>the overload group subId.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string OverloadGroupSubId
        {
            // This yields the full type name,
            // "NationalInstruments.Dfir.RoundTowardPlusInfinityPrimitive", so renaming or moving
            // the class changes the sub id.
            get { return typeof(RoundTowardPlusInfinityPrimitive).ToString(); }
        }

        /// <summary>
        /// <para>The id of the overload group to which this primitive belongs.</para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const string RoundTowardPlusInfinityOverloadGroup = "NI:RoundTowardPositiveInfinity";

        /// <summary>
        /// <para>The primitive representing the unresolved generic.</para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Node OriginalNode { get; set; }

        static RoundTowardPlusInfinityPrimitive()
        {
            // The 2, 1, 1 are the total terminals, inputs and outputs, matching the two
            // CreateTerminal calls and the Verify bound of 2.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 8, "Round Toward +Infinity", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
}



  }
}


namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Sorts an array of string from smallest to largest. The sorting algorithm used has a worse case performance of O(n^2).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [IntrinsicPrimitive, IntrinsicLVPrimitive, NativeInteropFundamentalFunction, ExecutionFrameworkFunction]
    public class SortArrayOfStringPrimitive : Primitive
    {
        static private TypeSpecificPrimitiveData _primitiveData;
        private SortArrayOfStringPrimitive(Diagram diagram) : base(diagram)
        {
            // Position 0 is the sorted output and position 1 is the input array.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        SortArrayOfStringPrimitive(Diagram newParentDiagram, SortArrayOfStringPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// <para>Factory method to create instances of the <see cref="SortArrayOfStringPrimitive"/> Primitive.</para>
        /// </summary>
        /// <param name="diagram"><para>The diagram onto which this Primitive should be built.</para></param>
        /// <returns><para>The new instance of this Primitive.</para></returns>
        [XmlTerminal("Document.Nodes")]
        [XmlConstructor("Document.Nodes.Primitive[@Id=23065]")]
        public static SortArrayOfStringPrimitive Create(Diagram diagram)
        {
            // The Id in the XmlConstructor path equals StaticResourceId (23065).
            var retVal = new SortArrayOfStringPrimitive(diagram);
            return retVal;
        }

        /// <summary>
        /// <para>The action resource Id used to resolve the name, description and icon.</para>
        /// </summary>
        /// <value><para>The integer value corresponding to a resource Id.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }
        /// <summary>
        /// <para>The static type-specific data</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get 
            {
                return _primitiveData;
            }
        }
        /// <summary>
        /// <para>The instance-level description of the type-specific data.</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get 
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// <para>Gets the type specific data for a specific terminal.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 2 equals the number of entries in _terminalData.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
        }
		
        /// <summary>
        /// <para>Instance level method to retrieve terminal data.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
		
        /// <summary>
        /// <para>Creates a copy of the node.</para>
        /// </summary>
        /// <preliminary/>
        /// <param name="newParentNode"><para>The new parent Node of the created copy of the node.</para></param>
        /// <param name="copyInfo"><para>A NodeCopyInfo object is created if necessary and passed to CopyNodeInto on every node contained by the new parent node. The object can be used to save information about the copy that was just made, to be used during cleanup after a graph has been copied.</para></param>
        /// <returns><para>Copied node.</para></returns>
        /// <remarks>
        /// <para>When this method is overridden in a derived class, it must return an object of the derived class type using the new parent node and copy info as parameters for the copy constructor.</para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
                    // The cast throws InvalidCastException if the new parent is not a Diagram.
                    return new SortArrayOfStringPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// "sorted array" carries 1, the list position of the "array" input it pairs with. Every
        /// other terminal here uses -1.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>           { new TypeSpecificTerminalData("sorted array", 0, 1, false, true, false, false, false, false, false, PFTypes.StringArray1D),new TypeSpecificTerminalData("array", 1, -1, true, false, true, false, false, true, false, PFTypes.StringArray1D)};

        /// <summary>
        /// <para>Access to Terminal sorted array &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal SortedArrayTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// <para>Access to Terminal array &lt;IN&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal ArrayTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>The specific resource id of the primitive, which can be used to get the name and icon of the primitive.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const int StaticResourceId = 23065;

        static SortArrayOfStringPrimitive()
        {
            // The 2, 1, 1 are the total terminals, inputs and outputs, matching _terminalData.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Array, 15, "Sort Array of String", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);
        }
    }
  
}
namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Replaces the element of a 1-D array specified by index by the element value specified.  Returns the value of the element and the 1-D array of elements.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [IntrinsicPrimitive, IntrinsicLVPrimitive, NativeInteropFundamentalFunction, ExecutionFrameworkFunction]
    public class SwapVectorElementPrimitive : Primitive
    {
        static private TypeSpecificPrimitiveData _primitiveData;
        private SwapVectorElementPrimitive(Diagram diagram) : base(diagram)
        {
            // Three outputs come first, then three inputs in the same roles. Each output's paired
            // input is three positions after it.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        SwapVectorElementPrimitive(Diagram newParentDiagram, SwapVectorElementPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// <para>Factory method to create instances of the <see cref="SwapVectorElementPrimitive"/> Primitive.</para>
        /// </summary>
        /// <param name="diagram"><para>The diagram onto which this Primitive should be built.</para></param>
        /// <returns><para>The new instance of this Primitive.</para></returns>
        [XmlTerminal("Document.Nodes")]
        [XmlConstructor("Document.Nodes.Primitive[@Id=1912]")]
        public static SwapVectorElementPrimitive Create(Diagram diagram)
        {
            // The Id in the XmlConstructor path equals StaticResourceId (1912).
            var retVal = new SwapVectorElementPrimitive(diagram);
            return retVal;
        }

        /// <summary>
        /// <para>The action resource Id used to resolve the name, description and icon.</para>
        /// </summary>
        /// <value><para>The integer value corresponding to a resource Id.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }
        /// <summary>
        /// <para>The static type-specific data</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get 
            {
                return _primitiveData;
            }
        }
        /// <summary>
        /// <para>The instance-level description of the type-specific data.</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get 
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// <para>Gets the type specific data for a specific terminal.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 6 equals the number of entries in _terminalData.
            Verifier.Verify(index, index < 6 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
        }
		
        /// <summary>
        /// <para>Instance level method to retrieve terminal data.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
		
        /// <summary>
        /// <para>Creates a copy of the node.</para>
        /// </summary>
        /// <preliminary/>
        /// <param name="newParentNode"><para>The new parent Node of the created copy of the node.</para></param>
        /// <param name="copyInfo"><para>A NodeCopyInfo object is created if necessary and passed to CopyNodeInto on every node contained by the new parent node. The object can be used to save information about the copy that was just made, to be used during cleanup after a graph has been copied.</para></param>
        /// <returns><para>Copied node.</para></returns>
        /// <remarks>
        /// <para>When this method is overridden in a derived class, it must return an object of the derived class type using the new parent node and copy info as parameters for the copy constructor.</para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
                    // The cast throws InvalidCastException if the new parent is not a Diagram.
                    return new SwapVectorElementPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Each output's third value is the list position of the input with the same role: 0 to 3
        /// (element value), 1 to 4 (index), 2 to 5 (vector). Reordering the inputs means updating
        /// these three values.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>           { new TypeSpecificTerminalData("swapped element value", 0, 3, false, true, false, false, false, false, false, PFTypes.Double),new TypeSpecificTerminalData("returned index", 1, 4, false, true, false, false, false, false, false, PFTypes.Int32),new TypeSpecificTerminalData("returned vector", 2, 5, false, true, false, false, false, false, false, PFTypes.DoubleArray1D),new TypeSpecificTerminalData("element value", 3, -1, true, false, true, false, false, true, false, PFTypes.Double),new TypeSpecificTerminalData("index", 4, -1, true, false, true, false, false, true, false, PFTypes.Int32),new TypeSpecificTerminalData("vector", 5, -1, true, false, true, false, false, true, false, PFTypes.DoubleArray1D)};

        /// <summary>
        /// <para>Access to Terminal swapped element value &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal SwappedElementValueTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// <para>Access to Terminal returned index &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal ReturnedIndexTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        /// <summary>
        /// <para>Access to Terminal returned vector &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal ReturnedVectorTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        /// <summary>
        /// <para>Access to Terminal element value &lt;IN&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal ElementValueTerminal
        {
            get
            {
                return Terminals[3];
            }
        }
        /// <summary>
        /// <para>Access to Terminal index &lt;IN&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal IndexTerminal
        {
            get
            {
                return Terminals[4];
            }
        }
        /// <summary>
        /// <para>Access to Terminal vector &lt;IN&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal VectorTerminal
        {
            get
            {
                return Terminals[5];
            }
        }

        /// <summary>The specific resource id of the primitive, which can be used to get the name and icon of the primitive.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const int StaticResourceId = 1912;

        static SwapVectorElementPrimitive()
        {
            // The 6, 3, 3 are the total terminals, inputs and outputs. Three outputs and three
            // inputs match the six CreateTerminal calls.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Array, 13, "Swap Vector Element", StaticResourceId, 6, 3, 3, 4810, 10, 0, false, _terminalData, true, false, false);
        }
    }
  
}
namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Terminals are created as two outputs followed by two inputs, and _terminalData lists them in
    /// the same order. Accessors and GetStaticTypeSpecificTerminalData index by list position, so
    /// reordering either one swaps what each accessor returns.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [IntrinsicPrimitive, IntrinsicLVPrimitive, NativeInteropFundamentalFunction, ExecutionFrameworkFunction]
    public class TextToUTFMinus8Primitive : Primitive
    {
        static private TypeSpecificPrimitiveData _primitiveData;
        private TextToUTFMinus8Primitive(Diagram diagram) : base(diagram)
        {
            // The outputs are error out (0) and utf-8 text (1). The inputs that follow are error
            // in (2) and text (3).
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        TextToUTFMinus8Primitive(Diagram newParentDiagram, TextToUTFMinus8Primitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// <para>Factory method to create instances of the <see cref="TextToUTFMinus8Primitive"/> Primitive.</para>
        /// </summary>
        /// <param name="diagram"><para>The diagram onto which this Primitive should be built.</para></param>
        /// <returns><para>The new instance of this Primitive.</para></returns>
        [XmlTerminal("Document.Nodes")]
        [XmlConstructor("Document.Nodes.Primitive[@Id=23066]")]
        public static TextToUTFMinus8Primitive Create(Diagram diagram)
        {
            // The Id in the XmlConstructor path equals StaticResourceId (23066).
            var retVal = new TextToUTFMinus8Primitive(diagram);
            return retVal;
        }

        /// <summary>
        /// <para>The action resource Id used to resolve the name, description and icon.</para>
        /// </summary>
        /// <value><para>The integer value corresponding to a resource Id.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }
        /// <summary>
        /// <para>The static type-specific data</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get 
            {
                return _primitiveData;
            }
        }
        /// <summary>
        /// <para>The instance-level description of the type-specific data.</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get 
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// <para>Gets the type specific data for a specific terminal.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 4 is the list count, not the largest second value (11) in the entries.
            Verifier.Verify(index, index < 4 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
        }
		
        /// <summary>
        /// <para>Instance level method to retrieve terminal data.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
		
        /// <summary>
        /// <para>Creates a copy of the node.</para>
        /// </summary>
        /// <preliminary/>
        /// <param name="newParentNode"><para>The new parent Node of the created copy of the node.</para></param>
        /// <param name="copyInfo"><para>A NodeCopyInfo object is created if necessary and passed to CopyNodeInto on every node contained by the new parent node. The object can be used to save information about the copy that was just made, to be used during cleanup after a graph has been copied.</para></param>
        /// <returns><para>Copied node.</para></returns>
        /// <remarks>
        /// <para>When this method is overridden in a derived class, it must return an object of the derived class type using the new parent node and copy info as parameters for the copy constructor.</para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
                    // The cast throws InvalidCastException if the new parent is not a Diagram.
                    return new TextToUTFMinus8Primitive((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// The second value runs 0, 3, 8, 11 here, so it is not the list position. Verify and the
        /// accessors use list position (0 to 3), never this value. "error out" points at 2, the
        /// list position of "error in", which pairs the two error terminals.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>           { new TypeSpecificTerminalData("error out", 0, 2, false, true, false, false, false, false, false, PFTypes.Error),new TypeSpecificTerminalData("utf-8 text", 3, -1, false, true, false, false, false, false, false, PFTypes.String),new TypeSpecificTerminalData("error in", 8, -1, true, true, false, false, false, false, false, PFTypes.Error),new TypeSpecificTerminalData("text", 11, -1, true, false, true, false, false, false, false, PFTypes.String)};

        /// <summary>
        /// <para>Access to Terminal error out &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// <para>Access to Terminal utf-8 text &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal UtfMinus8TextTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        /// <summary>
        /// <para>Access to Terminal error in &lt;IN&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        /// <summary>
        /// <para>Access to Terminal text &lt;IN&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal TextTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>The specific resource id of the primitive, which can be used to get the name and icon of the primitive.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const int StaticResourceId = 23066;

        static TextToUTFMinus8Primitive()
        {
            // The 4, 2, 2 are the total terminals, inputs and outputs, matching the two outputs
            // and two inputs built in the constructor.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 98, "Text to UTF-8", StaticResourceId, 4, 2, 2, 4815, 15, 0, false, _terminalData, true, false, false);
        }
    }
  
}
namespace NationalInstruments.Dfir
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [IntrinsicPrimitive, IntrinsicLVPrimitive, NativeInteropFundamentalFunction, ExecutionFrameworkFunction]
    public class ToTimeStampPrimitive : Primitive
    {
        static private TypeSpecificPrimitiveData _primitiveData;
        private ToTimeStampPrimitive(Diagram diagram) : base(diagram)
        {
            // Position 0 is the time stamp output and position 1 is the number input.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        ToTimeStampPrimitive(Diagram newParentDiagram, ToTimeStampPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// <para>Factory method to create instances of the <see cref="ToTimeStampPrimitive"/> Primitive.</para>
        /// </summary>
        /// <param name="diagram"><para>The diagram onto which this Primitive should be built.</para></param>
        /// <returns><para>The new instance of this Primitive.</para></returns>
        [XmlTerminal("Document.Nodes")]
        [XmlConstructor("Document.Nodes.Primitive[@Id=5560]")]
        public static ToTimeStampPrimitive Create(Diagram diagram)
        {
            // The Id in the XmlConstructor path equals StaticResourceId (5560).
            var retVal = new ToTimeStampPrimitive(diagram);
            return retVal;
        }

        /// <summary>
        /// <para>The action resource Id used to resolve the name, description and icon.</para>
        /// </summary>
        /// <value><para>The integer value corresponding to a resource Id.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }
        /// <summary>
        /// <para>The static type-specific data</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get 
            {
                return _primitiveData;
            }
        }
        /// <summary>
        /// <para>The instance-level description of the type-specific data.</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get 
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// <para>Gets the type specific data for a specific terminal.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 2 equals the number of entries in _terminalData.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
        }
		
        /// <summary>
        /// <para>Instance level method to retrieve terminal data.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
		
        /// <summary>
        /// <para>Creates a copy of the node.</para>
        /// </summary>
        /// <preliminary/>
        /// <param name="newParentNode"><para>The new parent Node of the created copy of the node.</para></param>
        /// <param name="copyInfo"><para>A NodeCopyInfo object is created if necessary and passed to CopyNodeInto on every node contained by the new parent node. The object can be used to save information about the copy that was just made, to be used during cleanup after a graph has been copied.</para></param>
        /// <returns><para>Copied node.</para></returns>
        /// <remarks>
        /// <para>When this method is overridden in a derived class, it must return an object of the derived class type using the new parent node and copy info as parameters for the copy constructor.</para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
                    // The cast throws InvalidCastException if the new parent is not a Diagram.
                    return new ToTimeStampPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// "time stamp" is declared with PFTypes.Void, while "number" is a required Double input.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>           { new TypeSpecificTerminalData("time stamp", 0, -1, false, true, false, false, false, false, false, PFTypes.Void),new TypeSpecificTerminalData("number", 1, -1, true, false, true, false, false, false, false, PFTypes.Double)};

        /// <summary>
        /// <para>Access to Terminal time stamp &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal TimeStampTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// <para>Access to Terminal number &lt;IN, REQUIRED&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal NumberTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>The specific resource id of the primitive, which can be used to get the name and icon of the primitive.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const int StaticResourceId = 5560;

        static ToTimeStampPrimitive()
        {
            // The 2, 1, 1 are the total terminals, inputs and outputs.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 94, "To Time Stamp", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);
        }
    }
  
}
namespace NationalInstruments.Dfir
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [IntrinsicPrimitive, IntrinsicLVPrimitive, NativeInteropFundamentalFunction, ExecutionFrameworkFunction]
    public class UnflattenFromXMLPrimitive : Primitive
    {
        static private TypeSpecificPrimitiveData _primitiveData;
        private UnflattenFromXMLPrimitive(Diagram diagram) : base(diagram)
        {
            // The two outputs are error out and value. The three inputs that follow are error in,
            // type and xml string, in that order.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        UnflattenFromXMLPrimitive(Diagram newParentDiagram, UnflattenFromXMLPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// <para>Factory method to create instances of the <see cref="UnflattenFromXMLPrimitive"/> Primitive.</para>
        /// </summary>
        /// <param name="diagram"><para>The diagram onto which this Primitive should be built.</para></param>
        /// <returns><para>The new instance of this Primitive.</para></returns>
        [XmlTerminal("Document.Nodes")]
        [XmlConstructor("Document.Nodes.Primitive[@Id=8401]")]
        public static UnflattenFromXMLPrimitive Create(Diagram diagram)
        {
            // The Id in the XmlConstructor path equals StaticResourceId (8401).
            var retVal = new UnflattenFromXMLPrimitive(diagram);
            return retVal;
        }

        /// <summary>
        /// <para>The action resource Id used to resolve the name, description and icon.</para>
        /// </summary>
        /// <value><para>The integer value corresponding to a resource Id.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }
        /// <summary>
        /// <para>The static type-specific data</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get 
            {
                return _primitiveData;
            }
        }
        /// <summary>
        /// <para>The instance-level description of the type-specific data.</para>
        /// </summary>
        /// <value><para>The primitive data.</para></value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get 
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// <para>Gets the type specific data for a specific terminal.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 5 is the list count, not the largest second value (6) in the entries.
            Verifier.Verify(index, index < 5 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
        }
		
        /// <summary>
        /// <para>Instance level method to retrieve terminal data.</para>
        /// </summary>
        /// <param name="index"><para>The index of the terminal for which to retrieve type specific data.</para></param>
        /// <returns><para>The <see cref="TypeSpecificTerminalData"/> for the specified index.</para></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
		
        /// <summary>
        /// <para>Creates a copy of the node.</para>
        /// </summary>
        /// <preliminary/>
        /// <param name="newParentNode"><para>The new parent Node of the created copy of the node.</para></param>
        /// <param name="copyInfo"><para>A NodeCopyInfo object is created if necessary and passed to CopyNodeInto on every node contained by the new parent node. The object can be used to save information about the copy that was just made, to be used during cleanup after a graph has been copied.</para></param>
        /// <returns><para>Copied node.</para></returns>
        /// <remarks>
        /// <para>When this method is overridden in a derived class, it must return an object of the derived class type using the new parent node and copy info as parameters for the copy constructor.</para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
                    // The cast throws InvalidCastException if the new parent is not a Diagram.
                    return new UnflattenFromXMLPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// "error out" carries 2, the list position of "error in (no error)", and so is paired with
        /// it. The second values (0, 1, 4, 5, 6) are not list positions, so accessors must keep
        /// using positions 0 to 4.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>           { new TypeSpecificTerminalData("error out", 0, 2, false, true, false, false, false, false, false, PFTypes.Error),new TypeSpecificTerminalData("value", 1, -1, false, true, false, false, false, false, false, PFTypes.Void),new TypeSpecificTerminalData("error in (no error)", 4, -1, true, true, false, false, false, true, false, PFTypes.Error),new TypeSpecificTerminalData("type", 5, -1, true, false, true, false, false, false, false, PFTypes.Void),new TypeSpecificTerminalData("xml string", 6, -1, true, false, true, false, false, false, false, PFTypes.String)};

        /// <summary>
        /// <para>Access to Terminal error out &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// <para>Access to Terminal value &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal ValueTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        /// <summary>
        /// <para>Access to Terminal error in (no error) &lt;IN&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        /// <summary>
        /// <para>Access to Terminal type &lt;IN&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal TypeTerminal
        {
            get
            {
                return Terminals[3];
            }
        }
        /// <summary>
        /// <para>Access to Terminal xml string &lt;IN&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal XmlStringTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>The specific resource id of the primitive, which can be used to get the name and icon of the primitive.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const int StaticResourceId = 8401;

        static UnflattenFromXMLPrimitive()
        {
            // The 5, 3, 2 are the total terminals, then 3 inputs, then 2 outputs. This is the only
            // primitive here where the input and output counts differ in that direction, and it
            // shows the order of the two counts.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 86, "Unflatten From XML", StaticResourceId, 5, 3, 2, 4812, 12, 0, false, _terminalData, true, false, false);
        }
    }
  
}
