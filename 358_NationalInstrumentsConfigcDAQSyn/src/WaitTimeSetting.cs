using System;
using System.Linq;
using System.Windows;
using System.IO.IsolatedStorage;
using System.IO;


namespace NationalInstruments.Config.cDAQSync
{
	/// <summary>
	/// Reads a per-user wait time in milliseconds from isolated storage, repairing the file with
	/// the default when it is unreadable.
	/// </summary>
	public static class WaitTimeSetting
	{
		private const string _cDAQSyncSettingsPath = @"cDAQSyncWait.txt";
		private const int _cDAQSyncDefaultWait = 1000;
		public static int GetWaitTime()
		{
			try
			{
				//We are using the whole file store so we don't get overwrites from
				//other processes
				using (IsolatedStorageFile targetFile = IsolatedStorageFile.GetUserStoreForApplication())
				{

				//Open the Wait Time file, creating an empty one if it doesn't exist.
				string value;
				// OpenOrCreate means a first run yields an empty string, which fails to parse and
				// triggers the default write below.
				using (StreamReader targetStream = new StreamReader(targetFile.OpenFile(_cDAQSyncSettingsPath, FileMode.OpenOrCreate)))
				{
					value = targetStream.ReadToEnd().Trim();
					targetStream.Close();
				}

				int waitTimeInMilliSeconds;
				// Negative or zero values parse successfully and are returned as they are.
				bool parseSuccess = int.TryParse(value, out waitTimeInMilliSeconds);
				if (!parseSuccess)
				{
					// Example: a file containing "abc" returns 1000 and is rewritten to hold
					// "1000".
					waitTimeInMilliSeconds = _cDAQSyncDefaultWait;

					//If Wait Time can't be read, overwrite the file with the default.
					using (StreamWriter targetStream = new StreamWriter(targetFile.OpenFile(_cDAQSyncSettingsPath, FileMode.Truncate)))
					{
						targetStream.WriteLine(_cDAQSyncDefaultWait);
						targetStream.Close();
					}
				}
				return waitTimeInMilliSeconds;
				}
			}
			catch (Exception)
			{
				//If anything goes wrong, assign this value
				return _cDAQSyncDefaultWait;
			}
		}
	}
}
