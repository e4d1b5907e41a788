using System.Windows.Media.Effects;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
	/// <summary>
	/// Cache data for printed output. It keeps the base default font size and checks validity
	/// through the shared core routine.
	/// </summary>
	internal class PrinterViewRenderingCacheData : RenderingCacheData {

		///<inheritdoc/>
		protected override double DefaultPlainTextFontSize{
			get { 
				return base.DefaultPlainTextFontSize; 
			}
		}
		
		/// <summary>
		/// Ensures the cached state is still valid and invalidates it if not.
		/// </summary>
		/// <param name="view">An <see cref="ITextView"/> to ensure the cache is valid for.</param>
		public override void EnsureValid(ITextView view) {
			EnsureValidCore(view, false);
		}
	}
}
