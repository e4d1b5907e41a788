using NationalInstruments;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Security.Permissions;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// The class used to designate an XAxisElement for an DigitalPlot.
    /// </summary>
    [TypeConverter(typeof(Converters.UnsitedObjectConverter))]
    public partial class DigitalXAxis : ControlEntity
    {
        /// <summary>
        /// Also maintains a strong reference to the design time service provider.
        /// </summary>
        private class DigitalXAxisSiteProvider : UnsitedObjectProvider
        {
            public DigitalXAxisSiteProvider(DigitalXAxis digitalXAxis)
            {
                m_this = digitalXAxis;
            }
            
            private DigitalXAxis m_this;
            
            public override ISite Site
            {
                get
                {
                    // Reached through the element's manager; a null link throws.
                    NationalInstruments.Restricted.ControlManager manager = m_this.DigitalXAxisElement.Manager;
                    // IsUnsitedObject is not overridden, so the axis still reports as unsited
                    // while exposing this site.
                    return manager.ControlBroker.Site;
                }
            }
        }
    }
}
