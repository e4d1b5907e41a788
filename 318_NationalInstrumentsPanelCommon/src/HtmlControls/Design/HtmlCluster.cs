using NationalInstruments.Controls;


namespace NationalInstruments.HtmlControls.Design
{
	/// <summary>
	/// Represents a cluster that is converted to HTML.
	/// </summary>
	public class HtmlCluster : Cluster
	{
		/// <summary>
		/// Initializes a new instance of HtmlCluster.
		/// </summary>
		public HtmlCluster()
		{
			// Uses the style keyed to this type, not the inherited Cluster style.
			DefaultStyleKey = typeof(HtmlCluster);
		}
	}
}
