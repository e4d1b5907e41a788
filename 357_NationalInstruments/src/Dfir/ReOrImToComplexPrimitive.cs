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
    /// Combines the real and imaginary parts of a complex number into a complex number.  Canonical re/im-to-complex conversion function.  This function is created internally when a vi is converted to give the vi the correct error code if it is called.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [IntrinsicPrimitive, IntrinsicLVPrimitive, NativeInteropFundamentalFunction, ExecutionFrameworkFunction]
    public class ReOrImToComplexPrimitive : Primitive
    {
        static private TypeSpecificPrimitiveData _primitiveData;
        private ReOrImToComplexPrimitive(Diagram diagram) : base(diagram)
        {
            // The output must be created first. Terminals[0] is XPlusIyTerminal and _terminalData
            // position 0 describes the output.
            CreateTerminal(Direction.Output);
            // Position 1 is the y input. The x input follows at position 2.
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// This constructor creates no terminals itself, unlike the diagram constructor.
        /// </summary>
        ReOrImToComplexPrimitive(Diagram newParentDiagram, ReOrImToComplexPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// <para>Factory method to create instances of the <see cref="ReOrImToComplexPrimitive"/> Primitive.</para>
        /// </summary>
        /// <param name="diagram"><para>The diagram onto which this Primitive should be built.</para></param>
        /// <returns><para>The new instance of this Primitive.</para></returns>
        [XmlTerminal("Document.Nodes")]
        [XmlConstructor("Document.Nodes.Primitive[@Id=1046]")]
        public static ReOrImToComplexPrimitive Create(Diagram diagram)
        {
            // The Id in the XmlConstructor path equals StaticResourceId. Both must change
            // together.
            var retVal = new ReOrImToComplexPrimitive(diagram);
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
            // The bound 3 equals the number of entries in _terminalData. Any index outside 0 to 2
            // is rejected before the list is read.
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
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
                    return new ReOrImToComplexPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// The inputs are listed y before x, so YTerminal is position 1 and XTerminal is position
        /// 2. Swapping them changes which wire feeds the real part.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>           { new TypeSpecificTerminalData("x + iy", 0, -1, false, true, false, false, false, false, false, PFTypes.ComplexDouble),new TypeSpecificTerminalData("y", 1, -1, true, false, true, false, false, false, false, PFTypes.Double),new TypeSpecificTerminalData("x", 2, -1, true, false, true, false, false, false, false, PFTypes.Double)};

        /// <summary>
        /// <para>Access to Terminal x + iy &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal XPlusIyTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// <para>Access to Terminal y &lt;IN, REQUIRED&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal YTerminal
        {
            get
            {
                return Terminals[1];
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
                return Terminals[2];
            }
        }

        /// <summary>The specific resource id of the primitive, which can be used to get the name and icon of the primitive.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const int StaticResourceId = 1046;

        static ReOrImToComplexPrimitive()
        {
            // Static field initializers run before this body, so _terminalData is already filled
            // when it is passed here. The 3, 2, 1 are the terminal count, the input count and the
            // output count, and they must match _terminalData and the constructor.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 18, "Re/Im To Complex", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, true);
        }
    }
  
}
