using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.DA;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The grid: the rows of the ZZUSQL query USQL_CODE with the where clauses added, PageSize a
	/// page. Each row picks its record with RETRIEVE;PICKUP and its PK_DATA; the row whose PK_DATA
	/// is Pointer_Value is marked. The rows are those the page's live block may see.
	/// </summary>
	public class WebCellsPanel
	{
		public string Name = "";
		public string UID_CODE = "";
		public string USQL_CODE = "";
		public string STATUS_CODE = "";
		public bool IsRender;
		public string DbName = "";
		public int PageSize;
		public string ZZMUKI_EDITION = "";
		public bool WxfLook_Up;
		public StreamContext Trans;
		/// <summary>
		/// The grid's page, as PAGE.
		/// </summary>
		public VContexts VIEW_STATUS = new VContexts("");
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public string ZZEventArgs = "";
		public string Pointer_Value = "";
		public Wxf Wxf = new Wxf();
		private ZZSQLStatement _Statement;

		public void OnInit(HttpContext objHttpContext)
		{
			VIEW_STATUS = new VContexts("PAGE=" + objHttpContext.Request[Name + "_PAGE"]);
		}

		public void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
		{
			Statement().oZZQLite.AddSimpleWhereClause(cTable, cColumn, cValue);
		}

		public void AddXWhereClause(string cMode, string cColumns, string cValue)
		{
			Statement().oZZQLite.AddXWhereClause(cMode, cColumns, cValue);
		}

		/// <summary>
		/// Reads the rows up to the end of the page, and one more that tells of a next page, and
		/// keeps those of the page in Wxf.
		/// </summary>
		public void Process()
		{
			ZZQLite objQLite = Statement().oZZQLite;
			objQLite.Make();
			QueryRows objRows = new QueryRows(Trans);
			objRows.CommandText = objQLite.SQLStatement;
			objRows.Open();
			Wxf.XDeclareStart();
			objQLite.AttributeMappings.ForEach(Wxf.XDeclare);
			Wxf.XDeclareFinal();
			ZZCOLUMN objZCOLUMN = new ZZCOLUMN();
			objZCOLUMN.Trans = Trans;
			for (int nRow = 0; !objRows.EOF; nRow++)
			{
				if (nRow >= VIEW_STATUS.getInteger("PAGE") * PageSize)
				{
					Wxf.AddNew();
					string cPrimaryKey = "";
					for (int i = 0; i < objQLite.AttributeMappings.Count; i++)
					{
						AttributeMapping o = objQLite.AttributeMappings[i];
						Wxf[o.Name] = objRows[i];
						objZCOLUMN.getDefault(o.TableName, o.ColumnName);
						if (objZCOLUMN.PK_COLUMN_BIT)
						{
							cPrimaryKey += (cPrimaryKey == "" ? "" : "|") + Util.ZZGeneral.Base64Encoder(o.ColumnName + "=" + objRows[i]);
						}
					}
					Wxf.PK_DATA = cPrimaryKey;
					Wxf.Update();
				}
				objRows.MoveNext();
			}
			objRows.Close();
		}

		public void Render(HtmlTextWriter objTextWriter)
		{
			int nPage = VIEW_STATUS.getInteger("PAGE");
			ZZCaptions objCaptions = new ZZCaptions();
			objCaptions.DbName = DbName;
			objCaptions.LoadCaption();
			objTextWriter.Write("<table class=\"grid\"><tr><th></th>");
			foreach (AttributeMapping o in Wxf.Columns)
			{
				objTextWriter.Write("<th>" + HttpUtility.HtmlEncode(objCaptions.Caption(UID_CODE, "lbl_" + o.ColumnName)) + "</th>");
			}
			objTextWriter.Write("</tr>");
			for (int i = 0; i < Math.Min(PageSize, Wxf.Rows.Count); i++)
			{
				string cPK_DATA = (string) Wxf.Rows[i]["PK_DATA"];
				objTextWriter.Write(cPK_DATA == Pointer_Value ? "<tr class=\"ZZPointer\"><td>&gt; " : "<tr><td>");
				objTextWriter.Write(Window.Button("Pick", Window.OnClick("RETRIEVE;PICKUP", "VIEW", cPK_DATA)) + "</td>");
				foreach (AttributeMapping o in Wxf.Columns)
				{
					objTextWriter.Write("<td>" + HttpUtility.HtmlEncode(Convert.ToString(Wxf.Rows[i][o.Name])) + "</td>");
				}
				objTextWriter.Write("</tr>");
			}
			objTextWriter.Write("</table>");
			if (nPage > 0)
			{
				objTextWriter.Write(Window.Button("<", "this.form." + Name + "_PAGE.value='" + (nPage - 1) + "';" + Window.OnClick("", "VIEW", "")));
			}
			if (Wxf.Rows.Count > PageSize)
			{
				objTextWriter.Write(Window.Button(">", "this.form." + Name + "_PAGE.value='" + (nPage + 1) + "';" + Window.OnClick("", "VIEW", "")));
			}
			objTextWriter.Write(Window.Hidden(Name + "_PAGE", nPage.ToString()));
		}

		/// <summary>
		/// The query, loaded on first use with room for the rows up to this page and one more.
		/// </summary>
		private ZZSQLStatement Statement()
		{
			if (_Statement == null)
			{
				_Statement = new ZZSQLStatement();
				_Statement.Trans = Trans;
				_Statement.UID_CODE = UID_CODE;
				_Statement.ZZLiveBlock = Util.ZZGeneral.XRequest("ZZLiveBlock");
				_Statement.Restrict = (VIEW_STATUS.getInteger("PAGE") + 1) * PageSize + 1;
				_Statement.Process(USQL_CODE);
			}
			return _Statement;
		}
	}
}
