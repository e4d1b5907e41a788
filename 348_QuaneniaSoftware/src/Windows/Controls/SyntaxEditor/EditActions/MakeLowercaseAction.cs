using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	/// <summary>
	/// Makes the selection lowercase.
	/// </summary>
	public class MakeLowercaseAction : ChangeCharacterCasingAction {

		/// <summary>
		/// Gets the character casing to apply.
		/// </summary>
		protected override CharacterCasing Casing => CharacterCasing.Lower;
	}
}
