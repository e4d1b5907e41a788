using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Contains things the node needs to know about itself and could be placed into the model at the time the 
    /// node is created. The time of the export is not the best time to be determining these things.
    /// 
    /// Example application. Suppose that the PPL is being dynamically created and one of the method calls in the PPL
    /// has a corresponding block info that says is interrupt generating.  In the save of the source model. This should
    /// change the configured API defintion of the method call to be a method call that calls "SchedulerDSA" instead of
    /// 'DSA'. 
    /// 
    /// This is a non-trivial change in how the API definition derives and involves different model constructs to change
    /// the semantics of the method call.  So the information is move from the X3BlockInfo which is 1 per type of
    /// node down to this node specific level and we modify at the time of the model save
    /// 
    /// Done this way since at the time of export and other compile time (like Code Generation), the node no
    /// longer has the information about what it was.  Well, I could get around it by creating a random lifetime HashTable
    /// and storing information every time this node is created in the VI, but harder to clean up. So I thought it would be
    /// best to keep it on the node during lifetime.
    /// </summary>
    public class BlockInfoForDFIR
    {
        /// <summary>
        /// Unique terminal name to use to access the terminal for setting implicit TCDs for implicit interrupts
        /// </summary>
        public const string TerminalNameForImplicitInterruptsToListenDirective = "InterruptsToListenFor_16B03592_CD76_4D58_8DC3_E3C3091E327A";

        /// <summary>
        /// Public constructor for setting all the properties
        /// </summary>
        /// <param name="mode">Mode or nicknam</param>
        /// <param name="polyGroupName">PolyGroupName</param>
        /// <param name="dataLogIdentifier">Data Log Identifier</param>
        /// <param name="sensorType">Decimal version of <see cref="NationalInstruments.SourceModel.X3.X3WaitBlockSensorType"/></param>
        /// <param name="modeId">Decimal version of <see cref="NationalInstruments.SourceModel.X3.X3ModeId"/></param>
        /// <param name="explicitTerminalCompilerDirectives">Directives list at the terminal level</param>
        /// <param name="dataloggingDataSetIndex">Index of the set in the dataloggin</param>
        public BlockInfoForDFIR( string mode, string polyGroupName, string dataLogIdentifier, int sensorType, int modeId, Dictionary<string, IEnumerable<X3TerminalCompilerDirective>> explicitTerminalCompilerDirectives, int dataloggingDataSetIndex )
        {
            // Only this dictionary is checked; the string fields may be null, but lookups below
            // would fail without a dictionary.
            if ( explicitTerminalCompilerDirectives == null )
            {
                throw new ArgumentNullException( "explicitTerminalCompilerDirectives" );
            }

            this.Mode = mode;
            this.PolyGroupName = polyGroupName;
            this.DataLogIdentifier = dataLogIdentifier;
            this.ModeId = modeId;
            this.SensorType = sensorType;
            // The caller's dictionary is held, not copied, so later changes to it change the
            // directives reported here.
            this.ExplicitTerminalCompilerDirectives = explicitTerminalCompilerDirectives;
            this.DataloggingDataSetIndex = dataloggingDataSetIndex;
        }

        /// <summary>
        /// Mode or Nickname
        /// </summary>
        public string Mode { get; set; }

        /// <summary>
        /// PolyGroup NodeObjectName from the X3 Type
        /// </summary>
        public string PolyGroupName { get; set; }

        /// <summary>
        /// Name used to identify the waits in dataloggin
        /// </summary>
        public string DataLogIdentifier { get; set; }

        /// <summary>
        /// Type of DataValueReference
        /// </summary>
        public int SensorType { get; set; }

        /// <summary>
        /// ID of the InterruptValue used as a Mailbox
        /// </summary>
        public int ModeId { get; set; }

        /// <summary>
        /// Gets the index of the manual set of data in the order if datalogging is on to control the small state
        /// machine that puts the manual datalogging up just to the other half of the algorithm
        /// </summary>
        public int DataloggingDataSetIndex { get; set; }

        /// <summary>
        /// Connects terminal name with a list of terminal compiler directives
        /// </summary>
        private Dictionary<string, IEnumerable<X3TerminalCompilerDirective>> ExplicitTerminalCompilerDirectives
        {
            get;
            set;
        }
        
        /// <summary>
        /// Access all TCDs given the current state of the model (implicit) and explicit directives specified by the user
        /// </summary>
        /// <param name="terminalName">Name of terminal</param>
        /// <returns>List of TCDs currently set in the model</returns>
        public IEnumerable<X3TerminalCompilerDirective> GetTerminalCompilerDirectives( string terminalName )
        {
            // Implicit directives come first and explicit ones are appended without removing
            // duplicates, so a directive can appear twice.
            var implicitDirectives = GetImplicitDirectives( terminalName );
            IEnumerable<X3TerminalCompilerDirective> setDirectives;
            if ( this.ExplicitTerminalCompilerDirectives.ContainsKey( terminalName ) )
            {
                setDirectives = this.ExplicitTerminalCompilerDirectives[ terminalName ];
            }
            else
            {
                // Terminals with no explicit entry get an empty list instead of null so the concat
                // always works.
                setDirectives = Enumerable.Empty<X3TerminalCompilerDirective>();
            }
            return implicitDirectives.Concat( setDirectives );
        }

        /// <summary>
        /// Gives TCDs that are always set because of the way the model in structured
        /// </summary>
        /// <param name="terminalName">Name of terminal</param>
        /// <returns>Implicit directives of the terminal</returns>
        private static IEnumerable<X3TerminalCompilerDirective> GetImplicitDirectives( string terminalName )
        {
            IEnumerable<X3TerminalCompilerDirective> implicitDirectives;
            // Only the reserved terminal name gets an implicit directive, and it is fixed by name
            // alone, not by model state.
            if ( terminalName == TerminalNameForImplicitInterruptsToListenDirective )
            {
                // Wraps the single directive so both branches share the enumerable type.
                implicitDirectives = X3TerminalCompilerDirective.InterruptsToListenFor.SingleItemAsEnumerable();
            }
            else
            {
                implicitDirectives = Enumerable.Empty<X3TerminalCompilerDirective>();
            }
            return implicitDirectives;
        }

        /// <summary>
        /// Checks if the terminal has this directive
        /// </summary>
        /// <param name="terminalName">Name of terminal to check</param>
        /// <param name="directive">Directive to check for inside terminal</param>
        /// <returns>True if the terminal has the directive</returns>
        public bool TerminalHasDirective( string terminalName, X3TerminalCompilerDirective directive )
        {
            return this.GetTerminalCompilerDirectives( terminalName ).Contains( directive );
        }

        /// <summary>
        /// Checks if the terminal has this directive that was implicitly set
        /// </summary>
        /// <param name="terminalName">Name of terminal to check</param>
        /// <param name="directive">Directive to check for inside terminal</param>
        /// <returns>True if the terminal has the directive implicitly</returns>
        public static bool TerminalHasImplicitDirective( string terminalName, X3TerminalCompilerDirective directive )
        {
            // Static because implicit directives depend only on the name, not on any instance
            // data.
            return GetImplicitDirectives( terminalName ).Contains( directive );
        }

        /// <summary>
        /// Checks if this terminal is an output or input port that will be input to ppl
        /// </summary>
        /// <param name="terminalName">Name of terminal to check</param>
        /// <returns>True if the terminal is a port</returns>
        public bool TerminalIsAnyKindOfPort( string terminalName )
        {
            var directives = this.GetTerminalCompilerDirectives( terminalName );
            // Either output-port count, or a single input port, counts as a port.
            return directives.Contains( X3TerminalCompilerDirective.OneOutputPort ) ||
                    directives.Contains( X3TerminalCompilerDirective.TwoOutputPorts ) ||
                    directives.Contains( X3TerminalCompilerDirective.OneInputPort );
        }

        /// <summary>
        /// Looks to see if any of the directives for this terminal are going to cause something to be hidden.
        /// This influences views where are compiled method calls look similar to their PPL equivlents.
        /// </summary>
        /// <param name="terminalName">Name of terminal to check</param>
        /// <returns>True if any of the directives cause it to be hidden</returns>
        public bool TerminalHasDirectiveToHide( string terminalName )
        {
            var directives = this.GetTerminalCompilerDirectives( terminalName );
            // Any one of these directives is enough to hide the terminal; the implicit
            // InterruptsToListenFor means the reserved terminal is always hidden.
            return directives.Contains( X3TerminalCompilerDirective.InterruptsToListenFor ) ||
                    directives.Contains( X3TerminalCompilerDirective.InterruptValue ) ||
                    directives.Contains( X3TerminalCompilerDirective.MailboxId ) ||
                    directives.Contains( X3TerminalCompilerDirective.LoopIterationCount ) ||
                    directives.Contains( X3TerminalCompilerDirective.WaitForIteration );
        }
    }
}
