using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.Config.Hardware.Model.UiXml
{
	#region Types
	/// <summary>
	/// ChangeType enumeration defines the list of elements that can be changed dynamically.
	/// </summary>
	public enum ChangeType
	{
		/// <summary>
		/// Change item visibility.
		/// </summary>
		Visible = 0,
		/// <summary>
		/// Change item writable state.
		/// </summary>
		Writable,
		/// <summary>
		/// Change the item IsEnabled state.
		/// </summary>
		IsEnabled,
		/// <summary>
		/// Change the caption field.
		/// </summary>
		Caption,
		/// <summary>
		/// Change message severity.
		/// </summary>
		Severity,
	}
	/// <summary>
	/// MessageSeverity enumeration defines the severity of message.
	/// </summary>
	public enum MessageSeverity
	{
		/// <summary>
		/// Information severity.
		/// </summary>
		Information,
		/// <summary>
		/// Warning severity.
		/// </summary>
		Warning,
		/// <summary>
		/// Error severity.
		/// </summary>
		Error,
	}
	#endregion
}
