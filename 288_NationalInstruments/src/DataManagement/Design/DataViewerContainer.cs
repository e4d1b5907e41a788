using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    // Written new (351's LVControlDataView, the data view of a control that shows a probe's value, derives from it): a data
    // view that holds the visual its subclass makes (ActualView) and sizes it as the data viewer asks.

    /// <summary>
    /// A data view whose visual is made by its subclass: it shows <see cref="ActualView"/> and passes its sizes on to it.
    /// </summary>
    public class DataViewerContainer : IDataView
    {
        private PlatformVisual _actualView = PlatformVisual.NullVisual;
        private double _width = double.NaN;
        private double _height = double.NaN;
        private double _minWidth;
        private double _minHeight;

        /// <summary>Gets or sets the visual that shows the data (it takes the sizes set on the container).</summary>
        public PlatformVisual ActualView
        {
            get
            {
                return _actualView;
            }

            set
            {
                _actualView = value;
                ApplySizes();
            }
        }

        /// <inheritdoc />
        public PlatformVisual View => ActualView;

        /// <inheritdoc />
        public double Width
        {
            get { return _width; }
            set { _width = value; ApplySizes(); }
        }

        /// <inheritdoc />
        public double Height
        {
            get { return _height; }
            set { _height = value; ApplySizes(); }
        }

        /// <inheritdoc />
        public double MinWidth
        {
            get { return _minWidth; }
            set { _minWidth = value; ApplySizes(); }
        }

        /// <inheritdoc />
        public double MinHeight
        {
            get { return _minHeight; }
            set { _minHeight = value; ApplySizes(); }
        }

        /// <summary>
        /// Gives the name controls inside a container the name-control provider that serves the data's resources, when
        /// there is one (the controls find it on their container, as at run time).
        /// </summary>
        /// <param name="nameControlProviderProxy">The provider, or null.</param>
        /// <param name="container">The element that holds the name controls.</param>
        protected void SetNameControlProviderToNameControlContainerIfNecessary(INameControlProviderProxy nameControlProviderProxy, UIElement container)
        {
            if (nameControlProviderProxy != null && container != null)
            {
                NameControlProviderRuntimeHelper.SetNameProvider(container, new List<INameControlProviderProxy> { nameControlProviderProxy });
            }
        }

        private void ApplySizes()
        {
            var element = _actualView.AsFrameworkElement;
            if (element == null)
            {
                return;
            }
            element.Width = _width;
            element.Height = _height;
            element.MinWidth = _minWidth;
            element.MinHeight = _minHeight;
        }
    }
}
