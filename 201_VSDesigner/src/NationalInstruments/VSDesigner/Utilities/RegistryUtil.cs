using Microsoft.Win32;

namespace NationalInstruments.VSDesigner.Utilities
{
	/// <summary>
	/// Reads and writes values under a registry key.
	/// </summary>
	public sealed class RegistryUtil
	{
		private RegistryUtil()
		{
		}

		/// <summary>
		/// True when the key under the root holds a value of that name.
		/// </summary>
		public static bool ValueExists(RegistryKey root, string path, string name)
		{
			using (RegistryKey key = root.OpenSubKey(path))
			{
				return key != null && key.GetValue(name) != null;
			}
		}

		/// <summary>
		/// A value stored as a number: any other number than 0 is true.
		/// </summary>
		public static bool GetBoolValue(RegistryKey root, string path, string name)
		{
			using (RegistryKey key = root.OpenSubKey(path))
			{
				return System.Convert.ToInt32(key.GetValue(name)) != 0;
			}
		}

		/// <summary>
		/// Stores the value as the number 1 or 0, making the key where it is missing.
		/// </summary>
		public static void SetBoolValue(RegistryKey root, string path, string name, bool value)
		{
			using (RegistryKey key = root.CreateSubKey(path))
			{
				key.SetValue(name, value ? 1 : 0, RegistryValueKind.DWord);
			}
		}
	}
}
