namespace NationalInstruments.SourceModel.Designer
{
	#region Namespaces

	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;
	using NationalInstruments.Core;
	using VisualCollection = System.Windows.Media.VisualCollection;
	#endregion

	/// <summary>
	/// Adorns the currently selected DesignerTool with an Image.
	/// </summary>
	public class DesignerPaletteImageAdorner : Adorner
	{
		#region Private members

		private const Double MaxWidthHeight = 32;
		private VisualCollection _visualChildren;
		private Image _image;
		/// <summary>
		/// Size the image is measured to after its first measure; capped at MaxWidthHeight in each
		/// direction.
		/// </summary>
		private Size _availableSize = new Size(MaxWidthHeight, MaxWidthHeight);
		private Point _offset;
		private Boolean _firstMeasure = true;

		#endregion

		/// <summary>
		/// Initializes a new instance of the DesignerPaletteImageAdorner class.
		/// </summary>
		/// <param name="adornedElement">The AdornedElement which represents the FrameworkElement being adorned.</param>
		public DesignerPaletteImageAdorner(UIElement adornedElement) : base(adornedElement)
		{
			//Create the image
			_visualChildren = new VisualCollection(this);
			_image = new Image();
			_visualChildren.Add(_image);
		}

		/// <summary>
		/// Gets or sets the position of the adorner relative to the window that it being adorned.
		/// </summary>
		public Point Position
		{
			get { return _offset; }
			set
			{
				_offset = value;
				UpdatePosition();
			}
		}

		#region Private methods

		private void UpdatePosition()
		{
			AdornerLayer layer = this.Parent as AdornerLayer;

			if (layer != null)
			{
				// Asks the layer to re-lay out the adorner so ArrangeOverride uses the new offset.
				layer.Update(AdornedElement);
			}         
		}

		#endregion

		#region Public methods

		public void SetImagePath(String imagePath)
		{
			Uri uri = null;
			
			// A path that is not a valid URI is ignored and the previous image stays.
			if (Uri.TryCreate(imagePath, UriKind.RelativeOrAbsolute, out uri))
			{
				var bitmap = new BitmapImage(uri);
				_image.Source = bitmap;
				_image.Stretch = Stretch.None;
				// A new image must be measured again to decide whether it needs scaling.
				_firstMeasure = true;
			}
		}

		protected override int VisualChildrenCount
		{
			get { return _visualChildren.Count; }
		}

		protected override Visual GetVisualChild(int index)
		{
			return _visualChildren[index];
		}

		#region protected override methods

		/// <summary>
		/// Measures an Adorner to size itself before it is displayed to its parent's screen.
		/// </summary>
		/// <remarks>
		/// If the image's height or width is greater than 32, then we set the stretch property on the image.
		/// Otherwise, we just use its desired width and height as the measure property.
		/// </remarks>
		/// <param name="availableSize">Specifies the available size that a parent element can allocate for a child element.</param>
		/// <returns>Returns the method's override to return the size that this element determines it requires during layout.</returns>
		protected override Size MeasureOverride(Size availableSize)
		{
			//Get the icon's width and height only on first measure.
			if (_firstMeasure)
			{
				_firstMeasure = false;
				// The first measure uses the full available size with Stretch.None to get the
				// natural size.
				_image.Measure(availableSize);
				var size = _image.DesiredSize;
				
				//If larger than 32, we need to resize the image.
				if (size.Width > MaxWidthHeight || _image.DesiredSize.Height > MaxWidthHeight)
				{
					// Larger images are scaled down uniformly into a 32 by 32 box, so a 64 by 48
					// icon shows at 32 by 24.
					_image.Stretch = Stretch.Uniform;
					_availableSize = new Size(MaxWidthHeight, MaxWidthHeight);
				}
				else
				{
					// Smaller images keep their natural size, so a 16 by 16 icon stays 16 by 16.
					_availableSize = _image.DesiredSize;
				}                
			}

			_image.Measure(_availableSize);
			return _image.DesiredSize;
		}

		/// <summary>
		/// Arranges an Adorner by setting the final size and positioning of its child 
		/// Adorner.
		/// </summary>
		/// <remarks>
		/// Position is determined by the Position property.
		/// </remarks>
		/// <param name="finalSize">Specifies the final size that an element should use to position 
		/// its child elements.</param>
		/// <returns>The actual size that is used after the element is arranged in layout.</returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// Position moves only the image; the adorner itself still takes the whole final size.
			_image.Arrange(new Rect(_offset, _availableSize));
			return finalSize;
		}

		#endregion

		#endregion
	}
}
