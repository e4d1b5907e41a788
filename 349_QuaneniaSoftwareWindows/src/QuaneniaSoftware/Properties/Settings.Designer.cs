using System.Configuration;

namespace QuaneniaSoftware.Properties;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
internal sealed partial class Settings : ApplicationSettingsBase
{
	private static Settings defaultInstance = ((Settings)(Synchronized(new Settings())));

	public static Settings Default
	{
		get { return defaultInstance; }
	}
}
