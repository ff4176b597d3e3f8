<%@ Import Namespace="Galnorix.Web.Development" %>
<%
	CoreClass core = new CoreClass();
	SafeClass safe = new SafeClass();
	SQLClass sql = new SQLClass();
	string cnn = ConfigurationSettings.AppSettings["ConnectionString"];
	string secret = safe.EncryptDES("guest password", "site-key");
	sql.ExecSQL("CREATE TABLE IF NOT EXISTS Notes (Id INTEGER PRIMARY KEY, Body TEXT)", cnn);
	sql.ExecSQL("INSERT OR REPLACE INTO Notes VALUES (1, '[lf:b]First[/lf:b] note')", cnn);
	System.Data.IDataReader rdr = sql.ExecuteSQLReader("SELECT Body FROM Notes", cnn);
	rdr.Read();
%>
<html><body>
<h1><%= sql.GetXmlNodeValue("title", "App_Data/Site.xml") %></h1>
<p><%= core.ReplaceContent("[lf:red]Hello[/lf:red] <world>") %></p>
<p>DES: <%= secret %> is <%= safe.DecryptDES(secret, "site-key") %></p>
<p>Note: <%= core.ReplaceContent(rdr.GetString(0)) %><% rdr.Close(); %></p>
<p>Notes: <%= sql.FileDateGrid("SELECT Id FROM Notes").Tables[0].Rows.Count %></p>
<p>Folder: <%= sql.GetPhysicalPath(Request, Server) %></p>
</body></html>
