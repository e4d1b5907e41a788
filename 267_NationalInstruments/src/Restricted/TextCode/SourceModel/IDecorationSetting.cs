namespace NationalInstruments.Restricted.TextCode.SourceModel
{
	/// <summary>
	/// Describes a mapping of scope-related source model element to DecorationStyle. Mappings can be configured through the Editor Preferences Window.
	/// </summary>
	public interface IDecorationSetting
	{
		/// <summary>
		/// A unique key in which to identify the setting. If no key is specified, one is created.
		/// </summary>
		string Key { get; }

		/// <summary>
		/// A friendly name for the association.
		/// </summary>
		string Description { get; set; }
		
		/// <summary>
		/// The group into which the setting will be grouped in the UI.
		/// </summary>
		string GroupName { get; set; }

		/// <summary>
		/// Determines whether the decoration should be bold. Used when <see cref="BoldIsConfigurable"/> is true.
		/// </summary>
		bool Bold { get; set; }
		
		/// <summary>
		/// Determines whether the determination of the setting for bold is configurable.
		/// </summary>
		bool BoldIsConfigurable { get; }

		/// <summary>
		/// Determines whether the decoration should be italic. Used when <see cref="ItalicIsConfigurable"/> is true.
		/// </summary>
		bool Italic { get; set; }
		
		/// <summary>
		/// Determines whether the determination of the setting for italic is configurable.
		/// </summary>
		bool ItalicIsConfigurable { get; }
		
		/// <summary>
		/// Determines the foreground color of the decoration as an HTML-type string.
		/// </summary>
		string Foreground { get; set; }
		
		/// <summary>
		/// Determines whether the determination of the setting for <see cref="Foreground"/> is configurable.
		/// </summary>
		bool ForegroundIsConfigurable { get; }

		/// <summary>
		/// Determines the background color of the decoration as an HTML-type string.
		/// </summary>
		string Background { get; set; }
		
		/// <summary>
		/// Determines whether the determination of the setting for <see cref="Background"/> is configurable.
		/// </summary>
		bool BackgroundIsConfigurable { get; }

		/// <summary>
		/// Determines whether the decoration is enabled.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// Determines whether the user is allowed to configure the <see cref="Enabled"/> setting.
		/// </summary>
		bool AllowDisable { get; }

		/// <summary>
		/// Determines whether this <see cref="IDecorationSetting"/> will be hidden from the preference setting dialog or not
		/// </summary>
		bool HideSettingInPreferencesDialog { get; }

		/// <summary>
		/// Resets the setting's properties to their default values, as controlled by the owner.
		/// </summary>
		void ResetValues();
	}
}
