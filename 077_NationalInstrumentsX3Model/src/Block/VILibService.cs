/*
 * Resolves library VI names to file paths per target. When not browser-hosted, OnImportsSatisfied
 * scans every module directory once and fills one file-name-to-path map per target string, and
 * GetPath then only reads those maps. When browser-hosted, no scan happens and GetPath builds a
 * relative pseudopath instead, without checking that the file exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.X3.App;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Model.Block
{
	[Export(typeof(IVILibService))]
	public class VILibService : IVILibService, IPartImportsSatisfiedNotification
	{
		[Import]
		public IClient Client { get; set; }
		private const string GenericString = @"";
		/// <summary>
		/// Maps each target string to its own file-name-to-full-path map, filled once at import
		/// time.
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> _targetToDictionary = new Dictionary<string, Dictionary<string, string>>();
		private static readonly string[] _viLibStrings = new string[] { GenericString, PBRString, NXTString };
		private const string PBRString = @"PBR";
		private const string NXTString = @"NXT";
		private const string VILibPrefix = @"vi.lib_";
		private const string VIsDirectory = @"VIs";

		public VILibService()
		{
		}

		/// <summary>
		/// Runs after composition has set Client, which the path absolutization needs.
		/// </summary>
		public void OnImportsSatisfied()
		{
			if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
			{
				DateTime preloadStart = DateTime.Now;
				foreach (string target in _viLibStrings)
				{
					_targetToDictionary[target] = new Dictionary<string, string>();
				}
				{
					string absoluteBlocksDirectory = Client.AbsolutizePath(Pseudopaths.BlocksDirectory);
					{
						// Every subfolder of the blocks directory counts as a module. The
						// filtered-out entry is replaced by the pseudopath version inserted at
						// index 0.
						List<string> moduleDirectories = Directory.EnumerateDirectories(absoluteBlocksDirectory).ToList();
						moduleDirectories.DeleteWhere(t => Path.GetFileName(t) == "LEGO");
						{
							string absoluteLegoBlocksDirectory = Client.AbsolutizePath(Pseudopaths.LEGOBlocksDirectory);
							moduleDirectories.Insert(0, absoluteLegoBlocksDirectory); //LEGO always first in order
							foreach (string moduleDirectory in moduleDirectories)
							{
								foreach (string target in _viLibStrings)
								{
									string path = Path.Combine(moduleDirectory, VIsDirectory, target);
									PutFilesIntoDictionary(path, _targetToDictionary[target]);
								}
							}
							DateTime preloadEnd = DateTime.Now;
						}
					}
				}
			}
		}
		private void PutFilesIntoDictionary(string directory, Dictionary<string, string> nameToPathDictionary)
		{
			if (Directory.Exists(directory))
			{
				List<string> filesInDirectory = Directory.EnumerateFiles(directory).ToList();// ToList immediately enumerates files
				foreach (string filePath in filesInDirectory)
				{
					string filename = Path.GetFileName(filePath);
					// The first path seen for a file name wins, so modules scanned earlier shadow
					// later modules that ship a file of the same name.
					if (!nameToPathDictionary.ContainsKey(filename))
					{
						nameToPathDictionary[filename] = filePath;
					}
				}
			}
		}

		public string GetPath(string viLibName, QualifiedName target)
		{
			if (!viLibName.StartsWith(VILibPrefix))
			{
				X3Log.DebugLog.Assert(false, " viLibName " + viLibName + " does not start with ViLibPrefix " + VILibPrefix);
				return null;
			}
			// For example, "vi.lib_X" yields target "X", which must be one of the known target
			// strings or null is returned.
			string viLibTarget = viLibName.Substring(VILibPrefix.Length);
			if (!_viLibStrings.Contains(viLibTarget))
			{
				X3Log.DebugLog.Assert(false, " Unexpected viLibTarget " + viLibTarget);
				return null;
			}
			string filename = target.ToString();

			if (!System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
			{
				Dictionary<string, string> nameToPathDictionary = _targetToDictionary[viLibTarget];
				// Null when no scanned module had a file of this name for that target.
				if (nameToPathDictionary.ContainsKey(filename))
				{
					return nameToPathDictionary[filename];
				}
				else
				{
					return null;
				}
			}
			else
			{
				return Path.Combine(Pseudopaths.LEGOBlocksDirectory, VIsDirectory, viLibTarget, filename);
			}
		}
	}
}
