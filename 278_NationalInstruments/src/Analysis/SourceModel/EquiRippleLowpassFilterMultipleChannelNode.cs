/*
 * Defines the multiple-channel equi-ripple lowpass filter node, which takes and returns
 * one-dimensional arrays of analog double waveforms. Create constructs the node and runs Init,
 * which adds eight default terminals; unlike the highpass array nodes, it has no sampling
 * frequency input, since the waveforms carry their own data. When a node is loaded,
 * AddParsedComponent replaces defaults with stored terminals that share an identifier.
 * BuildDfirNode yields the compilation node, and GetTerminalAliases names each terminal.
 */
namespace NationalInstruments.Analysis.SourceModel
{
    using NationalInstruments.SourceModel;
    using System.ComponentModel.Composition;
    using System.Collections.Generic;
    using NationalInstruments.SourceModel.Persistence;
    using System.Xml.Linq;
    using System.Linq;
    using NationalInstruments.VI.Design;
    using System.Windows;
    using System;
    using NationalInstruments.Compiler;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.Dfir;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Core;
    using Direction = NationalInstruments.SourceModel.Direction;
    using Terminal = NationalInstruments.SourceModel.Terminal;
    using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
    using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
    

   /// <summary>
   /// Registers this type as an overload of the equi-ripple lowpass filter entry, under the same
   /// export identifier as the highpass array nodes.
   /// </summary>
   [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter")]
   [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
   public sealed class EquiRippleLowpassFilterMultipleChannelNode : Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
   {
      /// <summary>
      /// Shared by XmlElementName and the parser factory attribute, so the saved name and the
      /// parsed name stay the same.
      /// </summary>
      internal const string ElementName = "EquiRippleLowpassFilterMultipleChannel";   

      public EquiRippleLowpassFilterMultipleChannelNode()
            : base()
      {
         // The target names the NChan waveform function, using "::" separators.
         Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Lowpass Filter NChan (Waveform).gvi"));                
      }
      
      /// <summary>
      /// Gets the default XML element name for the Element.
      /// </summary>
      ///
      /// <value>
      /// The XML element name.
      /// </value>
      public override XName XmlElementName
      {
         get
         {
            // Must agree with the name and namespace on Create's attribute, or saved elements
            // would not load as this type.
            return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
         }
      }
      
      [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
      public static EquiRippleLowpassFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
      {
         // Init runs immediately, so the defaults are in place before stored terminals are parsed
         // in.
         EquiRippleLowpassFilterMultipleChannelNode retObject = new EquiRippleLowpassFilterMultipleChannelNode();
         retObject.Init(elementCreateInfo);
         return retObject;
      }
      
      protected override void Init(IElementCreateInfo elementCreateInfo) 
      {
         // Base initialization precedes terminal creation.
         base.Init(elementCreateInfo);
         
         {{            
            // The waveform-array input is the only terminal with Normal usage. Left-edge terminals
            // run from y = 5 to y = 45 in steps of 10.
            NodeTerminal signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new Core.SMPoint(0, 5));
            {
                signalTerminal.Usage = TerminalUsage.Normal;
                this.AddComponent(signalTerminal);
            }
                        
            NodeTerminal doubleControl =  new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new Core.SMPoint(0, 15));
            {
                doubleControl.Usage = TerminalUsage.Optional;
                this.AddComponent(doubleControl);
            }
                        
            NodeTerminal doubleControl0 =  new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new Core.SMPoint(0, 25));
            {
                doubleControl0.Usage = TerminalUsage.Optional;
                this.AddComponent(doubleControl0);
            }
                        
            NodeTerminal int32Control = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new Core.SMPoint(0, 35));
            {
                int32Control.Usage = TerminalUsage.Optional;
                this.AddComponent(int32Control);
            }            
            NodeTerminal booleanControl  = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new Core.SMPoint(15, 0));
            {
                booleanControl.Usage = TerminalUsage.Optional;
                this.AddComponent(booleanControl);
            }
            // The output matches the input waveform-array type and sits on the right edge (x = 50)
            // at y = 5.
            NodeTerminal filteredSignalTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new Core.SMPoint(50, 5));
            {
                filteredSignalTerminal.Usage = TerminalUsage.Optional;
                this.AddComponent(filteredSignalTerminal);
            }
                        
            // No B0 terminal is created, so the bottom edge stays empty and the error terminals
            // follow directly.
            NodeTerminal errorInCluster = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new Core.SMPoint(0, 45));
            {
                errorInCluster.Usage = TerminalUsage.Optional;
                this.AddComponent(errorInCluster);
            }            
            NodeTerminal errorOutCluster = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new Core.SMPoint(50, 45));
            {
                errorOutCluster.Usage = TerminalUsage.Optional;
                this.AddComponent(errorOutCluster);
            }
            
            // Layout happens once, after all eight terminals are in place.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
         }}
         
          
      }      
      
      protected override void AddParsedComponent(Element component)
      {
          // Only node terminals are checked against the defaults; other components pass through.
          NodeTerminal parsedTerminal = component as NodeTerminal;
          if (parsedTerminal != null)
          {
              // Replacement is keyed on TerminalIdentifier. A stored "B0" would find no default,
              // so FirstOrDefault returns null and that terminal is only added.
              Terminal currentTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
              if (currentTerminal != null)
              {
                  // Remove the default terminal that was added in Init.
                  this.RemoveComponent(currentTerminal);
              }
          }
          
          // The base class receives every component after any matching default has been removed.
          base.AddParsedComponent(component);
      }

      public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
      {
                    // Creates the multiple-channel lowpass compilation node from this node and the
                    // terminal information.
                    return new Restricted.LabVIEW.Analysis.Compilation.EquiRippleLowpassFilterMultipleChannelNode(this, null, terminalInfo);
            }
      
      /// <summary>
      /// Single-colon form of the function name; Target uses "::".
      /// </summary>
      internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Lowpass Filter NChan (Waveform).gvi");

        static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on the first read and reused after that. It has eight entries matching the
                // terminals from Init and no "B0" key, so indexing with "B0" throws.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "passband frequency";
                    _terminalAliases["L2"] = "stopband frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                
                return _terminalAliases;
            }
        }
    }
}
