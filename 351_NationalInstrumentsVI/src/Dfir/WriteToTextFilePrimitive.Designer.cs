using System;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.DataTypes;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>Primitive node for a "Write To Text File" VI</summary>
	public sealed class WriteToTextFilePrimitive : PluginPrimitiveNode
	{
		//************************
		// Terminals, etc.
		//************************

		private bool _convertEndOfLine;
	
		//============================================================================================
		// Constructor/Disposer/Accessors
		//============================================================================================
	
		private WriteToTextFilePrimitive(Diagram diagram)
			: base(diagram, _terminalData)
		{
			// Set default option values
			ConvertEndOfLine = true;
		}
        
		private WriteToTextFilePrimitive(Diagram newParentDiagram, WriteToTextFilePrimitive nodeToCopy, NodeCopyInfo copyInfo)
			: base (newParentDiagram, nodeToCopy, copyInfo)
		{
			// Copy all the values.
			this.ConvertEndOfLine = nodeToCopy.ConvertEndOfLine;
		}
 	
		/// <summary>
		/// Create a new Write To Text File Primitive
		/// </summary>
		/// <param name="diagram">The parent diagram</param>
		/// <returns>The newly created node</returns>
		public static WriteToTextFilePrimitive Create(Diagram diagram)
		{
			return new WriteToTextFilePrimitive(diagram);
		}

		/// <summary>/// Index 0</summary>
		public Terminal ErrorOutTerminal {get{return Terminals[0];}}
		/// <summary>/// Index 1</summary>
		public Terminal CanceledTerminal { get { return Terminals[1]; } }
		/// <summary>/// Index 2</summary>
		public Terminal ReferenceOutTerminal { get { return Terminals[2]; } }
		/// <summary>/// Index 3</summary>
		public Terminal PromptTerminal { get { return Terminals[3]; } }
		/// <summary>/// Index 4</summary>
		public Terminal ErrorInTerminal { get { return Terminals[4]; } }
		/// <summary>/// Index 5</summary>
		public Terminal StringInTerminal { get { return Terminals[5]; } }
		/// <summary>/// Index 6</summary>
		public Terminal ReferenceInTerminal { get { return Terminals[6]; } }

		/// <summary>
		/// The RuntimeBehaviorFlags of the node.
		/// </summary>
		public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.BlocksNode | RuntimeBehaviorFlags.Throwing | RuntimeBehaviorFlags.PerformsIO;
		
		/// Overridden to create a copy of an instance of this node during CloneDiagram.
		/// <param name="newParentNode">A node that should become the parent of the generated node's dataflow diagram.</param>
		/// <param name="copyInfo">The context of this copy operation.</param>
		/// <returns>Node</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new WriteToTextFilePrimitive((Diagram)newParentNode, this, copyInfo);
		}

		/// <summary>If false, then data inputed to the string wire will not have carriage returns replaced by end of line characters.</summary>
		public bool ConvertEndOfLine
		{
			get
			{
				return _convertEndOfLine;
			}
			set
			{
				if (_convertEndOfLine != value)
				{
					_convertEndOfLine = value;
					NotifyPropertyChange("ConvertEOL");
				}
			}
		}
		
		public override async System.Threading.Tasks.Task DoTypePropagationAsync(NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
		{
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
			NationalInstruments.VI.Dfir.ReadFromTextFilePrimitive.SetTerminalToByteStreamFileRefnumOrPath(ReferenceInTerminal, typePropagationAccessor.Target);

			ReferenceOutTerminal.DataType = VITypes.ByteStreamFileRefnum;
			NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.PullCompatibleInputType(StringInTerminal, (NationalInstruments.DataTypes.ValriTor t) => NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.CanConvertTo(typePropagationAccessor.Target, t, NationalInstruments.DataTypes.SolvaNia.StringArray1D));
		}
		
		// terminal Metadata
		private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[] 
		{
			new CommonPluginNodeTerminalInfo()
			{
				Name = "error out",
				Direction = Direction.Output,
				Usage = TerminalUsage.None | TerminalUsage.Data,
				DataType = NationalInstruments.DataTypes.SolvaNia.Error,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "cancelled",
				Direction = Direction.Output,
				Usage = TerminalUsage.None | TerminalUsage.Data,
				DataType = NationalInstruments.DataTypes.SolvaNia.Boolean,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "refnum out",
				Direction = Direction.Output,
				Usage = TerminalUsage.None | TerminalUsage.Data,
				DataType = VITypes.ByteStreamFileRefnum,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "prompt (Choose or enter file path)",
				Direction = Direction.Input,
				Usage = TerminalUsage.None | TerminalUsage.Data,
				DataType = NationalInstruments.DataTypes.SolvaNia.String,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "error in",
				Direction = Direction.Input,
				Usage = TerminalUsage.None | TerminalUsage.Data,
				DataType = NationalInstruments.DataTypes.SolvaNia.Error,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "text",
				Direction = Direction.Input,
				Usage = TerminalUsage.Dynamic,
				DataType = NationalInstruments.DataTypes.SolvaNia.String,
			},
			new CommonPluginNodeTerminalInfo()
			{
				Name = "file (use dialog)",
				Direction = Direction.Input,
				Usage = TerminalUsage.None | TerminalUsage.Data,
				DataType = NationalInstruments.DataTypes.SolvaNia.Path,
			},
		};
	}

}
