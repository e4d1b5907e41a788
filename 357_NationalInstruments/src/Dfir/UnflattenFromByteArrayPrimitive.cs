/*
 * Declares a diagram node with eight terminals: three outputs (error out, value, remainder of the
 * data bytes) followed by five inputs (type, error in, byte order, the size flag and data bytes).
 * It also carries a Convert40 flag. The flag is exposed as a property, carried over when the node
 * is copied through CopyNodeInto, and compared in IsFunctionallyEquivalentTo. Create places a
 * fresh node with the flag false, and AcceptVisitor dispatches to the visitor's unflatten method.
 * Each accessor hard-codes an index into the static _terminalData list.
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

	public sealed partial class UnflattenFromByteArrayPrimitive : Primitive, IHasConvert40Property
	{
		#region Primitive-specific stuff

		/// <summary>
		/// Assigning the field directly avoids a Convert40 change notification while the node is
		/// being built.
		/// </summary>
		private UnflattenFromByteArrayPrimitive(Diagram diagram) : base(diagram, _terminalData)
		{
			_convert40 = false;
			
		}

		private UnflattenFromByteArrayPrimitive(Diagram newParentDiagram, UnflattenFromByteArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{

			
			// This uses the setter. The copy's field starts false, so cloning a node whose flag is
			// true raises exactly one Convert40 notification.
			Convert40 = nodeToCopy.Convert40;
		}

		/// <summary>
		/// A node matches only if the base comparison succeeds and both flags agree. For example,
		/// identical nodes with Convert40 true and false compare as not equivalent.
		/// </summary>
		public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
		{            
			if (!base.IsFunctionallyEquivalentTo(compareAgainst)) 
			{
				return false;
			}

			UnflattenFromByteArrayPrimitive otherNode = compareAgainst as UnflattenFromByteArrayPrimitive;
			
			if (Convert40 != otherNode.Convert40) 
			{
				return false;
			}

			return true;
		}

        /// <overloads>Create() Methods</overloads>
        /// <summary>Creates a new, uninitialized instance of the UnflattenFromByteArrayPrimitive class.</summary>
        /// <param name="diagram">Block diagram in which to place the node.</param>
        /// <returns>UnflattenFromByteArrayPrimitive.</returns>
        public static UnflattenFromByteArrayPrimitive Create(Diagram diagram)
		{
			UnflattenFromByteArrayPrimitive node = new UnflattenFromByteArrayPrimitive(diagram);

			return node;
		}


		public override void AcceptVisitor(INodeVisitor visitor)
		{
			visitor.VisitUnflattenFromByteArrayPrimitive(this);
		}


		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) 
		{
			// The parent must be a Diagram, otherwise this cast throws InvalidCastException.
			UnflattenFromByteArrayPrimitive newNode = new UnflattenFromByteArrayPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

		#endregion

	
				/// <summary>
				/// Backing field for Convert40, kept false until set through the property or copied
				/// from a source node.
				/// </summary>
				private bool _convert40;

		[Description("If True, 4.0-style conversion rules are used.")]
		[Category("Behavior")]
		[DisplayName("Use 4.0 Unflatten From Byte Array")]
		public bool Convert40 
		{
			get { return _convert40; }

			set
			{
				// The setter compares first, so setting the same value twice raises only one
				// notification.
				if (_convert40 != (bool)value)
				{
					_convert40 = (bool)value;
					NotifyPropertyChange("Convert40");
				}
			}
		}

		
		
        /// <summary>
        /// Indices follow this order. The outputs are 0 error out (Error), 1 value (Void) and 2
        /// remainder (String). The inputs are 3 type (Void), 4 error in (Error), 5 byte order
        /// (Void), 6 size flag (Boolean) and 7 data bytes (String). Inserting an entry shifts every
        /// accessor after it.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>()
             {

                new CommonPluginNodeTerminalInfo()
                    {
                        Name = "error out",
                        Direction = Direction.Output,
                        Usage = TerminalUsage.OutputBlockDiagramTerminal,
                        DataType = SolvaNia.Error,
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "value",
                        Direction = Direction.Output,
                        Usage = TerminalUsage.OutputBlockDiagramTerminal,
                        DataType = SolvaNia.Void,
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "remainder of the data bytes",
                        Direction = Direction.Output,
                        Usage = TerminalUsage.OutputBlockDiagramTerminal,
                        DataType = SolvaNia.String,
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "type",
                        Direction = Direction.Input,
                        Usage = TerminalUsage.Constant,
                        DataType = SolvaNia.Void,
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "error in",
                        Direction = Direction.Input,
                        Usage = TerminalUsage.OutputBlockDiagramTerminal,
                        DataType = SolvaNia.Error,
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "byte order",
                        Direction = Direction.Input,
                        Usage = TerminalUsage.OutputBlockDiagramTerminal,
                        DataType = SolvaNia.Void,
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "data includes array or string size",
                        Direction = Direction.Input,
                        Usage = TerminalUsage.OutputBlockDiagramTerminal,
                        DataType = SolvaNia.Boolean,
                    },
                    new CommonPluginNodeTerminalInfo()
                    {
                        Name = "data bytes",
                        Direction = Direction.Input,
                        Usage = TerminalUsage.Constant,
                        DataType = SolvaNia.String,
                    },

            };

 
        public Terminal ErrorOutTerminal
        {
            get { return Terminals [0]; }
        }

        public Terminal ValueOutTerminal
        {
            get { return Terminals [1]; }
        }

        /// <summary>
        /// Index 2 is the "remainder of the data bytes" output, typed String in the template.
        /// </summary>
        public Terminal RemainingByteArrayTerminal
        {
            get { return Terminals [2]; }
        }

        public Terminal TypeTerminal
        {
            get { return Terminals [3]; }
        }

        public Terminal ErrorInTerminal
        {
            get { return Terminals [4]; }
        }

        public Terminal ByteOrderTerminal
        {
            get { return Terminals [5]; }
        }

        /// <summary>
        /// Index 6 is the Boolean "data includes array or string size" input.
        /// </summary>
        public Terminal IncludeSizesTerminal
        {
            get { return Terminals [6]; }
        }

        /// <summary>
        /// Index 7, the last entry, is the String-typed "data bytes" input.
        /// </summary>
        public Terminal ByteArrayInTerminal
        {
            get { return Terminals [7]; }
        }
	}
}
