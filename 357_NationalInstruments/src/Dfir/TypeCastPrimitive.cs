/*
 * Declares a diagram node with two inputs and one output, plus a Convert40 flag. The flag is
 * exposed as a property, copied along with the node, and compared when checking functional
 * equivalence. CreateAndWire builds a node and sets the output's type. It then feeds the type
 * input from a new Constant of that type, and optionally wires the value input and the output. The
 * terminal accessors depend on the order of the static _terminalData list. A new node starts with
 * the flag false, and ClearTerminalTypes runs on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;


namespace NationalInstruments.Dfir
{

	public sealed partial class TypeCastPrimitive : Primitive, IHasConvert40Property
	{
		#region Primitive-specific stuff

		/// <summary>
		/// The field is assigned directly rather than through the property, so constructing a node
		/// raises no Convert40 change notification. ClearTerminalTypes is then called here, and
		/// only here, not in the copy constructor.
		/// </summary>
		private TypeCastPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			_convert40 = false;
			ClearTerminalTypes();
		}

		private TypeCastPrimitive(Diagram newParentDiagram, TypeCastPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{

			
			// This goes through the setter. Because the copy's field starts false, copying a node
			// whose flag is true raises one Convert40 notification on the copy.
			Convert40 = nodeToCopy.Convert40;
		}

		/// <summary>
		/// The base comparison is checked first, and only then the flags. For example,
		/// otherwise-equal nodes with Convert40 true and false are not equivalent.
		/// </summary>
		public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
		{            
			if (!base.IsFunctionallyEquivalentTo(compareAgainst)) 
			{
				return false;
			}

			TypeCastPrimitive otherNode = compareAgainst as TypeCastPrimitive;
			
			if (Convert40 != otherNode.Convert40) 
			{
				return false;
			}

			return true;
		}

        /// <overloads>Create() Methods</overloads>
        /// <summary>Creates a new, uninitialized instance of the TypeCastPrimitive class.</summary>
        /// <param name="diagram">Block diagram in which to place the node.</param>
        /// <returns>TypeCastPrimitive.</returns>
        public static TypeCastPrimitive Create(Diagram diagram)
		{
			TypeCastPrimitive node = new TypeCastPrimitive(diagram);

			return node;
		}


		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitTypeCastPrimitive(this);
		}

        /// <summary>
        /// Both terminal arguments may be null; a null argument leaves the matching side unwired.
        /// The type constant is created and wired to TypeTerminal in every case.
        /// </summary>
        public static TypeCastPrimitive CreateAndWire(Diagram diagram, Terminal xTerminalSource, Terminal typeCastTerminalSink, ValriTor toCastType)
        {
            var typeCast = Create(diagram);
            // The output type is set before any wiring, so a sink wired later in this method is
            // attached to an output that already carries toCastType.
            typeCast.ValueOutTerminal.DataType = toCastType;

            // Wire in type
            WiringHelpers.WireTogether(
                        Constant.Create(diagram, toCastType.CreateDefaultValue(), toCastType).OutputTerminal,
                        typeCast.TypeTerminal,
                        SourceModelIdSource.NoSourceModelId);

            // A null xTerminalSource leaves ValueInTerminal with no incoming wire.
            if (xTerminalSource != null)
            {
                WiringHelpers.WireTogether(
                    xTerminalSource,
                    typeCast.ValueInTerminal,
                    SourceModelIdSource.NoSourceModelId);
            }
            // A null typeCastTerminalSink leaves ValueOutTerminal with no outgoing wire.
            if (typeCastTerminalSink != null)
            {
                WiringHelpers.WireTogether(
                    typeCast.ValueOutTerminal,
                    typeCastTerminalSink,
                    SourceModelIdSource.NoSourceModelId);
            }

            return typeCast;
        }


		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) 
		{
			// newParentNode must be a Diagram; any other type throws InvalidCastException at this
			// cast.
			TypeCastPrimitive newNode = new TypeCastPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

		#endregion

	
				/// <summary>
				/// Backing store for Convert40. It is false for nodes from Create and copied from
				/// the source for clones.
				/// </summary>
				private bool _convert40;

		[Description("If True, 4.0-style conversion rules are used.")]
		[Category("Behavior")]
		[DisplayName("Use 4.0 Type Cast")]
		public bool Convert40 
		{
			get { return _convert40; }

			set
			{
				// The flag is written and the notification sent only on a real change, so
				// assigning the current value again raises nothing.
				if (_convert40 != (bool)value)
				{
					_convert40 = (bool)value;
					NotifyPropertyChange("Convert40");
				}
			}
		}

		
		
        /// <summary>
        /// The order defines the indices: x is 0 (Double), type is 1 (UInt8Array1D) and the output
        /// is 2 (UInt8Array1D). ValueInTerminal, TypeTerminal and ValueOutTerminal hard-code these
        /// positions.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>()
             {

                new CommonPluginNodeTerminalInfo()
                    {
                        Name = "x",
                        Direction = Direction.Input,
                        Usage = TerminalUsage.Constant,
                        DataType = SolvaNia.Double,
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "type",
                        Direction = Direction.Input,
                        Usage = TerminalUsage.OutputBlockDiagramTerminal,
                        DataType = SolvaNia.UInt8Array1D,
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "*(type *) &x",
                        Direction = Direction.Output,
                        Usage = TerminalUsage.OutputBlockDiagramTerminal,
                        DataType = SolvaNia.UInt8Array1D,
                    },

            };

 
        public Terminal ValueInTerminal
        {
            get { return Terminals [0]; }
        }

        public Terminal TypeTerminal
        {
            get { return Terminals [1]; }
        }

        public Terminal ValueOutTerminal
        {
            get { return Terminals [2]; }
        }

		public override int ResourceId => 1166;

		/// <summary>
		/// TypecastTerminal is ValueOutTerminal and XTerminal is ValueInTerminal under other names.
		/// </summary>
		public Terminal TypecastTerminal => Terminals[2];
		public Terminal XTerminal => Terminals[0];
	}
}
