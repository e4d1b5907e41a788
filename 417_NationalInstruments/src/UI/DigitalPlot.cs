using System;
using System.ComponentModel;
using NationalInstruments.Restricted;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Represents a plot used to display digital data. This class implements ILegendItemSource
	/// </summary>
	[Editor("NationalInstruments.Design.UI.LegendItemSourceEditor, NationalInstruments.Design, Version=8.1.20.472, Culture=neutral, PublicKeyToken=4544464cdeaab541",
	        typeof(System.Drawing.Design.UITypeEditor))]
	[TypeConverter(typeof(Converters.DigitalPlotConverter))]
	public abstract partial class DigitalPlot : ControlEntity, ILegendItemSource
	{
	    /// <summary>
	    /// Also maintains a strong reference to the design time service provider.
	    /// </summary>
	    private class DigitalPlotSiteProvider : UnsitedObjectProvider
	    {
	        public DigitalPlotSiteProvider(DigitalPlot plot)
	        {
	            // Holding the plot lets Site be resolved on each call rather than captured once.
	            m_this = plot;
	        }
	        
	        private DigitalPlot m_this;
	        
	        public override ISite Site
	        {
	            get
	            {
	                // Resolved on every read, so the site follows the current control broker; a
	                // null element or manager throws here.
	                NationalInstruments.Restricted.ControlManager manager = m_this.DigitalPlotElement.Manager;
	                return manager.ControlBroker.Site;
	            }
	        }
	        
	        public override bool IsUnsitedObject
	        {
	            // Overridden to false, so IsUnsitedObjectProvider reports a plot as not unsited
	            // even though it can supply a site.
	            get {return false;}
	        }
	    }
	}
}
