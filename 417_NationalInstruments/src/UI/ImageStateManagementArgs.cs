using System.Drawing;
using System.Web;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Contains information about the image state being saved.
	/// </summary>
	public class ImageStateManagementArgs : StateManagementArgs
	{
		private Image m_image = null;
		private ImageType m_imageType = null;
		private bool m_createUniqueUrl = false;

		/// <include file='inc/ImageStateManagementArgs.xml' path='docs/Ctor[@name="default"]/*'/>
		/// <param name="context"><see cref="System.Web.HttpContext"/> of the current request being processed. If this is null, this method gets the <see cref="System.Web.HttpContext.Current"/>.</param>
		/// <param name="stateId">Id for the state being saved.</param>
		/// <param name="image">The image for the state being saved.</param>
		/// <param name="imageType">Save the image in the specified format.</param>
		/// <param name="createUniqueUrl">False to create a url that can be cached. True to create a unique url.</param>
		public ImageStateManagementArgs(HttpContext context, string stateId, Image image, ImageType imageType, bool createUniqueUrl)
			: base(context, stateId)
		{
			// The image and the format are checked here, so Image and ImageType never return null.
			if (image == null)
				throw ExceptionBuilderBase.ArgumentNull("image");
			// The cast to object forces a reference null check and skips any == operator that the
			// type might define.
			if ((object)imageType == null)
				throw ExceptionBuilderBase.ArgumentNull("imageType");

			m_image = image;
			m_imageType = imageType;
			// When this is false, the state may be served from a URL that is cached; when true,
			// every save gets a distinct URL.
			m_createUniqueUrl = createUniqueUrl;
		}

		/// <summary>
		/// Gets the image for the state being saved.
		/// </summary>
		public Image Image
		{
			get { return m_image; }
		}

		/// <summary>
		/// Gets the format in which the image is saved.
		/// </summary>
		public ImageType ImageType
		{
			get { return m_imageType; }
		}

		/// <summary>
		/// Gets True to create a unique url for the image, otherwise False to create a url that can be cached.
		/// </summary>
		public bool CreateUniqueUrl
		{
			get { return m_createUniqueUrl; }
		}
	}
}
