using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Resources;
using System.Globalization;

namespace NationalInstruments.Controls.Tables.View {
	#pragma warning disable 1591

	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[DebuggerNonUserCode]
	public class LocalizedResources {
		
		private static ResourceManager resourceMan;
		
		private static CultureInfo resourceCulture;
		
		internal LocalizedResources() {
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					ResourceManager temp = new ResourceManager("NationalInstruments.SCT.Resources.LocalizedResources", typeof(LocalizedResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		public static double AllCapsHeaderFontSize {
			get {
				return ((double)(ResourceManager.GetObject("AllCapsHeaderFontSize", resourceCulture)));
			}
		}
	}
	#pragma warning restore 1591
}
