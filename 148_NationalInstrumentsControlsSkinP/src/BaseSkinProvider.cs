using System;

namespace NationalInstruments.Controls.SkinProviders
{
	/// <summary>
	/// A skin provider that provides full skins given a type
	/// </summary>
	public abstract class BaseSkinProvider : ISkinProvider
	{
		#region Private Functions

		/// <summary>
		/// Gets the assembly name of the given Type.
		/// </summary>
		/// <param name="t">Type whose assembly name is returned</param>
		/// <returns>The simple name of the assembly that holds the type</returns>
		private string GetAssemblyName(System.Type t)
		{
		    // FullName reads 'Name, Version=..., Culture=..., PublicKeyToken=...', so the text
		    // before the first comma is the simple assembly name.
		    return t.Assembly.FullName.Split(',')[0];
		}

		#endregion

		#region ISkinProvider implementation

		/// <summary>
		/// Returns the skin path for the given type in the direction specified
		/// The skin path points to a merged dictionary for a control type
		/// in a given direction
		/// </summary>
		/// <param name="t">The type of the control being requested</param>
		/// <param name="forSilverlight">Whether or not to provide the path for 
		/// silverlight or wpf</param>
		/// <returns>Path to the requeseted merged dictinary</returns>
		public string SkinPathFromType(System.Type t, bool forSilverlight)
		{
			string returnString;
			if (t == null)
			{
				// A null type yields an empty path instead of throwing, the same result as an
				// unsupported type.
				return string.Empty;
			}

			// No skin path is provided for selectors
			if (t == typeof (NationalInstruments.Controls.SelectorInfo))
			{
				return string.Empty;
			}

			// Skin paths are computed as follows, given the full name of the type 'NationalInstruments.Controls.Test.Numeric':

			// First, extract out some relevant info
			// We have the assembly name, e.g. 'NationalInstruments.Controls.Test'. Were the type is found.
			string assemblyName = GetAssemblyName(t);

			// Only handle our own assemblies
			if (!assemblyName.StartsWith("NationalInstruments.Controls.", System.StringComparison.Ordinal))
			{
				// The trailing dot in the prefix means an assembly named exactly
				// 'NationalInstruments.Controls' also gets no path.
				return string.Empty;
			}

			// The last part of the assembly name, e.g. 'Test'
			string[] assemblyNameParts = assemblyName.Split('.');
			string shortAssemblyName = assemblyNameParts[assemblyNameParts.Length - 1];
			
			// The class name is obvious. For us it is 'Numeric'
			string baseTypeName = t.ToString().Split('.')[t.ToString().Split('.').Length-1];

			// Build the actual path, note the prefixes and postfixes
			// When the assembly is NationalInstruments.Controls.Test and the postfix is 'Dark', we want the string 
			// "/NationalInstruments.Controls.SkinProviders.Test;component/DarkSkins/Numeric.Dark.WPF.xaml"
			returnString = AssemblyPrefix + shortAssemblyName + ComponentPrefix + Postfix +"Skins/"+ baseTypeName+"."+ Postfix;
			
			// Add the extension for the required direction
			if (forSilverlight)
			{
				returnString += ".SL.xaml";
			}
			else
			{
				returnString += ".WPF.xaml";
			}
			
			// Return the path the the Dictionary
			return (returnString);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The prefix for an assembly
		/// </summary>
		public string AssemblyPrefix
		{
			get
			{
				return "/NationalInstruments.Controls.SkinProviders.";
			}
		}
	
		/// <summary>
		/// The prefix before a within-assembly component 
		/// </summary>
		public string ComponentPrefix
		{
			get
			{
				return ";component/";
			}
		}
		
		/// <summary>
		/// The postfix -- tells us what control we are currently using
		/// </summary>
		public virtual string Postfix
		{
			// Derived providers override this to choose both the skin folder name and the
			// file-name suffix.
			get
			{
				return string.Empty;
			}
		}

		#endregion
	}
}
