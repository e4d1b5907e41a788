using NationalInstruments;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Security.Permissions;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// The class used to designate a YAxis for a DigitalPlot.
    /// </summary>
    [TypeConverter(typeof(Converters.UnsitedObjectConverter))]
    public partial class DigitalYAxis : ControlEntity
    {
        /// <summary>
        /// Also maintains a strong reference to the design time service provider.
        /// </summary>
        private class DigitalYAxisSiteProvider : UnsitedObjectProvider
        {
            public DigitalYAxisSiteProvider(DigitalYAxis digitalYAxis)
            {
                m_this = digitalYAxis;
            }
            
            private DigitalYAxis m_this;
            
            public override ISite Site
            {
                get
                {
                    // Goes through the element's manager; a null link throws.
                    NationalInstruments.Restricted.ControlManager manager = m_this.DigitalYAxisElement.Manager;
                    // IsUnsitedObject is not overridden, so an axis still reports as unsited while
                    // exposing this site.
                    return manager.ControlBroker.Site;
                }
            }
        }
    }
}
