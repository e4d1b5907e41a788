using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	/// <summary>
	/// Capitalizes the selection.
	/// </summary>
	public class CapitalizeAction : ChangeCharacterCasingAction {

		/// <summary>
		/// Gets the character casing to apply.
		/// </summary>
		protected override CharacterCasing Casing => CharacterCasing.Capitalize;
	}
}
