// The web server's part: prints the page named on the command line of the site above bin/.
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace Galnorix.Web.Development
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets the instance that ApplicationHost creates in the
	/// site's application domain be called through a proxy from the caller's domain.
	/// </summary>
	public class Host : MarshalByRefObject
	{
		/// <summary>
		/// The request's response is written into the StringWriter, so the page's full text is
		/// returned once ProcessRequest ends.
		/// </summary>
		public string Process(string page)
		{
			StringWriter output = new StringWriter();
			HttpRuntime.ProcessRequest(new WorkerRequest(page, output));
			return output.ToString();
		}

		public static void Main(string[] args)
		{
			string site = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
			// CreateApplicationHost loads Host from the site's bin folder, so Host.exe must be
			// there.
			Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
			// args[0] is the page path relative to the site root; running with no argument throws
			// IndexOutOfRangeException.
			Console.WriteLine(host.Process(args[0]));
		}
	}

	public class WorkerRequest : SimpleWorkerRequest
	{
		public WorkerRequest(string page, TextWriter output) : base(page, null, output)
		{
		}

		/// <summary>
		/// APPL_PHYSICAL_PATH is answered with the site's physical folder from
		/// GetAppPathTranslated; every other name goes to the base class.
		/// </summary>
		public override string GetServerVariable(string name)
		{
			if (name == "APPL_PHYSICAL_PATH")
				return GetAppPathTranslated();
			return base.GetServerVariable(name);
		}
	}
}
