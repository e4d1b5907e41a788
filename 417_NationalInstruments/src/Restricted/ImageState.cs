using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Keeps the images of Web Forms controls in the control state that a state management broker holds (the
	/// server cache or the session) and gives them to the image handler (written new: declared nowhere in the tree;
	/// the members are those the image state management and the image handler call). Save returns the URL of the
	/// image: the path of the Web Forms image handler (149's ImageStateHandler.HandlerPath, which a site registers)
	/// with the state id, a unique id when asked for (so browsers don't reuse a cached image) and the name of the
	/// broker; Load reads those three back.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class ImageState
	{
		private const string ImageKey = "NationalInstruments.UI.ImageState.Image";
		private const string ContentTypeKey = "NationalInstruments.UI.ImageState.ContentType";
		private const string HandlerPath = "ImageStateHandler.axd";

		public static string Save(object context, ImageStateManagementArgs args, StateManagementBroker broker)
		{
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			if (broker == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("broker");
			}
			StateManagementContext stateContext = StateManagementContext.GetContext(context);
			if (stateContext == null)
			{
				stateContext = StateManagementContext.CreateHandlerContext(args.Context, args.StateId);
			}
			Hashtable state = broker.GetStateObject(stateContext);
			if (state != null)
			{
				state[ImageKey] = args.ImageType.ToBytes(args.Image);
				state[ContentTypeKey] = args.ImageType.ContentType;
			}
			string query = HandlerPath + "?Id=" + HttpUtility.UrlEncode(args.StateId);
			if (args.CreateUniqueUrl)
			{
				query += "&Uid=" + Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);
			}
			return query + "&State=" + HttpUtility.UrlEncode(broker.Name);
		}

		/// <summary>Reads the image stored under the state id by the named broker; both outputs stay null when there is none.</summary>
		public static void Load(HttpContext context, string id, string state, out byte[] buffer, out string contentType)
		{
			buffer = null;
			contentType = null;
			if (context == null || string.IsNullOrEmpty(id) || string.IsNullOrEmpty(state))
			{
				return;
			}
			StateManagementBroker broker = StateManagementBroker.FromName(state);
			if (broker == null)
			{
				return;
			}
			Hashtable table = broker.GetStateObject(StateManagementContext.CreateHandlerContext(context, id));
			if (table != null)
			{
				buffer = table[ImageKey] as byte[];
				contentType = table[ContentTypeKey] as string;
			}
		}
	}
}
