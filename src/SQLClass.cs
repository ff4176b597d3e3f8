/*
 * Gives pages OleDb-backed SQL helpers, XML node lookup and the application's physical path. Each
 * query method builds a new GotDotNet AdoHelper bound to the OleDb provider and sends the SQL text
 * as given. Two methods take the connection string from the caller; FileDateGrid reads it from
 * AppSettings.
 */
using System.Data;
using System.Configuration;
using System.Xml;

namespace Galnorix.Web.Development
{
	public class SQLClass
	{
		public SQLClass()
		{
		}

		public IDataReader ExecuteSQLReader(string sql,string ConnectionString)
		{
			GotDotNet.ApplicationBlocks.Data.AdoHelper helper = GotDotNet.ApplicationBlocks.Data.AdoHelper.CreateHelper(
			"GotDotNet.ApplicationBlocks.Data","GotDotNet.ApplicationBlocks.Data.OleDb");

			// The open reader goes back to the caller, who is the only one left to close it.
			IDataReader rdr = helper.ExecuteReader(ConnectionString, CommandType.Text, sql);			
			return rdr;		
		}

		public void ExecSQL(string sql,string ConnectionString)
		{
			GotDotNet.ApplicationBlocks.Data.AdoHelper helper = GotDotNet.ApplicationBlocks.Data.AdoHelper.CreateHelper(
			"GotDotNet.ApplicationBlocks.Data","GotDotNet.ApplicationBlocks.Data.OleDb");
			helper.ExecuteNonQuery(ConnectionString,CommandType.Text,sql);	
		}

		public string GetXmlNodeValue(string name,string filepath)
		{
			//輸入檔案來源
			string XmlPath=System.Web.HttpContext.Current.Server.MapPath(filepath);
			XmlDocument xmlDoc=new XmlDocument();
			xmlDoc.Load(XmlPath);
	
			//取得文件根元素並取得同元素名的節點列表
			XmlElement rootEle=xmlDoc.DocumentElement;
			XmlNodeList nodelist = rootEle.GetElementsByTagName(name); 

			string Content=null;

			// Only the last match survives: with two <title> elements, the second one's inner XML
			// is returned; with none, null.
			for (int i = 0; i < nodelist.Count; i++) 
			{
				Content= nodelist[i].InnerXml;				
			}
			return Content;
		}

		public string GetPhysicalPath(System.Web.HttpRequest Request,System.Web.HttpServerUtility Server)
		{
			int i, j;
			string physicalPath=null;
			System.Collections.Specialized.NameValueCollection oNV =Request.ServerVariables;
			string [] oKeys = oNV.AllKeys;
			
			for (i=0; i < oKeys.Length; i++)
			{
				// The key is HTML-encoded before comparing; this key has no characters that
				// encoding changes, so it matches plainly.
				if ("APPL_PHYSICAL_PATH" == Server.HtmlEncode(oKeys[i]))
				{
					string[] oValues = oNV.GetValues(oKeys[i]);
					
					// If the variable carries several values, the last one wins; if the key is
					// absent, null is returned.
					for (j=0; j < oValues.Length; j++)
					{
						physicalPath = oValues[j];
					}
				}
			}
			return physicalPath;
		}
		public DataSet FileDateGrid(string sql)
		{
			GotDotNet.ApplicationBlocks.Data.AdoHelper helper = GotDotNet.ApplicationBlocks.Data.AdoHelper.CreateHelper(
			"GotDotNet.ApplicationBlocks.Data","GotDotNet.ApplicationBlocks.Data.OleDb");
			// The connection string comes from the "ConnectionString" app setting, not a
			// parameter.
			string cnn = ConfigurationSettings.AppSettings["ConnectionString"];
			
			return helper.ExecuteDataset(cnn,CommandType.Text,sql); 
		}
	}
}
