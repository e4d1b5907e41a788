using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Reference Type data view factory.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1720", Justification = "String is not a keyword here.")]
    [ExportProbeFactory(Identifier)]
    public class ReferenceTypeDataViewFactory : IDataViewFactory
    {
        /// <summary>
        /// Identifier of this data view factory class.
        /// </summary>
        public const string Identifier = "IsReferenceType";

        /// <summary>
        /// Gets the identifier for this data view.  The identifier is used for serialization,
        ///  to identify the data view associated with a particular data type.
        /// </summary>
        string IDataViewFactory.Identifier
        {
            // Explicit implementation returns the same constant the export attribute registers,
            // keeping serialization and discovery in agreement.
            get { return Identifier; }
        }

        /// <summary>
        /// Gets the small image for this data view.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "String refers to a textual glyph")]
        public ImageSource SmallImage
        {
            // No images are supplied; callers have to cope with a null image.
            get { return null; }
        }

        /// <summary>
        /// Gets the large image for this data view.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "String refers to a textual glyph")]
        public ImageSource LargeImage
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the weighting of this data view.
        /// </summary>
        /// <param name="type">Type of data to be displayed.</param>
        /// <param name="info">Information about that data.</param>
        /// <returns>Weighting for data view.</returns>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // Fixed weight regardless of type or info; it only orders this view against other
            // factories.
            return 0.905;
        }

        /// <summary>
        /// Gets the name for this data view.
        /// </summary>
        /// <returns>Name of the data view.</returns>
        /// <param name="type">Type of data to be displayed.</param>
        /// <param name="info">Information about that data.</param>
        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.ReferenceObjectTitle;
        }

        /// <summary>
        /// Returns true if this view factory represents the given data type.
        /// </summary>
        /// <param name="type">Type of data to be displayed.</param>
        /// <param name="info">Information about that data.</param>
        /// <returns>The support level for the given data type.</returns>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Every reference type is claimed as Best support and all other types get None.
            if (type.IsReferenceType())
            {
                return DataViewSupportLevel.Default;
            }
            return DataViewSupportLevel.None;
        }

        /// <summary>
        /// Creates a new reference type data view..
        /// </summary>
        /// <param name="type">Type of data to be displayed.</param>
        /// <param name="info">Information about that data.</param>
        /// <returns>Returns the new view.</returns>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            // Type and info are ignored; the view displays whatever value its binding receives.
            return new ReferenceTypeDataView();
        }
    }

    /// <summary>
    /// The reference type data view class.
    /// </summary>
    public class ReferenceTypeDataView : IDataView
    {
        private readonly FrameworkElement _view;

        /// <summary>
        /// Reference type data view constructor.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "textBox gets put into _view.")]
        public ReferenceTypeDataView()
        {
            var textBox = new TextBox();
            textBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            textBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            textBox.BorderThickness = new Thickness(0);
            textBox.TextWrapping = TextWrapping.Wrap;
            textBox.IsReadOnly = true;
            textBox.MaxWidth = 200.0;
            textBox.MaxHeight = 200.0;
            textBox.MinWidth = 100.0;
            textBox.MinHeight = 20.0;
            // The binding has no path, so it shows the DataContext itself converted to a string,
            // one-way because the box is read-only.
            textBox.SetBinding(TextBox.TextProperty, new Binding() { Mode = BindingMode.OneWay, Converter = new ValueToStringConverter() });
            textBox.Resources = new ResourceDictionary();
            textBox.VerticalAlignment = VerticalAlignment.Top;
            textBox.Background = Brushes.Transparent;
            // Size bounds keep the box between 100x20 and 200x200; scroll bars handle longer text.
            _view = textBox;
        }

        /// <summary>
        /// Gets the view of this data view.
        /// </summary>
        public PlatformVisual View
        {
            // Returned through PlatformVisual; the stored FrameworkElement is used as one
            // directly.
            get { return _view; }
        }

        /// <summary>
        /// Gets or sets the width of the view.
        /// </summary>
        public double Width
        {
            get { return _view.Width; }
            set { _view.Width = value; }
        }

        /// <summary>
        /// Gets or sets the height of the view.
        /// </summary>
        public double Height
        {
            get { return _view.Height; }
            set { _view.Height = value; }
        }

        /// <summary>
        /// Gets or sets the minimum width of the view.
        /// </summary>
        public double MinWidth
        {
            get { return _view.MinWidth; }
            set { _view.MinWidth = value; }
        }

        /// <summary>
        /// Gets or sets the minimum height of the view.
        /// </summary>
        public double MinHeight
        {
            get { return _view.MinHeight; }
            set { _view.MinHeight = value; }
        }
    }
}
