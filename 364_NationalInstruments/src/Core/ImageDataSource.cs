using System.Windows.Media;
using System.Xml;
using System.Xml.Serialization;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Nine grid source backed by an image.
    /// </summary>
    public class ImageDataSource : NineGridSource
    {
        #region Fields

        /// <summary>
        /// Image
        /// </summary>
        private ImageSource _image;

        /// <summary>
        /// This is used to hold the data as read from xml. We only create the image
        /// source when we need to.
        /// </summary>
        private string _imageData;

        #endregion

        #region Properties

        /// <summary>
        /// Stretch behavior
        /// </summary>
        [XmlAttribute]
        public SMStretch Stretch
        {
            get;
            set;
        } = SMStretch.Uniform;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ImageDataSource() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="image">Base image</param>
        public ImageDataSource(ImageSource image)
        {
            _image = image;
        }

        #endregion

        #region PostParseFixup

        /// <summary>
        /// Supports the object creation process
        /// </summary>
        protected internal override void PostParseFixup()
        {
            base.PostParseFixup();

            // The decoded image is built only after parsing and only when none was set directly.
            // Setting Image clears _imageData.
            if (!string.IsNullOrEmpty(_imageData) && Image == null)
            {
                Image = (ImageSource)PlatformImage.CreateFromXml(_imageData);
            }
        }
        #endregion

        #region Nine grid inset source
        
        /// <summary>
        /// Create a new ImageDataSource instance from the current instance
        /// </summary>
        /// <returns>New 9 grid image data source</returns>
        protected override NineGridSource Create()
        {
            return new ImageDataSource();
        }

        #endregion

        #region Image

        /// <summary>
        /// Image
        /// </summary>
        [XmlIgnore]
        public ImageSource Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
                _imageData = null;
            }
        }

        /// <summary>
        /// Image data
        /// </summary>
        [XmlElement("ImageData")]
        public XmlCDataSection ImageData
        {
            get
            {
                // We will serialize the image to xml if we need to create the data
                if (string.IsNullOrEmpty(_imageData) && Image != null)
                {
                    var platformImage = new PlatformImage(Image);
                    _imageData = platformImage.WriteToString();
                }

                var document = new XmlDocument();
                // With no image and no data, the CDATA section is built from null.
                var section = document.CreateCDataSection(_imageData);
                return section;
            }
            set
            {
                // Setting the data drops the current image; PostParseFixup rebuilds it later. A
                // null section throws here.
                _imageData = value.Value;
                _image = null;
            }
        }
        #endregion

        /// <summary>
        /// Clones the current object.
        /// </summary>
        /// <param name="clone">The clone of the current object.</param>
        public override void CopyToClone(NineGridSource clone)
        {
            base.CopyToClone(clone);
            var imageSourceClone = (ImageDataSource)clone;
            imageSourceClone.Prototype = this;
            // This order matters. Setting ImageData clears the clone's image, and setting Image
            // afterwards clears the clone's data. The clone ends up holding the image, not the
            // cached string.
            imageSourceClone.ImageData = ImageData;
            imageSourceClone.Stretch = Stretch;
            imageSourceClone.Image = Image;
        }
    }
}
