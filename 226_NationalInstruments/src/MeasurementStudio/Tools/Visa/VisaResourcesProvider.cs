using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio.ParameterAssistant;
using NationalInstruments.VisaNS;
using System.Resources;
using System.Reflection;
using System.CodeDom;

namespace NationalInstruments.MeasurementStudio.Tools.Visa {
	/// <summary>
	/// Represents a provider which permits selection of a VISA resource.
	/// </summary>
	public class VisaResourcesProvider : ExpandableProvider {
		/// <summary>
		/// The resource string used to find GPIB resources.
		/// </summary>
        private const string _GpibSearchString = "GPIB?*";

		/// <summary>
		/// The name of the GPIB icon resource.
		/// </summary>
		private const string _GpibIcon = "NationalInstruments.MeasurementStudio.Tools.Visa.Images.GpibResource.ico";

		/// <summary>
		/// The resource string used to find VXI resources.
		/// </summary>
        private const string _VxiSearchString = "VXI?*";

		/// <summary>
		/// The name of the VXI icon resource.
		/// </summary>
		private const string _VxiIcon = "NationalInstruments.MeasurementStudio.Tools.Visa.Images.VxiResource.ico";

		/// <summary>
		/// The resource string used to find PXI resources.
		/// </summary>
        private const string _PxiSearchString = "PXI?*";

		/// <summary>
		/// The name of the PXI icon resource.
		/// </summary>
		private const string _PxiIcon = "NationalInstruments.MeasurementStudio.Tools.Visa.Images.PxiResource.ico";

		/// <summary>
		/// The resource string used to find ASRL resources.
		/// </summary>
        private const string _AsrlSearchString = "ASRL?*";

		/// <summary>
		/// The name of the ASRL icon resource.
		/// </summary>
		private const string _AsrlIcon = "NationalInstruments.MeasurementStudio.Tools.Visa.Images.AsrlResource.ico";

		/// <summary>
		/// The resource string used to find USB resources.
		/// </summary>
        private const string _UsbSearchString = "USB?*";

		/// <summary>
		/// The name of the USB icon resource.
		/// </summary>
		private const string _UsbIcon = "NationalInstruments.MeasurementStudio.Tools.Visa.Images.UsbResource.ico";

		/// <summary>
		/// Each field stays null when that bus's constructor throws. GetProperties checks for null
		/// before using one.
		/// </summary>
		private ResourceProvider _gpibProvider;
		private ResourceProvider _vxiProvider;
		private ResourceProvider _pxiProvider;
		private ResourceProvider _asrlProvider;
		private ResourceProvider _usbProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="VisaResourcesProvider"/> class.
		/// </summary>
		public VisaResourcesProvider() {
			// Each bus gets its own try so one failure, such as no instruments on that bus or a
			// missing icon, drops only that bus and the rest still build. Any exception leaves the
			// field null.
			try {
				_asrlProvider = new ResourceProvider(Resources.AsrlProvider_Name, Resources.AsrlProvider_Description, _AsrlSearchString, _AsrlIcon, Resources.AsrProvider_HelpKeyword);
			} catch (Exception) { }

			try {
				_gpibProvider = new ResourceProvider(Resources.GpibProvider_Name, Resources.GpibProvider_Description, _GpibSearchString, _GpibIcon, Resources.GpibProvider_HelpKeyword);
			} catch (Exception) { }

			try {
				_pxiProvider = new ResourceProvider(Resources.PxiProvider_Name, Resources.PxiProvider_Description, _PxiSearchString, _PxiIcon, Resources.PxiProvider_HelpKeyword);
			} catch (Exception) { }

			try {
				_vxiProvider = new ResourceProvider(Resources.VxiProvider_Name, Resources.VxiProvider_Description, _VxiSearchString, _VxiIcon, Resources.VxiProvider_HelpKeyword);
			} catch (Exception) { }

			try {
				_usbProvider = new ResourceProvider(Resources.UsbProvider_Name, Resources.UsbProvider_Description, _UsbSearchString, _UsbIcon, Resources.UsbProvider_HelpKeyword);
			} catch (Exception) { }
		}

		/// <summary>
		/// The display name comes from the localized resources and follows Resources.Culture when
		/// that is set.
		/// </summary>
		public override string Name {
			get { return Resources.VisaProvider_Name;}
		}
		/// <summary>
		/// Only buses whose provider was built are listed, in the fixed order serial, GPIB, PXI,
		/// VXI, USB. If every constructor failed, the collection is empty.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties() {
			var pdc = new PropertyDescriptorCollection(null);
			if (_asrlProvider != null) {
				pdc.Add(_asrlProvider.Descriptor);
			}
			if (_gpibProvider != null) {
				pdc.Add(_gpibProvider.Descriptor);
			}
			if (_pxiProvider != null) {
				pdc.Add(_pxiProvider.Descriptor);
			}
			if (_vxiProvider != null) {
				pdc.Add(_vxiProvider.Descriptor);
			}
			if (_usbProvider != null) {
				pdc.Add(_usbProvider.Descriptor);
			}
			return pdc;
		}

		/// <summary>
		/// Represents a provider which lists the VISA resources of one interface type.
		/// </summary>
		private class ResourceProvider : ItemListProvider {
			private string _searchString;
			private string _icon;
			private string _helpKeyword;
			private string _resource;
			protected SingleIconItemListEditor _editor;
			private string[] _resources;
			private ResourceProviderConverter _converter;

			/// <summary>
			/// Initializes a new instance of the <see cref="ResourceProvider"/> class.
			/// </summary>
			public ResourceProvider(string name, string description, string searchString, string icon, string helpKeyword) {
				Name = name;
				_searchString = searchString;
				_icon = icon;
				_helpKeyword = helpKeyword;
				Description = description;
				_resource = string.Empty;
				// The icon is read from an embedded manifest resource, so the name must match the
				// resource's namespace-qualified path exactly.
				using (Stream stream = GetType().Assembly.GetManifestResourceStream(IconResourceName)) {
					_editor = new SingleIconItemListEditor(this, new Icon(stream));
					stream.Close();
				}
				// The search runs once, at construction. Instruments attached later do not appear
				// until a new provider is created.
				_resources = NationalInstruments.VisaNS.ResourceManager.GetLocalManager().FindResources(_searchString);
				foreach (string resource in _resources) {
					_editor.Items.Add(resource);
				}
				// Defaults the selection to the first address found. An empty result makes this
				// throw, so the constructor fails and the outer catch leaves that bus's field
				// null.
				Value = _resources[0];
				// The converter shares the same array as Values, so the editor list, Values and
				// the grid's standard values all show the same addresses.
				_converter = new ResourceProviderConverter(_resources);
				Init();
			}

			public override string CppExpression {
				get { return CreateExpression(); }
			}

			public override string CSharpExpression {
				get { return CreateExpression(); }
			}

			public override UITypeEditor Editor {
				get { return _editor; }
			}

			public override object Value {
				get { return _resource; }
				// A null assignment is ignored and keeps the previous selection. Any other object
				// is stored as its string form.
				set {
					if (value != null) {
						_resource = value.ToString();
					}
				}
			}

			public override string VisualBasicExpression {
				get { return CreateExpression(); }
			}

			public override TypeConverter Converter {
				get { return _converter; }
			}

			public override string HelpKeyword {
				get { return _helpKeyword; }
			}

			/// <summary>
			/// Gets the name of the manifest resource holding the icon.
			/// </summary>
			protected virtual string IconResourceName {
				get { return _icon; }
			}

			public override ICollection Values {
				get {
					// Returns an empty array instead of null so callers can always enumerate the
					// values.
					if (_resources != null) {
						return _resources;
					}
					return new string[0];
				}
			}

			/// <summary>
			/// The user may pick only addresses found by the search, never free text. The
			/// converter's exclusive flag keeps this rule in the property grid too.
			/// </summary>
			public override bool ValuesExclusive {
				get { return true; }
			}

			private string CreateExpression() {
				// The same quoted form serves C++, C# and Visual Basic. For example, a selection
				// of GPIB0::1::ALRIREN becomes "GPIB0::1::ALRIREN" with the quotes included. The
				// address is inserted as is, with no escaping.
				return string.Format(Config.ExpFormat, _resource);
			}

			/// <summary>
			/// Converts the resource value using a fixed list of standard values.
			/// </summary>
			protected class ResourceProviderConverter : TypeConverter {
				private string[] _values;

				public ResourceProviderConverter(string[] v) {
					_values = v;
				}

				/// <summary>
				/// Virtual so a subclass can supply a different list. GetStandardValues reads
				/// through this property, not through the field.
				/// </summary>
				public virtual string[] SampleResources {
					get { return _values; }
				}

				public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
					return true;
				}

				public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
					return new StandardValuesCollection(SampleResources);
				}

				public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
					return true;
				}
			}
		}
	}

	/// <summary>
	/// Internal helper class holding expression formats.
	/// </summary>
	internal static class Config {
		/// <summary>
		/// The format of an expression holding a quoted resource string.
		/// </summary>
		public const string ExpFormat = @"""{0}""";
	}
}
