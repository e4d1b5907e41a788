/*
 * Pairs a disk image path with a display title, by default the parent folder and file name plus
 * the file's formatted size.
 */
using System.IO;

namespace NationalInstruments.RemoteConfiguration.Wpf.Provisioning
{
	internal class DiskImageChoice
	{
		public DiskImageChoice(string diskImagePath, string customTitle = null)
		{
			DiskImagePath = diskImagePath;
			if (customTitle == null)
			{
				// For a file at a drive root such as C:\a.img the parent name is empty, so the
				// title becomes "a.img [size]".
				var parentFolder = Path.GetFileName(Path.GetDirectoryName(DiskImagePath));
				var filename = Path.GetFileName(DiskImagePath);
				var info = new FileInfo(DiskImagePath);
				var fileSize = DriveChoice.PrettyPrintByteSize(info.Length);

				Title = string.IsNullOrEmpty(parentFolder) ? $"{filename} [{fileSize}]" : $"{Path.Combine(parentFolder, filename)} [{fileSize}]";
			}
			else
			{
				Title = customTitle;
			}
		}

		public string DiskImagePath { get; }

		public string Title { get; }
	}
}
