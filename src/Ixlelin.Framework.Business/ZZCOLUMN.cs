using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.DA;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// Column metadata of ZZCOLUMN; PK_COLUMN_BIT tells whether the column last looked up is a key.
	/// </summary>
	public class ZZCOLUMN
	{
		public StreamContext Trans;
		public bool PK_COLUMN_BIT;

		public void getDefault(string cTable, string cColumn)
		{
			VContexts o = VContexts.Query(Trans, "SELECT PK_COLUMN_BIT FROM ZZCOLUMN WHERE TABLE_NAME = @p0 AND COLUMN_NAME = @p1", cTable, cColumn).FirstOrDefault();
			PK_COLUMN_BIT = o != null && o.getBoolean("PK_COLUMN_BIT");
		}
	}
}
