using System.ComponentModel.Composition;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// ConfigurableMethodCall that lets the user do a wait method call where what is being waited for is determined
    /// by the API owner (mailbox, timestamp, etc)
    /// </summary>
    [PartCreationPolicy( CreationPolicy.NonShared )]
    [Export]
    public class ConfigurableWaitFor : ConfigurableMethodCall
    {
        /// <summary>
        /// General access visitor for ConfigurableWaitFor. See <see cref="IVirtualInstrumentVisitor"/>.
        /// </summary>
        /// <param name="visitor">A visitor used to walk or modify the LabVIEW Model. See <see cref="IVirtualInstrumentVisitor"/></param>
        /// <remarks>This method supports LabVIEW compilation and code-generation. Creating custom visitors to the LabVIEW Model
        /// is not supported and using this interface to alter model elements will result in undefined behavior.</remarks>
        [SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods" )]
        public override void AcceptVisitor( NationalInstruments.SourceModel.Modeling.IElementVisitor visitor )
        {
            // A null visitor is not a VI visitor, so it passes on to the base, which handles it as
            // the base decides.
            var visitorAsVI = visitor as NationalInstruments.LabVIEW.VI.SourceModel.IVirtualInstrumentVisitor;
            if( visitorAsVI != null )
            {
                if( visitorAsVI.BaseCalling == NationalInstruments.SourceModel.Modeling.ElementVisitorBaseCalling.BeforeVisitTypeSpecific )
                {
                    base.AcceptVisitor( visitor );
                }
                visitorAsVI.VisitConfigurableWaitFor( this );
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
