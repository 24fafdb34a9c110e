using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.DA;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// Loads a query kept as rows of ZZUSQL, its columns in ORDINAL order, into oZZQLite, limited
	/// to the rows of each table that the user of ZZLiveBlock may see (ZZDataPermission).
	/// </summary>
	public class ZZSQLStatement
	{
		public StreamContext Trans;
		public string UID_CODE = "";
		public string ZZLiveBlock = "";
		/// <summary>
		/// The most rows the query returns (0 = no limit).
		/// </summary>
		public int Restrict;
		public ZZQLite oZZQLite;

		public void Process(string cUSQL_CODE)
		{
			oZZQLite = new ZZQLite();
			oZZQLite.Trans = Trans;
			oZZQLite.Restrict = Restrict;
			foreach (VContexts o in VContexts.Query(Trans, "SELECT TABLE_NAME, COLUMN_NAME FROM ZZUSQL WHERE USQL_CODE = @p0 ORDER BY ORDINAL", cUSQL_CODE))
			{
				AttributeMapping objMapping = new AttributeMapping();
				objMapping.TableName = o.getValue("TABLE_NAME");
				objMapping.ColumnName = o.getValue("COLUMN_NAME");
				objMapping.Name = objMapping.ColumnName;
				oZZQLite.AttributeMappings.Add(objMapping);
			}
			string cLOGON_ID = XLiveManagement.getInstance()[ZZLiveBlock].getValue("LOGON_ID");
			foreach (string cTable in oZZQLite.AttributeMappings.Select(o => o.TableName).Distinct())
			{
				ZZDataPermission objDataPermission = new ZZDataPermission();
				objDataPermission.Trans = Trans;
				objDataPermission.TABLE_NAME = cTable;
				objDataPermission.ZZLOGON_ID = cLOGON_ID;
				objDataPermission.DataAccessRight();
				oZZQLite.AddRightClause(cTable, objDataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT"));
			}
		}
	}
}
