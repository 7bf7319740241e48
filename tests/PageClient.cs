using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Tests
{
	/// <summary>
	/// One page as a browser holds it, served by ./serve.sh: each click posts back the page's own
	/// hidden fields and text boxes with what the user typed or selected.
	/// </summary>
	internal sealed class PageClient
	{
		private static readonly HttpClient Http = new HttpClient();
		private readonly string FUrl;
		public string Html;

		public PageClient(string Path)
		{
			FUrl = "http://localhost" + Path;
			Html = Http.GetStringAsync(FUrl).Result;
		}

		/// <summary>Clicks Button with the Fields given as name, value pairs; returns the status.</summary>
		public HttpStatusCode Click(string Button, params string[] Fields)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (Match input in Regex.Matches(Html, "<input type=\"(?:hidden|text)\"[^>]*>"))
			{
				form[Attribute(input.Value, "name")] = Attribute(input.Value, "value");
			}
			for (int i = 0; i < Fields.Length; i += 2)
			{
				form[Fields[i]] = Fields[i + 1];
			}
			form[Button] = Button;
			HttpResponseMessage response = Http.PostAsync(FUrl, new FormUrlEncodedContent(form)).Result;
			if (response.IsSuccessStatusCode)
			{
				Html = response.Content.ReadAsStringAsync().Result;
			}
			return response.StatusCode;
		}

		public string Label(string Id)
		{
			return WebUtility.HtmlDecode(Regex.Match(Html, "<span id=\"" + Id + "\"[^>]*>([^<]*)</span>").Groups[1].Value);
		}

		public string TextBox(string Id)
		{
			return Attribute(Regex.Match(Html, "<input type=\"text\"[^>]* name=\"" + Id + "\"[^>]*>").Value, "value");
		}

		private static string Attribute(string Tag, string Name)
		{
			return WebUtility.HtmlDecode(Regex.Match(Tag, " " + Name + "=\"([^\"]*)\"").Groups[1].Value);
		}

		public string[] ListBox(string Id)
		{
			string select = Regex.Match(Html, "<select name=\"" + Id + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
			return Regex.Matches(select, "<option[^>]*>([^<]*)</option>").Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToArray();
		}
	}
}
