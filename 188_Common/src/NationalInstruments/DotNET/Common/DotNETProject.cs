#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

using EnvDTE;
using VSLangProj;

namespace NationalInstruments.DotNET.Common
{
	/// <summary>
	/// Summary description for DotNETProject.
	/// </summary>
	[CLSCompliant(false)]
	public class DotNETProject :
		NationalInstruments.VSDesigner.VS.VsProject
	{
		#region Constructor

		public DotNETProject(Project project) : base(project)
		{
			m_Regex = new Regex(@Resources.GetReference_NI());
		}
				
		#endregion
		
		#region Public Property
		/// <summary>
		/// Get a list of the vendor's reference names added to the project object
		/// </summary>
		public StringCollection NIReferences
		{
			get
			{
				StringCollection result = new StringCollection();
				foreach(Reference r in VSProject.References)
				{
					if(m_Regex.IsMatch(r.Name))
					{
						result.Add(r.Name);
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Get a list of the vendor's references added to the project object
		/// </summary>
		public ArrayList NIReferenceList
		{
			get
			{
				ArrayList result = new ArrayList();
				foreach(Reference r in VSProject.References)
				{
					if(m_Regex.IsMatch(r.Name))
					{
						result.Add(r);
					}
				}
				return result;
			}
		}
		#endregion
		#region Private Data

		// Regular expression to match all of the vendor's references.
		private Regex m_Regex = null;
		#endregion
	}
}
