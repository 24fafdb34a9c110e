using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
	public class ZZGeneral
	{
		public static string Base64Encoder(string cText)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
		}

		/// <summary>
		/// The current request's value of a field, or "".
		/// </summary>
		public static string XRequest(string cName)
		{
			return HttpContext.Current.Request[cName] ?? "";
		}

		/// <summary>
		/// The database file set as DbName in the configuration, from the application folder.
		/// </summary>
		public static string DbName()
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DbName"]);
		}
	}
}
