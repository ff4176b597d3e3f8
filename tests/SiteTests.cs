/*
 * Builds a throwaway ASP.NET site in a temporary folder and runs SQLClass calls inside it through
 * Host. The site is built once, by the static initialiser, and all tests share it. It holds the
 * copied binaries, a web.config whose ConnectionString points at a SQLite file in the site, and a
 * Data.xml. Each test writes a one-line .aspx page that prints an expression's value, then
 * compares the page's output with the expected text.
 */
using System;
using System.IO;
using System.Web.Hosting;
using Xunit;

namespace Galnorix.Web.Development
{
	// Jobs 6-8 in a site of the test's, through the example's host.
	public class SiteTests
	{
		static string site = Path.GetTempPath() + Path.GetRandomFileName();
		static string cnn = "Data Source=" + site + "/Test.db";
		/// <summary>
		/// Static initialisers run in textual order, so site and cnn are set before MakeSite uses
		/// them.
		/// </summary>
		static Host host = MakeSite();

		static Host MakeSite()
		{
			Directory.CreateDirectory(site + "/bin");
			// The new application domain loads Host and the page's classes from bin, so these
			// assemblies must be copied there first.
			foreach (string name in new string[] { "Host.exe", "BackEnd.dll", "GotDotNet.ApplicationBlocks.Data.dll" })
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), site + "/bin/" + name);
			File.WriteAllText(site + "/web.config", "<configuration><appSettings><add key='ConnectionString' value='" + cnn + "'/></appSettings></configuration>");
			File.WriteAllText(site + "/Data.xml", "<site><title>first</title><title>test <b>title</b></title></site>");
			return (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
		}

		static string Run(string expression)
		{
			string page = Path.GetRandomFileName() + ".aspx";
			// Each call gets a new random page name, so no two expressions share a page; <%= %>
			// writes the value into the output that Process returns.
			File.WriteAllText(site + "/" + page, "<%@ Import Namespace='Galnorix.Web.Development' %><%= new SQLClass()." + expression + " %>");
			return host.Process(page);
		}

		[Fact]
		public void FileDateGridQueriesTheConfiguredDatabase()
		{
			new SQLClass().ExecSQL("CREATE TABLE Notes (Body TEXT)", cnn);
			new SQLClass().ExecSQL("INSERT INTO Notes VALUES ('from the test')", cnn);
			// The table is made directly on cnn, then read inside the site through the
			// ConnectionString in web.config, which holds the same path.
			Assert.Equal("from the test", Run("FileDateGrid(\"SELECT Body FROM Notes\").Tables[0].Rows[0][0]"));
		}

		[Fact]
		public void GetXmlNodeValueGivesTheLastNodeOfThatName()
		{
			// Data.xml has two title elements; the second one's inner markup must come back as
			// plain text.
			Assert.Equal("test <b>title</b>", Run("GetXmlNodeValue(\"title\", \"Data.xml\")"));
		}

		[Fact]
		public void GetPhysicalPathGivesTheSitesFolder()
		{
			// The expected value is the site folder with a trailing slash added.
			Assert.Equal(site + "/", Run("GetPhysicalPath(Request, Server)"));
		}
	}
}
