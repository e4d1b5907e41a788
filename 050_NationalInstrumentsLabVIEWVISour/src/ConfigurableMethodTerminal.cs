using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Linq;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Singleton class that represents the tree node option that specifies to be wired
    /// </summary>
    public sealed class WiredValue
    {
        /// <summary>
        /// Field that hold the singleton instance of this class
        /// </summary>
        private static WiredValue _singleton = null;

        /// <summary>
        /// Private constructor for singleton class
        /// </summary>
        private WiredValue()
        {

        }

        /// <summary>
        /// Method call singleton getter method
        /// </summary>
        public static WiredValue Singleton
        {
            get
            {
                // Lazy creation without locking; callers compare by reference, so it relies on
                // only one instance ever being created.
                if ( _singleton == null )
                {
                    _singleton = new WiredValue();
                }
                return _singleton;
            }

        }
    }

    /// <summary>
    /// Viewmodel of the method call's terminal
    /// </summary>
    public class ConfigurableMethodTerminal : NodeTerminal
    {
        /// <summary>
        /// Private field behind <see cref="ConfiguredValue"/>. Encompasses normal values and special ones
        /// </summary>
        private string _configuredValue;
        
        /// <summary>
        /// Special Key to use in tree. Unique string that was generated and reserved.
        /// </summary>
        public const string SpecialWiredOptionConfiguredValue = "Wired_1FAC2752-7229-46A0-AA06-E0731CAB9CAF";


        /// <summary>
        /// Public ctor always must be called. Be sure to update it if you add new ctor.
        /// </summary>
        public ConfigurableMethodTerminal()
        {
        }

        /// <summary>
        /// Constructor that computes bounds of terminal based on size of owner.
        /// </summary>
        /// <param name="direction">Direction of terminal.</param>
        /// <param name="dataType">Terminal's data type.</param>
        /// <param name="name">Terminal name.</param>
        /// <param name="geometry">Terminal Geometry.</param>
        public ConfigurableMethodTerminal(Direction direction, IDataType dataType, string name, TerminalGeometry geometry)
            : base(direction, dataType, name, geometry)
        {
        }

        /// <summary>
        /// Constructor that accepts a terminal identifier rather than a 
        /// v8.6-compatible terminal index.
        /// </summary>
        /// <param name="direction">Direction of terminal.</param>
        /// <param name="dataType">Terminal's data type.</param>
        /// <param name="identifier">Terminal name.</param>
        /// <param name="name">Terminal name.</param>
        /// <param name="geometry">Terminal Geometry.</param>
        public ConfigurableMethodTerminal(Direction direction, IDataType dataType, string identifier, string name, TerminalGeometry geometry)
            : base(direction, dataType, identifier, name, geometry)
        {
        }

        /// <summary>
        /// Constructor that accepts a terminal identifier rather than a 
        /// v8.6-compatible terminal index.
        /// </summary>
        /// <param name="direction">Direction of terminal.</param>
        /// <param name="dataType">Terminal's data type.</param>
        /// <param name="identifier">Terminal identifier.</param>
        /// <param name="name">Terminal name.</param>
        /// <param name="bounds">Bounding rectangle of terminal.</param>
        /// <param name="hotPoint">HotSpot.</param>
        public ConfigurableMethodTerminal( Direction direction, IDataType dataType, string identifier, string name, Rect bounds, Point hotPoint )
            : base( direction, dataType, identifier, name, bounds, hotPoint )
        {
        }


        /// <summary>
        /// Gets the ConfigurebleMethodCall node for this terminal
        /// Returns null if the node is not a ConfigurableMethodCall
        /// </summary>
        public ConfigurableMethodCall ConfigurableMethodCall
        {
            get
            {
                return this.Node as ConfigurableMethodCall;
            }
        }

        /// <summary>
        /// Utility method to ask config method call with the terminals name if there is this directive
        /// </summary>
        /// <param name="directive">Compiler directive to ask about</param>
        /// <returns>True if the terminal has this directive</returns>
        public bool HasDirective( X3TerminalCompilerDirective directive )
        {
            // False rather than throwing when the owner is not a configurable method call; assumes
            // such an owner always has block info.
            return this.ConfigurableMethodCall != null && this.ConfigurableMethodCall.BlockInfoForDFIR.TerminalHasDirective( this.Name, directive );
        }

        /// <summary>
        /// Utility for whether this terminal has a directive that is going to replace it with something else
        /// </summary>
        /// <returns>True if its being replaced with something else in the compiled code</returns>
        public bool HasDirectiveToHide
        {
            get
            {
                return this.ConfigurableMethodCall != null && this.ConfigurableMethodCall.BlockInfoForDFIR.TerminalHasDirectiveToHide( this.Name );
            }
        }


        /// <summary>
        /// Configured value in a serialized form. If it is a string, it is encoded and includes the type specifier.
        /// </summary>
        public string ConfiguredValue
        {
            get
            {
                return _configuredValue;
            }
            set
            {
                if(_configuredValue != value )
                {
                    // Leaving the wired option removes the wire that option allowed, and then
                    // cleans the remains so no loose wire stays behind.
                    if(_configuredValue != null && this.ConfiguredValue.Equals(SpecialWiredOptionConfiguredValue) && this.ConnectedWireTerminal != null)
                    {
                        // The wire is read before the terminal is deleted, as it cannot be reached
                        // through the terminal afterwards.
                        var connectedWire = this.ConnectedWireTerminal.Wire;
                        this.ConnectedWireTerminal.Delete();
                        if ( connectedWire != null )
                        {
                            RemoveDanglingWireEnds( connectedWire );
                        }
                    }
                    
                    // Old and new values are both given to the transaction so undo can restore the
                    // field directly without running this setter again.
                    var oldConfigurableValue = _configuredValue;
                    _configuredValue = value;
                    this.TransactionRecruiter.EnlistPropertyItem( this, "ConfiguredValue", oldConfigurableValue, _configuredValue, ( t, reason ) => _configuredValue = t, TransactionHints.PropertyBuildItem );
                    // The in-memory value is derived from this string, so its change is raised as
                    // well.
                    this.TransactionRecruiter.EnlistPropertyChanged( this, "InMemoryConfiguredValue" );
                }
            }
        }

        /// <summary>
        /// Finds dangling wire ends on a wire and deletes them if there are any so as a way
        /// to clean up the diagram
        /// </summary>
        /// <param name="wire">Wire to look at dangling wire ends on</param>
        /// <returns>Whether the wire is gone</returns>
        public static bool RemoveDanglingWireEnds( Wire wire )
        {
            // A wire with one connection or fewer, or with only undirected terminals, links
            // nothing and is deleted whole.
            if ( wire.ConnectedWireables.Count() <= 1 || !wire.Terminals.Where( ( t ) => t.Direction != Direction.None ).Any() )
            {
                wire.Delete();
                return true;
            }
            else
            {
                // Otherwise its shape is simplified, keeping overlaps as they are and deleting
                // dangling ends.
                wire.GetWiringBehavior().SimplifyWire( wire, null, WireOverlapHandling.Preserve, WireDanglingEndHandling.Delete );
                return false;
            }            
        }


        /// <summary>
        /// In memory representation of property, parses serialized type if necessary.
        /// </summary>
        public object InMemoryConfiguredValue
        {
            get
            {
                if(this.ConfiguredValue == null)
                {
                    return null;
                }
                else if(this.ConfiguredValue.Equals(ConfigurableMethodTerminal.SpecialWiredOptionConfiguredValue))
                {
                    return WiredValue.Singleton;
                }
                else
                {
                    return NationalInstruments.SourceModel.Modeling.Parsing.X3Serialization.Parse(this.ConfiguredValue, this.DataType);
                }
            }
            set
            {
                // Reference compare against the single instance maps the wired marker back to the
                // reserved string.
                if ( value == WiredValue.Singleton )
                {
                    this.ConfiguredValue = SpecialWiredOptionConfiguredValue;
                }
                else if ( value != null && value.GetDataType() != this.DataType )
                {
                    throw new InvalidOperationException( "Wrong DataType for setting InMemoryConfiguredValue" );
                }
                else
                {
                    this.ConfiguredValue = NationalInstruments.SourceModel.Modeling.Parsing.X3Serialization.NullSafeSerialize( value );
                }
            }
        }

        /// <summary>
        /// Special getter option that casts the attribute's in. memory value to a string. This is the preferred method for serializing this property
        /// within the tree controls. Call this when you know that your attribute value is a string.
        /// </summary>
        public string InMemoryStringConfiguredValue
        {
            get
            {
                // Only string terminals are allowed, but a wired terminal would still return the
                // marker object and make the cast throw.
                if ( this.DataType != BuiltinDataType.String )
                {
                    throw new InvalidOperationException( "Can only be called on ConfigurableMethodTerminals that are string datatype" );
                }
                return (string)this.InMemoryConfiguredValue;
            }
        }

        /// <summary>
        /// Checks to see if this node is "equivalent" to the other node for the purpose of <see cref="NationalInstruments.SourceModel.Modeling.Node.UpdateTerminals"/>
        /// </summary>
        /// <param name="other">Must be a node the same type as this node, will be the "new" or "update" node.</param>
        /// <returns>True if the other node is equivalent, false otherwise</returns>
        public override bool IsEquivalentForUpdateTerminals( Terminal other )
        {
            return base.IsEquivalentForUpdateTerminals( other );
        }

        /// <summary>
        /// Copies all properties from other into this node for the purpose of <see cref="NationalInstruments.SourceModel.Modeling.Node.UpdateTerminals" />
        /// </summary>
        /// <param name="other">Must be a node the same type as this node, will be the "new" or "update" node.</param>
        public override void CopyOtherIntoThisForUpdateTerminals( Terminal other )
        {
            base.CopyOtherIntoThisForUpdateTerminals( other );
        }

        /// <summary>
        /// Accepts a visitor for this element
        /// </summary>
        /// <param name="visitor">Visitor to accept</param>
        public override void AcceptVisitor( NationalInstruments.SourceModel.Modeling.IElementVisitor visitor )
        {
            var visitorAsVI = visitor as NationalInstruments.LabVIEW.VI.SourceModel.IVirtualInstrumentVisitor;
            if( visitorAsVI != null )
            {
                if( visitorAsVI.BaseCalling == NationalInstruments.SourceModel.Modeling.ElementVisitorBaseCalling.BeforeVisitTypeSpecific )
                {
                    base.AcceptVisitor( visitor );
                }
                visitorAsVI.VisitConfigurableMethodTerminal( this );
                if( visitorAsVI.BaseCalling == NationalInstruments.SourceModel.Modeling.ElementVisitorBaseCalling.AfterVisitTypeSpecific )
                {
                    base.AcceptVisitor( visitor );
                }
            }
            else
            {
                base.AcceptVisitor( visitor );
            }
        }
    }
}
