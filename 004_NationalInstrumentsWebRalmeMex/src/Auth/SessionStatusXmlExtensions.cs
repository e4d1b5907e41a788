using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Auth
{
	/// <summary>
	/// Provides extension methods for the <see cref="SessionStatusXml"/> type.
	/// </summary>
	public static class SessionStatusXmlExtensions
	{
		/// <summary>
		/// Converts the <see cref="SessionStatusXml"/> to a <see cref="Session"/>.
		/// </summary>
		/// <param name="sessionXml">The XML input.</param>
		/// <returns>A <see cref="Session"/> that represents the session.</returns>
		public static Session ToSession(this SessionStatusXml sessionXml)
		{
			// A missing UserDetails element falls back to UserDetails.Default rather than null.
			var details = UserDetails.Default;
			if (sessionXml.UserDetails != null)
			{
				details = new UserDetails(sessionXml.UserDetails.Username);
			}

			// sessionXml must not be null. A missing Accounts element gives an empty list, and a
			// missing Key gives a null key.
			return new Session(sessionXml.AuthToken, sessionXml.Secret, sessionXml.RememberMeToken, details, sessionXml.Accounts.ToAccountsList(), sessionXml.Key.ToKey());
		}
	}
}
