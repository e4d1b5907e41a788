using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// A probe factory that can display SMEmbeddedImageSource typed values.
	/// </summary>
	[ExportProbeFactory(Identifier)]
	public class SMEmbeddedImageSourceProbeFactory : IDataViewFactory
	{
		/// <summary>
		/// A string used to uniquely identify the data view.
		/// </summary>
		public const string Identifier = "SMEmbeddedImageSource";

		String IDataViewFactory.Identifier
		{
			get { return Identifier; }
		}

		/// <summary>
		/// Returns a small image to represent the data view.
		/// </summary>
		public ImageSource SmallImage
		{
			get { return null; }
		}

		/// <summary>
		/// Returns a large image to represent the data view.
		/// </summary>
		public ImageSource LargeImage
		{
			get { return null; }
		}

		/// <summary>
		/// Get the weight of this probe
		/// </summary>
		/// <param name="type">
		/// The type of the data being displayed.
		/// </param>
		/// <param name="info">
		/// The IDataElementInfo object for the element being displayed.
		/// </param>
		/// <returns>The weight of this probe.</returns>
		public double GetWeight(ValriTor type, IDataElementInfo info)
		{
			// Every call returns the same weight; neither the type nor the element info changes
			// it.
			return 0.9;
		}

		/// <summary>
		/// Returns the name of the probe.
		/// </summary>
		/// <param name="type">
		/// The type of the data being displayed.
		/// </param>
		/// <param name="info">
		/// The IDataElementInfo object for the element being displayed.
		/// </param>
		public String GetName(ValriTor type, IDataElementInfo info)
		{
			return DataViewerStrings.SMEmbeddedImageSourceDataViewerTitle;
		}

		/// <summary>
		/// Determines if the data view can display a given type of object.
		/// </summary>
		/// <param name="type">
		/// The type of data to display.
		/// </param>
		/// <param name="info">
		/// The IDataElementInfo for the element being probed.
		/// </param>
		public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
		{
			// Only class types can match; any other type gets no support without the type lookup.
			if (type.IsClass())
			{
				// The probed type is compared with modifiers ignored, so a modified form of
				// SMEmbeddedImageSource still gets full support.
				var overhangImageDataType = PFTypes.TypeToValriTor(typeof (SMEmbeddedImageSource));
				if (type.EqualsWithoutModifiers(overhangImageDataType))
				{
					return DataViewSupportLevel.Full;
				}
			}
			return DataViewSupportLevel.None;
		}

		/// <summary>
		/// Creates an instance of the data view.
		/// </summary>
		/// <param name="type">
		/// The type of the object to display.
		/// </param>
		/// <param name="info">
		/// The IDataElementInfo object of the element being probed.
		/// </param>
		public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
		{
			return new SMEmbeddedImageSourceDataView();
		}
	}

	/// <summary>
	/// Class representing the DataView UI.
	/// </summary>
	public class SMEmbeddedImageSourceDataView : IDataView
	{
		private Image _view;

		/// <summary>
		/// Gets the root object of the control.
		/// </summary>
		public PlatformVisual View
		{
			get { return _view; }
		}

		/// <summary>
		/// The width of the DataView.
		/// </summary>
		public double Width
		{
			get { return _view.Width; }
			// The value is narrowed to float before being stored, so precision beyond single
			// precision is lost.
			set { _view.Width = (float) value; }
		}

		/// <summary>
		/// The height of the DataView.
		/// </summary>
		public double Height
		{
			get { return _view.Height; }
			set { _view.Height = (float) value; }
		}

		/// <summary>
		/// The minimum width of the DataView.
		/// </summary>
		public double MinWidth
		{
			get { return _view.MinWidth; }
			set { _view.MinWidth = value; }
		}

		/// <summary>
		/// The minimum height of the DataView.
		/// </summary>
		public double MinHeight
		{
			get { return _view.MinHeight; }
			set { _view.MinHeight = value; }
		}

		/// <summary>
		/// Initializes a new instance of the SMEmbeddedImageSourceDataView class.
		/// </summary>
		public SMEmbeddedImageSourceDataView()
		{
			var image = new Image();
			// The minimum size comes from SMDataViewerProperty, so both probe views share the same
			// lower bound.
			image.MinWidth = SMDataViewerProperty.MinWidth;
			image.MinHeight = SMDataViewerProperty.MinHeight;
			_view = image;

			// The binding has no path, so it binds to the whole DataContext, which is the probed
			// value, and the converter turns it into an image source.
			_view.SetBinding(Image.SourceProperty, new Binding
				{ 
					Mode = BindingMode.OneWay,
					Converter = new SMEmbeddedImageSourceConverter()
				});

			// Uniform stretch keeps the image's aspect ratio while it fills the view.
			image.Stretch = Stretch.Uniform;
		}

		private class SMEmbeddedImageSourceConverter : IValueConverter
		{
			public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
			{
				// A null value clears the image; any other value is cast directly, so a differently
				// typed value throws here.
				if (value == null)
				{
					return null;
				}
				return ((SMEmbeddedImageSource)value).CreateImage().Image;
			}

			public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
			{
				// The binding is one way, so the conversion back is never needed.
				throw new NotSupportedException();
			}
		}
	}
}
