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
    /// Computes a magnitude and phase from real and imaginary components.    Canonical re/im-to-Polar conversion function This function is created internally when a vi is converted to give the vi the correct error code if it is called.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [IntrinsicPrimitive, IntrinsicLVPrimitive, NativeInteropFundamentalFunction, ExecutionFrameworkFunction]
    public class ReOrImToPolarPrimitive : Primitive
    {
        static private TypeSpecificPrimitiveData _primitiveData;
        private ReOrImToPolarPrimitive(Diagram diagram) : base(diagram)
        {
            // The two outputs come first (theta, r), then the inputs (y, x). This order must match
            // _terminalData.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        ReOrImToPolarPrimitive(Diagram newParentDiagram, ReOrImToPolarPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// <para>Factory method to create instances of the <see cref="ReOrImToPolarPrimitive"/> Primitive.</para>
        /// </summary>
        /// <param name="diagram"><para>The diagram onto which this Primitive should be built.</para></param>
        /// <returns><para>The new instance of this Primitive.</para></returns>
        [XmlTerminal("Document.Nodes")]
        [XmlConstructor("Document.Nodes.Primitive[@Id=23060]")]
        public static ReOrImToPolarPrimitive Create(Diagram diagram)
        {
            // The Id in the XmlConstructor path equals StaticResourceId (23060).
            var retVal = new ReOrImToPolarPrimitive(diagram);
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
            // The bound 4 equals the number of entries in _terminalData.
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
                    return new ReOrImToPolarPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// The outputs are theta then r, and the inputs are y then x. This matches the four
        /// CreateTerminal calls in the constructor and the accessor positions 0 to 3.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>           { new TypeSpecificTerminalData("theta", 0, -1, false, true, false, false, false, false, false, PFTypes.Double),new TypeSpecificTerminalData("r", 1, -1, false, true, false, false, false, false, false, PFTypes.Double),new TypeSpecificTerminalData("y", 2, -1, true, false, true, false, false, false, false, PFTypes.Double),new TypeSpecificTerminalData("x", 3, -1, true, false, true, false, false, false, false, PFTypes.Double)};

        /// <summary>
        /// <para>Access to Terminal theta &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal ThetaTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// <para>Access to Terminal r &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal RTerminal
        {
            get
            {
                return Terminals[1];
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
                return Terminals[2];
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
                return Terminals[3];
            }
        }

        /// <summary>The specific resource id of the primitive, which can be used to get the name and icon of the primitive.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const int StaticResourceId = 23060;

        static ReOrImToPolarPrimitive()
        {
            // The 4, 2, 2 are the total terminals, inputs and outputs, and must agree with the
            // four CreateTerminal calls and with the Verify bound of 4.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 29, "Re/Im To Polar", StaticResourceId, 4, 2, 2, 4805, 5, 0, false, _terminalData, true, false, true);
        }
    }
  
}
