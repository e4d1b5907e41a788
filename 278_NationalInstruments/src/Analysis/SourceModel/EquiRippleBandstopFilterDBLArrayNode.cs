/*
 * Defines the node for an equi-ripple bandstop filter whose signal input and filtered output are
 * one-dimensional double arrays. Create builds it for the XML parser: the constructor sets the
 * target, then Init adds eleven terminals and lays out the call. While saved terminals are parsed,
 * AddParsedComponent puts each one in place of the Init terminal with the same identifier.
 * BuildDfirNode passes the node and its terminal info to a compilation node, and
 * GetTerminalAliases maps identifiers to readable names.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Uses the same overload name and export metadata as the complex array and scalar DBL classes,
    /// so the three share one overload and differ in element name, target and signal types.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleBandstopFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constructors

        ///<summary>
        /// Initializes a new instance of the <see cref="EquiRippleBandstopFilterDBLArrayNode"/> class.
        ///</summary>
        public EquiRippleBandstopFilterDBLArrayNode () : base ()
        {
            // Set in the constructor, before Init, so a node made only with the constructor has
            // its target but no terminals yet.
            Target = QualifiedName.Parse (LocalizationHelpers.NotLocalized ("NI::Analysis::Filtering::Equi-Ripple Bandstop Filter (DBL).gvi"));
           
        }
        #endregion

        #region Overrides

        ///<summary>
        /// Gets the XmlElementName for the element.
        ///</summary>
        public override XName XmlElementName
        {
            get
            {
                // Pairs ElementName with the namespace in the XmlParserFactoryMethod attribute on
                // Create, so saved elements come back through that parser entry.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        #endregion

        #region Static Methods

        ///<summary>
        /// Creates an EquiRippleBandstopFilterDBLArrayNode.
        ///</summary>
        ///<param name="elementCreateInfo">The IElementCreateInfo instance to create this node from.</param>
        ///<returns>The created EquiRippleBandstopFilterDBLArrayNode</returns>
        [XmlParserFactoryMethod (elementName: "EquiRippleBandstopFilterDBLArray", namespaceName: "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleBandstopFilterDBLArrayNode Create (IElementCreateInfo elementCreateInfo)
        {
            EquiRippleBandstopFilterDBLArrayNode instance = new EquiRippleBandstopFilterDBLArrayNode();
			
            // Init needs the create info, so it follows construction; without it the node has no
            // terminals.
            instance.Init (elementCreateInfo);

            return instance;
        }

        #endregion


        #region Element Registration

        /// <summary>
        /// Calls base.Init first, adds the terminals, then lays out the call. Hotspots place the L
        /// terminals at x 0 on y 5 to 45 in steps of 10, R0 and R4 at x 50, T0 at the top edge y 0,
        /// and B0, B1, B2 along the bottom edge y 50 at x 15, 25, 35.
        /// </summary>
        protected override void Init (IElementCreateInfo elementCreateInfo)
        {
            base.Init (elementCreateInfo);
            #region Terminals

            #region signal
            // The only Required terminal; all ten others are Optional. Its double-array type
            // matches the R0 output.
            NodeTerminal L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, terminalIdentifier: "L0", hotspot: new NationalInstruments.Core.SMPoint(0, 5));
				   
				    L0.Usage = TerminalUsage.Required;
                
            
						
            AddComponent(L0);
             
            #endregion

			#region lower passband frequency
            NodeTerminal L1 = new NodeTerminal(Direction.Input, PFTypes.Double, terminalIdentifier: "L1", hotspot: new NationalInstruments.Core.SMPoint(0, 15));
				   
				    L1.Usage = TerminalUsage.Optional;
                
            
						
            AddComponent(L1);
             
            #endregion

			#region lower stopband frequency
            NodeTerminal L2 = new NodeTerminal(Direction.Input, PFTypes.Double, terminalIdentifier: "L2", hotspot: new NationalInstruments.Core.SMPoint(0, 25));
				   
				    L2.Usage = TerminalUsage.Optional;
                
            
						
            AddComponent(L2);
             
            #endregion

			#region number of taps
            NodeTerminal L3 = new NodeTerminal(Direction.Input, PFTypes.Int32, terminalIdentifier: "L3", hotspot: new NationalInstruments.Core.SMPoint(0, 35));
				   
				    L3.Usage = TerminalUsage.Optional;
                
            
						
            AddComponent(L3);
             
            #endregion

			#region reset
            NodeTerminal T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, terminalIdentifier: "T0", hotspot: new NationalInstruments.Core.SMPoint(15, 0));
				   
				    T0.Usage = TerminalUsage.Optional;
                
            
						
            AddComponent(T0);
             
            #endregion

			#region filtered signal
            // Level with the signal input at y 5 and of the same double-array type.
            NodeTerminal R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, terminalIdentifier: "R0", hotspot: new NationalInstruments.Core.SMPoint(50, 5));
				   
				    R0.Usage = TerminalUsage.Optional;
                
            
						
            AddComponent(R0);
             
            #endregion

			#region sampling frequency
            NodeTerminal B0 = new NodeTerminal(Direction.Input, PFTypes.Double, terminalIdentifier: "B0", hotspot: new NationalInstruments.Core.SMPoint(15, 50));
				   
				    B0.Usage = TerminalUsage.Optional;
                
            
						
            AddComponent(B0);
             
            #endregion

			#region higher passband frequency
            NodeTerminal B1 = new NodeTerminal(Direction.Input, PFTypes.Double, terminalIdentifier: "B1", hotspot: new NationalInstruments.Core.SMPoint(25, 50));
				   
				    B1.Usage = TerminalUsage.Optional;
                
            
						
            AddComponent(B1);
             
            #endregion

			#region error in
            // Shares y 45 with error out at R4, so the error pair faces across the node.
            NodeTerminal L4 = new NodeTerminal(Direction.Input, PFTypes.Error, terminalIdentifier: "L4", hotspot: new NationalInstruments.Core.SMPoint(0, 45));
				   
				    L4.Usage = TerminalUsage.Optional;
                
            
						
            AddComponent(L4);
             
            #endregion

			#region error out
            NodeTerminal R4 = new NodeTerminal(Direction.Output, PFTypes.Error, terminalIdentifier: "R4", hotspot: new NationalInstruments.Core.SMPoint(50, 45));
				   
				    R4.Usage = TerminalUsage.Optional;
                
            
						
            AddComponent(R4);
             
            #endregion

			#region higher stopband frequency
            NodeTerminal B2 = new NodeTerminal(Direction.Input, PFTypes.Double, terminalIdentifier: "B2", hotspot: new NationalInstruments.Core.SMPoint(35, 50));
				   
				    B2.Usage = TerminalUsage.Optional;
                
            
						
            AddComponent(B2);
             
            #endregion


            #endregion
            // Runs after the last AddComponent so the layout sees every terminal.
            LayoutMethodCall (MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Parses a directly nested element and adds it to the collection
        /// of contained elements. 
        /// A parsed terminal replaces an existing terminal with the same identifier.
        /// </summary>
        protected override void AddParsedComponent (Element component)
        {
            // Components that are not terminals skip the replace step and go straight to the base.
            var parsedTerminal = component as NodeTerminal;
            if (null != parsedTerminal)
            {
                // The component is a terminal, check whether a terminal with the same identifier already exists.
                var matchingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
				// FirstOrDefault removes only the first match; Init adds each identifier once, so
				// a parsed L3, for example, ends as the single L3 once the base adds it.
				if (null != matchingTerminal)
				{
					// if it does, remove it, since the parsed one is overriding it.
					RemoveComponent(matchingTerminal);
				}
            }

            // Reached for every component, after any old terminal with the same identifier has
            // been removed.
            base.AddParsedComponent(component);
        }
        #region IBuildNodeProvider Implementation
		
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo,
			IPluginNodeDfirBuilderHelper helper)
        {
            // Creates a new compilation node on every call from this node and terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandstopFilterDBLArrayNode(this, null, terminalInfo);
        }
		
        #endregion

        #region Alias provider

        /// <summary>
        /// Static, so shared by all instances, and null until GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases {
            get {
                // Filled on first access only; later reads return the same dictionary object.
                if(_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
					// Keys are the eleven identifiers created in Init, each mapped to its region
					// name there, for example B0 to sampling frequency.
					_terminalAliases["L0"] = "signal";
					_terminalAliases["L1"] = "lower passband frequency";
					_terminalAliases["L2"] = "lower stopband frequency";
					_terminalAliases["L3"] = "number of taps";
					_terminalAliases["T0"] = "reset";
					_terminalAliases["R0"] = "filtered signal";
					_terminalAliases["B0"] = "sampling frequency";
					_terminalAliases["B1"] = "higher passband frequency";
					_terminalAliases["L4"] = "error in";
					_terminalAliases["R4"] = "error out";
					_terminalAliases["B2"] = "higher stopband frequency";
				
                }

                return _terminalAliases;
            }
        }

        #endregion // Alias Provider
        #endregion
		/// <summary>
		/// Must match the elementName on Create's XmlParserFactoryMethod, because XmlElementName
		/// writes elements under this name.
		/// </summary>
		internal const string ElementName = "EquiRippleBandstopFilterDBLArray";
        /// <summary>
        /// Names the same file as Target, with single colons instead of double.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Bandstop Filter (DBL).gvi");
    }
}
