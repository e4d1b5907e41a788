using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.SkinProviders
{
	/// <summary>
	/// Skin provider that provides the IDE skin
	/// </summary>
	[Export(typeof(ISkinProvider))]
	[ExportMetadata("SkinName", "IDE")]
	public class IDESkinProvider : BaseSkinProvider
	{
		#region Private Members

		/// <summary>
		/// Same text as the SkinName export metadata; it also selects paths like
		/// 'IDESkins/Numeric.IDE.WPF.xaml'.
		/// </summary>
		private const string SkinName = "IDE";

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
