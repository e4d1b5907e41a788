using System.Windows.Media;
using System.IO;
using System.Xml;
using SharpVectors.Renderers.Wpf;
using SharpVectors.Converters;
using SharpVectors.Dom;

namespace NationalInstruments.Core
{

   /// <summary>
   /// An <see cref="EmbeddedDrawingImage"/> represents an SVG drawing that is embedded as a string. 
   /// </summary>
   public sealed class EmbeddedDrawingImage : SMEmbeddedImageSource
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="EmbeddedDrawingImage" /> class
      /// <paramref name="svgData" /> contains a string representation of an SVG 
      /// drawing. 
      /// </summary>
      /// <param name="svgData">SVG data string.</param>
      public EmbeddedDrawingImage(string svgData) : base(svgData)
      {
         UpdateDrawing();
      }


      /// <summary>
      /// Gets the converted <see cref="Drawing" />.
      /// </summary>
      public Drawing Drawing { get; private set; }

      /// <inheritdoc/>
      public override PlatformImage CreateImage()
      {
         return PlatformImage.CreateFromDrawing(Drawing);
      }

      /// <summary>
      /// Converts the SVG data to a frozen drawing.
      /// </summary>
      private void UpdateDrawing()
      {
         try
         {
            WpfDrawingSettings _settings = new WpfDrawingSettings();
            // A neutral culture keeps number parsing in the SVG independent of the user's locale,
            // for example the decimal separator.
            _settings.CultureInfo = _settings.NeutralCultureInfo;

            using (var stream = new StringReader(ImageData))
            using (var converter = new FileSvgReader(_settings))
            {
               converter.SaveXaml = false;
               converter.SaveZaml = false;
               var drawing = converter.Read(stream);
               // Freezing makes the drawing read-only and usable from threads other than the one
               // that created it. The drawing is stored only after a successful read.
               drawing.Freeze();
               Drawing = drawing;
            }
         }
         catch (DomException ex)
         {
            // SVG DOM errors are rethrown as XmlException with the original as the inner
            // exception. Other exceptions pass through unchanged, and Drawing stays null when any
            // exception is raised.
            throw new XmlException("The SVG file is not supported to convert", ex);
         }
      }
   }
}
