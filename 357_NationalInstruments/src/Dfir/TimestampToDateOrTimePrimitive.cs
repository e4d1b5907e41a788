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
    /// Returns the date/time from the timestamp.    Converts a timestamp to a calendar date and time.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [IntrinsicPrimitive, IntrinsicLVPrimitive, NativeInteropFundamentalFunction]
    public class TimestampToDateOrTimePrimitive : Primitive
    {
        static private TypeSpecificPrimitiveData _primitiveData;
        private TimestampToDateOrTimePrimitive(Diagram diagram) : base(diagram)
        {
            // Position 0 is the output "date time rec". Positions 1 and 2 are the inputs "to UTC
            // (F)" and "time stamp".
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        TimestampToDateOrTimePrimitive(Diagram newParentDiagram, TimestampToDateOrTimePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        /// <summary>
        /// <para>Factory method to create instances of the <see cref="TimestampToDateOrTimePrimitive"/> Primitive.</para>
        /// </summary>
        /// <param name="diagram"><para>The diagram onto which this Primitive should be built.</para></param>
        /// <returns><para>The new instance of this Primitive.</para></returns>
        [XmlTerminal("Document.Nodes")]
        [XmlConstructor("Document.Nodes.Primitive[@Id=1309]")]
        public static TimestampToDateOrTimePrimitive Create(Diagram diagram)
        {
            // The Id in the XmlConstructor path equals StaticResourceId (1309).
            var retVal = new TimestampToDateOrTimePrimitive(diagram);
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
            // The bound 3 equals the number of entries in _terminalData.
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
                    return new TimestampToDateOrTimePrimitive((Diagram)newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Both inputs are flagged as optional (true, true, false), unlike the required inputs
        /// elsewhere, which use true, false, true.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>           { new TypeSpecificTerminalData("date time rec", 0, -1, false, true, false, false, false, false, false, PFTypes.Void),new TypeSpecificTerminalData("to UTC (F)", 1, -1, true, true, false, false, false, false, false, PFTypes.Boolean),new TypeSpecificTerminalData("time stamp", 2, -1, true, true, false, false, false, false, false, PFTypes.Void)};

        /// <summary>
        /// <para>Access to Terminal date time rec &lt;OUT&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal DateTimeRecTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// <para>Access to Terminal to UTC (F) &lt;IN&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal ToUTCTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        /// <summary>
        /// <para>Access to Terminal time stamp &lt;IN&gt;</para>
        /// </summary>
        /// <value><para>Instance of <see cref="Terminal"/></para></value>
        public Terminal TimeStampTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>The specific resource id of the primitive, which can be used to get the name and icon of the primitive.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const int StaticResourceId = 1309;

        static TimestampToDateOrTimePrimitive()
        {
            // The 3, 2, 1 are the total terminals, inputs and outputs. Unlike most primitives
            // here, the last three flags are all false.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 16, "Timestamp To Date and Time", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, false, false, false);
        }
    }
  
}
