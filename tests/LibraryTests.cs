/*
 * Tests the back end's markup, DES and SQL helpers: tag and escape conversion, DES against a fixed
 * base64 value, unusable input passed through, and reads and writes on a SQLite file. Because
 * xUnit builds a new instance for each test, the field initialisers and the constructor give every
 * test its own temporary database holding one Notes row, 'a'.
 */
using System.Data;
using System.IO;
using Xunit;

namespace Galnorix.Web.Development
{
	public class LibraryTests
	{
		// openssl enc -des-cbc -K (hex of "site-key") -iv 0102030405060708 | base64
		const string Secret = "sHHQ7rchCkIoRMt539A4gk==";

		[Fact]
		public void ReplaceContentEscapesTextAndMarksTagsUp()
		{
			// Each piece maps one way: [lf:b] to <b>, a space to &nbsp;, " < > to entities, \n to
			// <br>, red and big to font tags, and image to an img whose & becomes &amp;.
			Assert.Equal("<b>a&nbsp;&quot;&lt;i&gt;</b><br><font color='red'>r</font><font size=7>g</font><img src=\"p&amp;q\"></img>",
				new CoreClass().ReplaceContent("[lf:b]a \"<i>[/lf:b]\n[lf:red]r[/lf:red][lf:big]g[/lf:big][lf:image]p&q[/lf:image]"));
		}

		[Fact]
		public void EncryptDESUsesTheKeysFirstEightCharacters()
		{
			// The key has more than eight characters, yet the result must equal Secret, which 114
			// decrypts with only "site-key", its first eight.
			Assert.Equal(Secret, new SafeClass().EncryptDES("guest password", "site-key and more"));
		}

		[Fact]
		public void DecryptDESGivesThePlainTextBack()
		{
			Assert.Equal("guest password", new SafeClass().DecryptDES(Secret, "site-key"));
		}

		[Fact]
		public void DESGivesTheInputBackOnWhatItCannotUse()
		{
			// A five-character key and text that is not base64 each come back unchanged instead of
			// throwing.
			Assert.Equal("text", new SafeClass().EncryptDES("text", "short"));
			Assert.Equal("not base64!", new SafeClass().DecryptDES("not base64!", "site-key"));
		}

		/// <summary>
		/// GetTempFileName creates an empty file, which SQLite opens as an empty database for the
		/// constructor's CREATE TABLE.
		/// </summary>
		string cnn = "Data Source=" + Path.GetTempFileName();
		SQLClass sql = new SQLClass();

		public LibraryTests()
		{
			sql.ExecSQL("CREATE TABLE Notes (Body TEXT)", cnn);
			sql.ExecSQL("INSERT INTO Notes VALUES ('a')", cnn);
		}

		string Read(string query)
		{
			string rows = "";
			IDataReader rdr = sql.ExecuteSQLReader(query, cnn);
			while (rdr.Read())
				rows += rdr.GetString(0) + " ";
			rdr.Close();
			return rows;
		}

		[Fact]
		public void ExecSQLChangesTheDatabase()
		{
			sql.ExecSQL("UPDATE Notes SET Body = 'b'", cnn);
			Assert.Equal("b ", Read("SELECT Body FROM Notes"));
		}

		[Fact]
		public void ExecuteSQLReaderReadsEveryRow()
		{
			sql.ExecSQL("INSERT INTO Notes VALUES ('b')", cnn);
			Assert.Equal("a b ", Read("SELECT Body FROM Notes"));
		}
	}
}
