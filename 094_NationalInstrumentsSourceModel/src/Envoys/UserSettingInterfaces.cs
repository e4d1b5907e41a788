using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using NationalInstruments.SourceModel.Modeling;

// Written new: the user-setting interfaces and the project-settings item that no part of the tree declares. Their members are the ones
// Shell/UserSettings.cs implements and calls (UserSetting, UserSettingsManager, UserSettingsSerializer); the
// manager's full name is the one its initialization names in [ProvidedInterface].
namespace NationalInstruments.SourceModel.Envoys
{
	/// <summary>A setting the user made for one element (a view, a zoom), keyed by name.</summary>
	public interface IUserSetting : INotifyPropertyChanged
	{
		/// <summary>Gets the element the setting is for.</summary>
		Element Element { get; }

		/// <summary>Gets the key, usually the name of the property the setting controls.</summary>
		string Key { get; }
	}

	/// <summary>A user setting that is written to and read from the project's settings file.</summary>
	public interface ISerializableUserSetting : IUserSetting, IXmlSerializable
	{
		/// <summary>Binds the read setting to its element in the project item.</summary>
		void BindToItem(Envoy item);
	}

	/// <summary>The metadata of an exported <see cref="IUserSetting"/> (its <see cref="KeyAttribute"/>).</summary>
	public interface IUserSettingInfo
	{
		/// <summary>Gets the key of the setting.</summary>
		[DefaultValue(null)]
		string Key { get; }
	}

	/// <summary>Holds the user settings of a project item's elements.</summary>
	public interface IUserSettingsManager
	{
		/// <summary>Sets (or replaces) a setting and notifies its element.</summary>
		void SetUserSetting(IUserSetting setting);

		/// <summary>Gets an element's setting by key, or null.</summary>
		IUserSetting GetUserSetting(Element element, string name);

		/// <summary>Clears an element's setting.</summary>
		void ClearUserSetting(Element element, string key);

		/// <summary>Gets all the settings.</summary>
		IEnumerable<IUserSetting> Settings { get; }
	}

	/// <summary>
	/// The project item that keeps the settings of the project itself: the user settings of a
	/// <see cref="Project"/> element are held by its service (a project type supplies the item).
	/// </summary>
	public abstract class ProjectSettings : DefinitionReference
	{
	}
}
