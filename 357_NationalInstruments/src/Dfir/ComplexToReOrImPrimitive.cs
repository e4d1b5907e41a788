using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>Take a complex value and return the real and imaginary double components.</summary>
    /// <remarks>Take a complex value and return the real and imaginary double components.</remarks>
    public class ComplexToReOrImPrimitive : Primitive, IOverloadGroup
    {
        /// <summary>RID of the layout resource for this primitive.</summary>
        public const Int32 StaticResourceId = 1044;  // Complex To Re/Im
        /// <summary>Overload group member for the overoaded primitive Complex To Re/Im</summary>
        public const String ComplexToRealImaginaryOverloadGroup = "NI:ComplexToRealImaginary";
        
        /// <summary>
        /// Static and shared by all instances; the static constructor fills them once.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        /// <summary>Static constructor that builds the native knowledge of the primitive.</summary>
        static ComplexToReOrImPrimitive()
        {
            // Left side holds the complex input; the right side holds x then y, in the order given
            // by the SideIndex values.
            _terminalData = new List<TypeSpecificTerminalData>()
            {
                // Terminal 0: x + iy
                new TypeSpecificTerminalData("x + iy", 0, -1, true /*IsInput*/, false /*IsOutput*/, true /*IsRequired*/, false /*Is32BitWide*/, false /*HasAlternateSymbol*/, false /*SupportsAlternateSymbol*/, false /*AccessedInPlace*/, PFTypes.ComplexDouble, new SideIndex(TerminalSide.Left, 0) /*TerminalOrder*/),
                // Terminal 1: x
                new TypeSpecificTerminalData("x", 1, -1, false /*IsInput*/, true /*IsOutput*/, false /*IsRequired*/, false /*Is32BitWide*/, false /*HasAlternateSymbol*/, false /*SupportsAlternateSymbol*/, false /*AccessedInPlace*/, PFTypes.Double, new SideIndex(TerminalSide.Right, 0) /*TerminalOrder*/),
                // Terminal 2: y
                new TypeSpecificTerminalData("y", 2, -1, false /*IsInput*/, true /*IsOutput*/, false /*IsRequired*/, false /*Is32BitWide*/, false /*HasAlternateSymbol*/, false /*SupportsAlternateSymbol*/, false /*AccessedInPlace*/, PFTypes.Double, new SideIndex(TerminalSide.Right, 1) /*TerminalOrder*/),
            };

            // One input and two outputs, which must match the constructor's terminal creation.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 53 /*NaryId*/, "Complex To Re/Im", 1044 /*RID*/, 3 /*TerminalCount*/, 1 /*InputCount*/, 2 /*OutputCount*/, 4802 /*StaticMethodId*/, 2 /*DynamicMethodId*/, 2 /*StaticCategory*/, false /*IsPolymorphic*/, _terminalData, true /*SupportsOccurrenceSet*/, false /*IsInlinable*/, true /*IsSpecial*/);
        }

        /// <summary>
        /// Creation order gives the input at 0, x at 1 and y at 2, matching the terminal data.
        /// </summary>
        private ComplexToReOrImPrimitive(Diagram diagram) : base(diagram)
        {
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
        }

        private ComplexToReOrImPrimitive(Diagram newParentDiagram, ComplexToReOrImPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>Static createor method.</summary>
        /// <param name="diagram">The parent diagram for this node.</param>
        /// <returns>The newly created node.</returns>
        public static ComplexToReOrImPrimitive Create(Diagram diagram)
        {
            return new ComplexToReOrImPrimitive(diagram);
        }

        /// <summary>RID of the layout resource for this primitive.</summary>
        public override Int32  ResourceId { get { return StaticResourceId; }}
        /// <summary>Provides native knowledge of the primitive.</summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        /// <inheritdoc />
        public override TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <summary>Provides native knowledge of each of the primitive's terminals.</summary>
        /// <param name="index">Terminal index whose data to retrieve.</param>
        /// <returns>The TypeSpecificTerminalData for the specified terminal of this primitive</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            // Index must be from 0 to 2.
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, nameof(index));
            return _terminalData[index];
        }
        /// <inheritdoc />
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(Int32 index) => GetStaticTypeSpecificTerminalData(index);

        #region ** Node methods **
        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ComplexToReOrImPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        /// <summary>Convenience property to return Input 'x + iy' terminal (index 0) associated with this node.</summary>
        public Terminal XPlusIyTerminal => Terminals[0];
        /// <summary>Convenience property to return Output 'x' terminal (index 1) associated with this node.</summary>
        public Terminal XTerminal => Terminals[1];
        /// <summary>Convenience property to return Output 'y' terminal (index 2) associated with this node.</summary>
        public Terminal YTerminal => Terminals[2];

        /// <summary>The overload group that this member represents.</summary>
        public String OverloadGroup
        {
            get
            {
                return ComplexToRealImaginaryOverloadGroup;
            }
        }

        /// <summary>OverloadGroupSubId provides a hint to load groups of overloads more quickly, but the definition may still be null and must be checked.</summary>
        public String OverloadGroupSubId
        {
            get
            {
                // The full type name is used as the sub id, so it changes if the class is renamed
                // or moved.
                return typeof(ComplexToReOrImPrimitive).ToString();
            }
        }

        /// <summary>Used to return the original node when the node implements IOverloadGroup.</summary>
        public Node OriginalNode
        {
            get;
            set;
        }
    }
}
