/*
 * Defines the equi-ripple highpass filter node overload that takes and returns one-dimensional
 * double arrays. Create constructs the node and runs Init, which adds nine default terminals and
 * lays them out. On load, AddParsedComponent replaces each default terminal with the stored
 * terminal that has the same identifier. BuildDfirNode produces the matching compilation node, and
 * GetTerminalAliases gives a readable name for each terminal identifier.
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
   /// Carries the same overload name and export identifier as the complex array highpass node, so
   /// this overload differs from it only in data type.
   /// </summary>
   [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Highpass Filter")]
   [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
   public sealed class EquiRippleHighpassFilterDBLArrayNode : Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
   {
      /// <summary>
      /// Used for both XmlElementName and the parser factory attribute, so saving and loading agree
      /// on the element name.
      /// </summary>
      internal const string ElementName = "EquiRippleHighpassFilterDBLArray";

        public EquiRippleHighpassFilterDBLArrayNode()
            : base()
        {
            // Every instance targets the same DBL function, named with "::" separators.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Highpass Filter (DBL).gvi"));                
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
            // Must match the name and namespace on Create's attribute for saved elements to be
            // read back as this type.
            return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
         }
      }
      
      [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
      public static EquiRippleHighpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
      {
         // Running Init here means the default terminals exist before any stored terminals arrive
         // through AddParsedComponent.
         EquiRippleHighpassFilterDBLArrayNode retObject = new EquiRippleHighpassFilterDBLArrayNode();
         retObject.Init(elementCreateInfo);
         return retObject;
      }
      
      protected override void Init(IElementCreateInfo elementCreateInfo) 
      {
         // Base initialization comes before terminals are added.
         base.Init(elementCreateInfo);
         
         {{            
            // L0 is the only terminal with Normal usage. The left-edge inputs are spaced 10 units
            // apart, from y = 5 down to the error input at y = 45.
            NodeTerminal arrayControl = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new Core.SMPoint(0, 5));
            {
                arrayControl.Usage = TerminalUsage.Normal;
                this.AddComponent(arrayControl);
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
            // T0 sits on the top edge (y = 0) at x = 15.
            NodeTerminal booleanControl  = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new Core.SMPoint(15, 0));
            {
                booleanControl.Usage = TerminalUsage.Optional;
                this.AddComponent(booleanControl);
            }
            // The output has the same real array type as L0 and sits on the right edge (x = 50) at
            // the same height as L0.
            NodeTerminal arrayIndicator = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new Core.SMPoint(50, 5));
            {
                arrayIndicator.Usage = TerminalUsage.Optional;
                this.AddComponent(arrayIndicator);
            }
                        
            {
                // B0 sits on the bottom edge (y = 50), at the same x as T0.
                var samplingFrequencyControl = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new Core.SMPoint(15, 50));
                samplingFrequencyControl.Usage = TerminalUsage.Optional;
                this.AddComponent(samplingFrequencyControl);
            }
            NodeTerminal errorInCluster = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new Core.SMPoint(0, 45));
            {
                errorInCluster.Usage = TerminalUsage.Optional;
                this.AddComponent(errorInCluster);
            }            
            // Error out mirrors error in at y = 45 on the right edge.
            NodeTerminal errorOutCluster = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new Core.SMPoint(50, 45));
            {
                errorOutCluster.Usage = TerminalUsage.Optional;
                this.AddComponent(errorOutCluster);
            }
            
            // Layout runs after all nine terminals have been added, with Initialization as the
            // reason.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
         }}
         
          
      }      
      
      protected override void AddParsedComponent(Element component)
      {
          // Components other than node terminals bypass the duplicate check.
          NodeTerminal parsedTerminal = component as NodeTerminal;
          if (parsedTerminal != null)
          {
              // A stored terminal replaces the default terminal with the same TerminalIdentifier;
              // for example, a stored "B0" removes the default sampling frequency input. With no
              // match, the parsed terminal is simply added.
              Terminal currentTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
              if (currentTerminal != null)
              {
                  // Remove the default terminal that was added in Init.
                  this.RemoveComponent(currentTerminal);
              }
          }
          
          // Every component still reaches the base class.
          base.AddParsedComponent(component);
      }

      public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
      {
                    // Creates the DBL array compilation node from this node and the terminal
                    // information.
                    return new Restricted.LabVIEW.Analysis.Compilation.EquiRippleHighpassFilterDBLArrayNode(this, null, terminalInfo);
            }
      
      /// <summary>
      /// Written with single colons, while Target uses "::".
      /// </summary>
      internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Highpass Filter (DBL).gvi");

        /// <summary>
        /// Null until GetTerminalAliases is first read.
        /// </summary>
        static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // The aliases are filled in a local dictionary and stored in the static field
                    // only when complete, so the field never holds a partly filled map. There are
                    // nine entries, one per terminal from Init.
                    var aliases = new Dictionary<string, string>();
                    
                    aliases["L0"] = "signal";
                    aliases["L1"] = "passband frequency";
                    aliases["L2"] = "stopband frequency";
                    aliases["L3"] = "number of taps";
                    aliases["T0"] = "reset";
                    aliases["R0"] = "filtered signal";
                    aliases["B0"] = "sampling frequency";
                    aliases["L4"] = "error in";
                    aliases["R4"] = "error out";
                    _terminalAliases = aliases;
                }
                
                return _terminalAliases;
            }
        }
    }
}
