using System;
using System.IO;
using System.Text;
using System.Collections.Specialized;
using NationalInstruments.VSDesigner;
using NationalInstruments.VSDesigner.DLLs;
using NationalInstruments.VSDesigner.Utilities;
using NationalInstruments.VSDesigner.ErrorHandling;

namespace NationalInstruments.VSDesigner.Cvi {
	/// <summary>
	/// Summary description for FunctionPanel.
	/// </summary>
	public class FunctionPanel {

		private FunctionPanel () { }

		/// <summary>
		/// Checks to see if the provided filename is a valid Function Panel.
		/// </summary>
		public static bool IsValid (string filename) {
			if (filename == null || filename == String.Empty || !System.IO.File.Exists (filename))
				return false;

			bool valid = false;

			try {
				// Open the file.
				using (FileStream f = new FileStream (filename, FileMode.Open, FileAccess.Read)) {
					byte [] nBytes = new byte[4];
					int magic;

					// Read in the magic number.
					f.Seek (0, SeekOrigin.Begin);
					f.Read (nBytes, 0, 4);

					f.Close ();

					// Check to see if the file has a valid magic number.
					magic = GetIntFromArray (nBytes);
					valid = (magic == FP_MAGIC_NUMBER) ? true : false;
				}
			}
			catch (Exception) {
				valid = false;
			}

			return valid;
		}


		/// <summary>
		/// Checks to see if the provided filename is a valid, supported Function Panel.
		/// This is similar to IsValid(), but IsSupported() also checks the version number
		/// of the Function Panel and compares that to what is supported by this project.
		/// </summary>
		public static bool IsSupported (string filename) {
			if (filename == null || filename == String.Empty || !System.IO.File.Exists (filename)) {
				return false;
			}

			// Check for a valid CVI Function Panel.
			if (!IsValid (filename)) {
				return false;
			}

			// Check the version number.
			int version;
			if (!FunctionPanel.GetVersion (filename, out version))
				return false;

			return IsVersionSupported (version);
		}


		/// <summary>
		/// Returns the list of Function Panels (in the StringCollection), that are auto-loaded
		/// by the Function Panel specified in the parameter. The last formal parameter
		/// specifies whether to recursively find all auto-loaded Function Panels.
		/// </summary>
		public static bool GetAutoLoadedPanels (string filename, StringCollection fps, bool recurse) {
			// Check parameters... alert developer if these are violated.
			if (filename == null || filename == String.Empty || !File.Exists (filename) || fps == null) {
				return false;
			}

			if (!IsSupported (filename)) {
				return false;
			}

			bool retval = false;

			try {
				// Open the file.
				using (FileStream f = new FileStream (filename, FileMode.Open, FileAccess.Read)) {
					byte [] offsetBytes = new byte[4];
					int offset, count, i, len;
					byte [] name;
					string autoLoadFp;

					// Read the offset to the Auto-Load CLF list.
					f.Seek (FP_OFFSET_AUTOLOAD, SeekOrigin.Begin);
					f.Read (offsetBytes, 0, 4);

					offset = GetIntFromArray (offsetBytes);
					if (offset > 0) {
						// Read the number of Auto-Load CLF entries.
						byte [] countBytes = new byte[4];
						f.Seek (offset, SeekOrigin.Begin);
						f.Read (countBytes, 0, 4);

						count = GetIntFromArray (countBytes);
						for (i = 0; i < count; ++i) {
							// First, read the length of the string in the list.
							byte [] lenBytes = new byte[4];
							f.Read (lenBytes, 0, 4);
							len = GetIntFromArray (lenBytes);

							// Now read the string.
							name = new byte[len];
							f.Read (name, 0, len);
							ASCIIEncoding ascii = new ASCIIEncoding ();
							autoLoadFp = ascii.GetString (name);

							// Now get the full pathname of the auto-loaded CLF.
							string fpFilepath;
							if (FunctionPanel.AddLibraryModule (filename, autoLoadFp, out fpFilepath)) {
								// Save the auto-load panel, if it doesn't already exist in the
								// string collection.
								bool listed = StringUtil.CollectionContainsNoCase (fps, fpFilepath);
								if (!listed) {
									fps.Add (fpFilepath);
								}

								// If we're to recurse into a panel not listed before, do it.
								if (recurse && !listed && !FunctionPanel.GetAutoLoadedPanels (fpFilepath, fps, true)) {
									throw new MStudioException (Resources2.RootKeys.Text01);
								}
							}
							else {
								throw new MStudioException (Resources2.RootKeys.Text01);
							}
						}
					}

					// Close the file.
					f.Close ();
				}

				retval = true;
			}
			catch (Exception) {
				// Free the files.
				fps.Clear ();
				retval = false;
			}

			return retval;
		}


		/// <summary>
		/// Returns the list of Function Panels (in the StringCollection), that are auto-loaded
		/// by the Function Panel specified in the parameter. This call is a convenient
		/// version of the overload of the same name, which doesn't take the recurse parameter.
		/// This overloaded call will always recursively look for all panels.
		/// </summary>
		public static bool GetAutoLoadedPanels (string filename, StringCollection fps) {
			return GetAutoLoadedPanels (filename, fps, true);
		}


		/// <summary>
		/// This method returns the set of project files that should be included in an
		/// application that uses this Function Panel. This method snags the header
		/// file and implementation file (.c or .lib) based on the filename passed in.
		/// </summary>
		public static bool GetFunctionPanelFiles (string filename, CviProjectFileList projectFiles, bool exclude) {
			// Check parameters.
			if (filename == null || filename == string.Empty || projectFiles == null) {
				return false;
			}

			// Initialize the return value.
			bool hdrFound = false;
			bool implFound = false;

			// Try to locate the header file first.
			string hdrPath;
			if (GetHeader (filename, out hdrPath)) {
				CviProjectFile headerFile = new CviProjectFile ();
				headerFile.Exclude = exclude;
				headerFile.FileType = CviProjectFile.ProjectFileType.Include;
				headerFile.Path = hdrPath;
				projectFiles.Add (headerFile);
				hdrFound = true;
			}

			// Then try to locate the implementation file.
			string implPath;
			CviProjectFile.ProjectFileType implType;
			if (GetImplementation(filename, out implPath, out implType)) {
				CviProjectFile sourceFile = new CviProjectFile ();
				sourceFile.Exclude = exclude;
				sourceFile.FileType = implType;
				sourceFile.Path = implPath;
				projectFiles.Add (sourceFile);
				implFound = true;
			}
			
			// Make sure we don't return true if we didn't even find the header.
			if (hdrFound) {
				return implFound;
			}
			else {
				return false;
			}
		}


		/// <summary>
		/// This call simply calls the overloaded call to get the list of paths, but it
		/// defaults the state to include the files in the build. The Exclude flag on
		/// the CviProjectFile object will be set to false.
		/// </summary>
		public static bool GetFunctionPanelFiles (string filename, CviProjectFileList projectFiles)
		{
			return GetFunctionPanelFiles (filename, projectFiles, false);
		}


		/// <summary>
		/// Returns the path of the header file that is expected to be bundled with
		/// the Function Panel.
		/// </summary>
		public static bool GetHeader (string filename, out string header) {
			header = string.Empty;

			// Check for valid file.
			if (filename == null || filename == String.Empty || !System.IO.File.Exists (filename)) {
				return false;
			}

			// VXIplug&play panels keep their headers in the VXIplug&play include directory.
			string dirname = string.Empty;
			if (IsVxiPnpFunctionPanel (filename)) {
				dirname = Config.VxiPnpIncludePath;
			}
			else {
				dirname = StringUtil.EnsureTrailingBackslash (Path.GetDirectoryName (filename));
			}

			// Get the header file path.
			string tmpName = Path.GetFileNameWithoutExtension (filename);
			string hdrFile = dirname + tmpName + ".h";
			if (File.Exists (hdrFile)) {
				header = Path.GetFullPath (hdrFile);
				return true;
			}
			else {
				return false;
			}
		}


		/// <summary>
		/// Returns the path of the implementation file that is expected to be bundled
		/// with the Function Panel. The implementation file can be (in order of
		/// preference) a .c file, a .lib file, or a .obj file.
		/// </summary>
		public static bool GetImplementation (string filename, out string impl, out CviProjectFile.ProjectFileType implType) {
			impl = string.Empty;
			implType = CviProjectFile.ProjectFileType.Unknown;

			// Check for valid file.
			if (filename == null || filename == String.Empty || !System.IO.File.Exists (filename)) {
				return false;
			}

			// Get the directory of the Function Panel.
			string path = StringUtil.EnsureTrailingBackslash (Path.GetDirectoryName (filename));

			// Get the .c, .lib, and then .obj file paths.
			string tmpName = Path.GetFileNameWithoutExtension (filename);
			bool isVxiPnp = IsVxiPnpFunctionPanel (filename);
			bool retval = true;
			string impFile = string.Empty;
			CviProjectFile.ProjectFileType foundType = CviProjectFile.ProjectFileType.Unknown;

			if (isVxiPnp) {
				impFile = Config.VxiPnpPath + tmpName + "\\" + tmpName + ".c";
			}
			else {
				impFile = path + tmpName + ".c";
			}

			if (File.Exists (impFile)) {
				foundType = CviProjectFile.ProjectFileType.CSource;
			}
			else {
				if (isVxiPnp) {
					impFile = Config.VxiPnpLibPath + tmpName + ".lib";
				}
				else {
					impFile = path + tmpName + ".lib";
				}
				if (File.Exists (impFile)) {
					foundType = CviProjectFile.ProjectFileType.Library;
				}
				else {
					if (isVxiPnp) {
						impFile = Config.VxiPnpPath + tmpName + "\\" + tmpName + ".obj";
					}
					else {
						impFile = path + tmpName + ".obj";
					}
					if (File.Exists (impFile)) {
						foundType = CviProjectFile.ProjectFileType.Object;
					}
					else {
						impFile = string.Empty;
						retval = false;
					}
				}
			}

			if (retval == true) {
				impl = Path.GetFullPath (impFile);
				implType = foundType;
			}

			return retval;
		}


		/// <summary>
		/// Returns the description that was saved in the Function Panel.
		/// </summary>
		public static bool GetDescription (string filename, out string fpDescription) {
			fpDescription = string.Empty;

			// Check for valid file.
			if (filename == null || filename == String.Empty || !System.IO.File.Exists (filename)) {
				return false;
			}

			bool retval = true;

			try {
				int version;

				// Get the version.
				bool gotVersion = GetVersion (filename, out version);

				// Determine what offset the data is at based on the version.
				if (gotVersion && IsVersionSupported (version)) {
					// Open the file.
					using (FileStream f = new FileStream (filename, FileMode.Open, FileAccess.Read)) {
						byte [] strBytes = new byte[FP_SIZE_DESCRIPTION];

						// Go to the description.
						f.Seek (version == FP_VERSION_5 ? FP_OFFSET_DESCRIPTION_5 : FP_OFFSET_DESCRIPTION_4, SeekOrigin.Begin);
						f.Read (strBytes, 0, FP_SIZE_DESCRIPTION);
						fpDescription = new ASCIIEncoding ().GetString (strBytes);

						// Truncate description at first null character, if there is one.
						int nullChar = fpDescription.IndexOf ('\x00');
						if (nullChar > 0) {
							fpDescription = fpDescription.Substring (0, nullChar);
						}

						// Close the file.
						f.Close ();
					}
				}
				else {
					fpDescription = string.Empty;
					retval = false;
				}
			}
			catch (Exception) {
				// Free the files.
				fpDescription = string.Empty;
				retval = false;
			}

			return retval;
		}


		/// <summary>
		/// Returns the version number of the particular Function Panel file.
		/// </summary>
		public static bool GetVersion (string filename, out int fpVersion) {
			fpVersion = 0;

			// Check for valid file.
			if (filename == null || filename == String.Empty || !System.IO.File.Exists (filename)) {
				return false;
			}
			
			bool retval = true;

			try {
				// Open the file.
				using (FileStream f = new FileStream (filename, FileMode.Open, FileAccess.Read)) {
					// Read in the version.
					f.Seek (4, SeekOrigin.Begin);
					byte [] vBytes = new byte[4];
					f.Read (vBytes, 0, 4);

					fpVersion = GetIntFromArray (vBytes);

					// Close the file.
					f.Close ();
				}
			}
			catch (Exception) {
				// Free the files.
				fpVersion = 0;
				retval = false;
			}

			return retval;
		}

		#region Private Helpers

		private static bool IsVxiPnpFunctionPanel (string s) {
			// Check for valid parameter.
			if (s == null || s == string.Empty) {
				return false;
			}

			// Check to make sure the string is long enough.
			if (s.Length < Config.VxiPnpPath.Length) {
				return false;
			}

			// Otherwise, compare the string.
			string temp = s.Substring (0, Config.VxiPnpPath.Length);
			return StringUtil.CompareNoCase (temp, Config.VxiPnpPath);
		}

		private static bool AddLibraryModule (string s, string module, out string name) {
			name = string.Empty;

			// Validate parameters.
			if (s == null || s == string.Empty || module == null || module == string.Empty) {
				return false;
			}

			bool rVal = true;
			string path = StringUtil.EnsureTrailingBackslash (Path.GetDirectoryName (s));
			name = path + module;

			// First try the path leading up to the calling file.
			if (!File.Exists (name)) {
				// Next, try the CVI bin directory.
				if (!NationalInstruments.VSDesigner.Utilities.IoUtil.FindFileInPath (Config.CVI.InstallDir, module, out name)) {
					// Then, try the VXI/pnp bin directory.
					if (!NationalInstruments.VSDesigner.Utilities.IoUtil.FindFileInPath (Config.VxiPnpPath, module, out name)) {
						name = string.Empty;
						rVal = false;
					}
				}
			}

			return rVal;
		}

		private static bool IsVersionSupported (int version) {
			return (version == FP_VERSION_4 || version == FP_VERSION_5);
		}

		private static int GetIntFromArray (byte [] b) {
			return ((b[0] << 24) +
				(b[1] << 16) +
				(b[2] << 8) +
				(b[3]));
		}

		#endregion

		#region Private Constants

		private const int FP_MAGIC_NUMBER = 1946026426;
		private const int FP_VERSION_4 = 4;
		private const int FP_VERSION_5 = 5;
		private const int FP_OFFSET_AUTOLOAD = 36;
		private const int FP_OFFSET_DESCRIPTION_4 = 84;
		private const int FP_OFFSET_DESCRIPTION_5 = 104;
		private const int FP_SIZE_DESCRIPTION = 41;

		#endregion

	}
}
