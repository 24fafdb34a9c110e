using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.DA;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh database made from db/schema.sql, and drives the page as the web
/// host does: UID02806CUI's OnInit, Process and Render over the request the page would post.
/// </summary>
public abstract class Screen
{
	/// <summary>
	/// Outside a web host, System.Web's runtime puts in a configuration system that cannot read
	/// the tests' App.config, so the one before it is put back.
	/// </summary>
	static Screen()
	{
		FieldInfo objField = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
		object objSystem = ConfigurationManager.AppSettings == null ? null : objField.GetValue(null);
		new HttpRequest("", "http://127.0.0.1/", "");
		objField.SetValue(null, objSystem);
	}

	protected Screen()
	{
		File.Delete(ZZGeneral.DbName());
		Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
		XLiveManagement.getInstance().DbName = ZZGeneral.DbName();
	}

	protected static string Sql(string cSql, params object[] oValues)
	{
		using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + ZZGeneral.DbName()))
		{
			objConnection.Open();
			SqliteCommand objCommand = objConnection.CreateCommand();
			objCommand.CommandText = cSql;
			for (int i = 0; i < oValues.Length; i++)
			{
				objCommand.Parameters.AddWithValue("@p" + i, oValues[i]);
			}
			return Convert.ToString(objCommand.ExecuteScalar());
		}
	}

	/// <summary>
	/// A line of document IV1 with the security of the first seeded user unless told.
	/// </summary>
	protected static void Line(string cIV_DMI, string cName, string cAccount = "", string cCode1 = "HQ", int nRight = 50, string cIV_NO = "IV1")
	{
		Sql("INSERT INTO IVRMITM (IV_NO, IV_DMI, MITEM_NAME01, MITEM_NAME02, MITEM_AMT, ACC_CODE01, ZADD_USER, ZSECURITY_CODE1, ZSECURITY_RIGHT)"
			+ " VALUES (@p0, @p1, @p2, '', 1, @p3, 'ADMIN', @p4, @p5)", cIV_NO, cIV_DMI, cName, cAccount, cCode1, nRight);
	}

	/// <summary>
	/// The page for fields "name=value", as user LB0001 on document IV1 unless told.
	/// </summary>
	protected static string Page(params string[] cFields)
	{
		string cQuery = string.Join("&", new[] { "ZZLiveBlock=LB0001", "UID02806A/XIV_NO=IV1" }.Where(o => !cFields.Any(f => f.StartsWith(o.Split('=')[0] + "=")))
			.Concat(cFields).Select(o => o.Split('=')[0] + "=" + HttpUtility.UrlEncode(o.Substring(o.IndexOf('=') + 1))));
		HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/UID02806C.aspx", cQuery), new HttpResponse(TextWriter.Null));
		UID02806CUI objAction = new UID02806CUI();
		objAction.OnInit(HttpContext.Current);
		objAction.Process();
		StringWriter objWriter = new StringWriter();
		objAction.Render(new HtmlTextWriter(objWriter));
		return objWriter.ToString();
	}

	/// <summary>
	/// The value of an input of the page, or of a caption shown as text.
	/// </summary>
	protected static string Value(string cHtml, string cName)
	{
		Match o = Regex.Match(cHtml, "name=\"" + Regex.Escape(cName) + "\" value=\"([^\"]*)\"|<span id=\"" + Regex.Escape(cName) + "\">([^<]*)<");
		Assert.True(o.Success, cName + " is not on the page");
		return HttpUtility.HtmlDecode(o.Groups[1].Value + o.Groups[2].Value);
	}

	protected static int Rows(string cHtml)
	{
		return Regex.Matches(cHtml, ">Pick</button>").Count;
	}

	protected static UID02806CM Logic(StreamContext Trans, string cLOGON_ID = "ADMIN")
	{
		UID02806CM objLogic = new UID02806CM();
		objLogic.Trans = Trans;
		objLogic.ZZLOGON_ID = cLOGON_ID;
		objLogic.ZZLiveBlock = Sql("SELECT LIVE_BLOCK FROM ZZLIVEBLOCK WHERE LOGON_ID = @p0", cLOGON_ID);
		objLogic.Initialize();
		return objLogic;
	}

	protected static StreamContext OpenTrans()
	{
		StreamContext objTrans = new StreamContext(ZZGeneral.DbName());
		objTrans.Writeable = true;
		return objTrans;
	}
}
