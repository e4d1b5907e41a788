/*
 * Builds a URL by appending key/value parameters to a base URL in the order they were added, with
 * '?' before the first parameter and '&' between later ones.
 */
using System.Globalization;
using System.Text;
using System.Collections;
using System.Web;

namespace NationalInstruments.UI.Internal
{
	internal class UrlBuilder
	{
		private string m_baseUrl;

		private const char FirstParameterDelimiter = '?';
        private const char OtherParameterDelimiter = '&';

		//url parameterd key/value pair
		private class UrlParameter
		{
			private string m_key;
			private string m_value;

			public UrlParameter (string key, string value)
			{
				m_key = key;
				m_value = value;
			}

			public string Key
			{
				get
				{
					return m_key;
				}
			}

			public string Value
			{
				get
				{
					return m_value;
				}
			}
		}
		private ArrayList m_parameters;

		public UrlBuilder(string baseUrl)
		{
			m_baseUrl = baseUrl;
			m_parameters = new ArrayList();
		}
        
		public override string ToString()
		{
			return ToUrl();
		}

		public void AddParameter(string key, string value)
		{
			// Duplicate keys are kept, and each appears in the output.
			m_parameters.Add(new UrlParameter(key, value));
		}

		public void AddParameter(string key, int value)
		{
            // Invariant culture keeps the digits free of culture-specific formatting.
            AddParameter(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public string ToUrl()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(m_baseUrl);
			if (m_parameters.Count > 0)
			{
				sb.Append(FirstParameterDelimiter);
				int count = 0;
				foreach (UrlParameter parameter in m_parameters)
				{
					if (count >= 1)
					{
						sb.Append(OtherParameterDelimiter);
					}
                    // Only values are URL-encoded; keys are written as given. Example: base
                    // "a.aspx" with (x, "1 2") and (y, 3) gives "a.aspx?x=1+2&y=3".
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0}={1}", parameter.Key, HttpUtility.UrlEncode(parameter.Value));
					count++;
				}
			}
			return sb.ToString();
		}
	}
}
