/*
 * Turns raw text into HTML by escaping markup characters, spaces and newlines, then expanding
 * bracketed [lf:...] tags into image, bold, red and large-font HTML.
 */
using System;

using System.Web;
  
namespace Galnorix.Web.Development
{
	public class CoreClass
	{
		public CoreClass()
		{

		}

		public string ReplaceContent(string content)
		{
			// Ampersand goes first; escaped later, it would turn the entities made by the next
			// lines into &amp;lt; and the like.
			content = content.Replace("&","&amp;");
			content = content.Replace(" ","&nbsp;");
			content = content.Replace("<","&lt;");
			content = content.Replace(">","&gt;");
			content = content.Replace("\"","&quot;");
			content = content.Replace("\n","<br>");

			// Tags are expanded only after escaping, so the brackets and quotes they insert stay
			// live HTML.
			content = content.Replace("[lf:image]","<img src=\"");
			content = content.Replace("[/lf:image]","\"></img>");
			content = content.Replace("[lf:b]","<b>");
			content = content.Replace("[/lf:b]","</b>");
			content = content.Replace("[lf:red]","<font color='red'>");
			content = content.Replace("[/lf:red]","</font>");
			content = content.Replace("[lf:big]","<font size=7>");
			content = content.Replace("[/lf:big]","</font>");


			return content;
		}
	}
}
