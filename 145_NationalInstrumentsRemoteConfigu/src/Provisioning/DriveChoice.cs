/*
 * Pairs a volume with a display title built from its label, its path with any trailing backslash
 * removed (E:\ becomes E:) and its size. An empty label falls back to a generic removable-disk
 * label. PrettyPrintByteSize also formats sizes for disk image choices.
 */
using NationalInstruments.RemoteConfiguration.Wpf.Resources;

namespace NationalInstruments.RemoteConfiguration.Wpf.Provisioning
{
	internal class DriveChoice
	{
		public DriveChoice(SimpleVolume drive, string customTitle = null)
		{
			Drive = drive;
			if (customTitle == null)
			{
				var volumeLabel = drive.VolumeLabel;
				if (string.IsNullOrEmpty(volumeLabel))
				{
					volumeLabel = LocalizedResources.GenericRemovableDiskVolumeLabel;
				}
				Title = $"{volumeLabel} ({drive.PathLabel.TrimEnd('\\')}) [{PrettyPrintByteSize(Drive.DriveSize)}]";
			}
			else
			{
				Title = customTitle;
			}
		}

		public SimpleVolume Drive { get; }

		public string Title { get; }

		/// <summary>
		/// Uses 1024-based units with two decimals, so 1536 gives "1.50 KB" and 1023 gives "1023
		/// bytes"; anything from 1024 TB up stays in TB.
		/// </summary>
		public static string PrettyPrintByteSize(long size)
		{
			const double KILOBYTE = 1024;
			const double MEGABYTE = KILOBYTE * 1024;
			const double GIGABYTE = MEGABYTE * 1024;
			const double TERABYTE = GIGABYTE * 1024;

			if (size < KILOBYTE)
			{
				return $"{size} bytes";
			}
			else if (size < MEGABYTE)
			{
				return $"{size / KILOBYTE:f02} KB";
			}
			else if (size < GIGABYTE)
			{
				return $"{size / MEGABYTE:f02} MB";
			}
			else if (size < TERABYTE)
			{
				return $"{size / GIGABYTE:f02} GB";
			}

			return $"{size / TERABYTE:f02} TB";
		}
	}
}
