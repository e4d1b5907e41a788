/*
 * Each test saves an 8-by-6 bitmap filled with one colour through SaveImage, which returns the URL
 * the state management gives back. It then requests a URL through Get and inspects the headers and
 * body that the TestRequest recorded. A saved image is found again from the Id and State query
 * values, so a wrong Id, an unknown broker or a missing State gives an empty body rather than an
 * exception.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;
using Xunit;

namespace NationalInstruments.UI.WebForms.Tests
{
	// The image handler's reply to a request for a control's image: the image is kept the way a control keeps it
	// when it renders (DynamicWebImage.Render: the image state management saves it and gives back its URL), and the
	// request for that URL goes through the handler's own ProcessRequest.
	public class ImageStateHandlerTests
	{
		/// <summary>
		/// The context is a request for Default.aspx, and the control is named Graph1 with a
		/// five-minute absolute cache expiry. ServerCache is used unless another management is
		/// passed.
		/// </summary>
		private static string SaveImage(string stateId, bool uniqueUrl, Color color, ImageStateManagement management = null)
		{
			HttpContext context = new HttpContext(new TestRequest("Default.aspx"));
			StateManagementContext control = StateManagementContext.CreateContext(context, "Graph1", stateId, CacheExpirationMode.Absolute, TimeSpan.FromMinutes(5));
			using (Bitmap image = new Bitmap(8, 6))
			{
				using (Graphics g = Graphics.FromImage(image))
				{
					g.Clear(color);
				}
				return (management ?? ImageStateManagement.ServerCache).Save(control, new ImageStateManagementArgs(context, stateId, image, ImageType.Png, uniqueUrl));
			}
		}

		private static TestRequest Get(string url)
		{
			TestRequest request = new TestRequest(url);
			HttpContext context = new HttpContext(request);
			// Flush pushes the buffered reply through to the TestRequest, where the status,
			// headers and body are recorded.
			new ImageStateHandler().ProcessRequest(context);
			context.Response.Flush();
			return request;
		}

		[Fact]
		public void TheHandlerServesTheSavedImageAtItsUrlUncached()
		{
			string url = SaveImage("state-1", false, Color.Red);
			Assert.StartsWith(ImageStateHandler.HandlerPath + "?Id=state-1", url);

			TestRequest reply = Get(url);

			// Content-Type may carry a charset, so only the part before the first ';' is compared.
			Assert.Equal("image/png", reply.Headers["Content-Type"].Split(';')[0]);
			Assert.Contains("no-cache", reply.Headers["Cache-Control"]);
			using (Bitmap served = new Bitmap(new MemoryStream(reply.Body)))
			{
				Assert.Equal(new Size(8, 6), served.Size);
				// A pixel inside the image must still have the colour it was cleared to, showing
				// the bytes served are the image that was saved.
				Assert.Equal(Color.Red.ToArgb(), served.GetPixel(3, 3).ToArgb());
			}
		}

		[Fact]
		public void AUniqueUrlKeepsTheDefaultCachePolicy()
		{
			string url = SaveImage("state-2", true, Color.Blue);
			Assert.Contains("&Uid=", url);

			TestRequest reply = Get(url);

			Assert.NotEmpty(reply.Body);
			// Passes whether Cache-Control is absent or is present without no-cache.
			Assert.False(reply.Headers.ContainsKey("Cache-Control") && reply.Headers["Cache-Control"].Contains("no-cache"));
		}

		[Fact]
		public void AnUnknownStateOrBrokerGetsAnEmptyReply()
		{
			SaveImage("state-3", false, Color.Green);

			Assert.Empty(Get(ImageStateHandler.HandlerPath + "?Id=no-such-state&State=ServerCache").Body);
			Assert.Empty(Get(ImageStateHandler.HandlerPath + "?Id=state-3&State=NoSuchBroker").Body);
			// Without a State value no broker is named, so nothing is served even for a saved Id.
			Assert.Empty(Get(ImageStateHandler.HandlerPath + "?Id=state-3").Body);
		}

		[Fact]
		public void APageWithoutASessionSavesToTheSessionStateWithoutFailingAndKeepsNothing()
		{
			// The request has no session, yet Save returns a URL naming SessionState without
			// throwing, and the later GET finds nothing under it.
			string url = SaveImage("state-4", false, Color.Red, ImageStateManagement.SessionState);
			Assert.EndsWith("&State=SessionState", url);

			Assert.Empty(Get(url).Body);
		}

		[Fact]
		public void ARequestWithoutAContextIsRefused()
		{
			Assert.Throws<ArgumentNullException>(() => new ImageStateHandler().ProcessRequest(null));
		}
	}
}
