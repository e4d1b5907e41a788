using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// The designer for Annotation.
	/// </summary>
	internal class AnnotationDesigner : ControlEntityDesigner
	{ 
		/// <summary>
		/// When a new Annotation control is dropped on the form, we want to set its caption text to
		/// be the same as its name.
		/// </summary>
		protected override void InitializeNewComponentCore(System.Collections.IDictionary defaultValues)
		{
			// Base defaults are applied first so the caption set below is not overwritten by them.
			base.InitializeNewComponentCore (defaultValues);

			NationalInstruments.UI.Annotation annotation = Component as NationalInstruments.UI.Annotation;
			// The caption is set only for an Annotation that has a site, since the component name
			// comes from the site.
			if(annotation != null && annotation.Site != null)
			{
				annotation.Caption = annotation.Site.Name;
			}
		}
	}
}
