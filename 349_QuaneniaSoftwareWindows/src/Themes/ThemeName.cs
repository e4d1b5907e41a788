namespace QuaneniaSoftware.Windows.Themes {

	/// <summary>
	/// Specifies the names of the themes that the shared theme catalog provides.
	/// </summary>
	public enum ThemeName {
		AeroNormalColor,
		Classic,
		HighContrast,
		LunaHomestead,
		LunaMetallic,
		LunaNormalColor,
		MetroDark,
		MetroLight,
		MetroWhite,
		OfficeBlack,
		OfficeBlue,
		OfficeSilver,
		RoyaleNormalColor,
	}
}
