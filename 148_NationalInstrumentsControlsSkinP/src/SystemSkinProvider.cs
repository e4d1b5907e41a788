using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.SkinProviders
{
	/// <summary>
	/// Skin provider that provides the System skin
	/// </summary>
	[Export(typeof (ISkinProvider))]
	[ExportMetadata("SkinName", "System")]
	public class SystemSkinProvider : BaseSkinProvider
	{
		#region Private Members

		/// <summary>
		/// Same text as the SkinName export metadata; it also selects paths like
		/// 'SystemSkins/Numeric.System.WPF.xaml'.
		/// </summary>
		private const string SkinName = "System";
	
		#endregion
		
		#region Properties

		/// <summary>
		/// The postfix -- tells us what control we are currently using
		/// </summary>
		public override string Postfix
		{
			get
			{
				return SkinName;
			}
		}

		#endregion
	}
}
