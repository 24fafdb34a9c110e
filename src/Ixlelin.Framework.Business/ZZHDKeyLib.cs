using Dot.StreamObject;
using Ixlelin.Framework.DA;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// Issues the next key of a prefix: the prefix and its counter in ZZHDKEY, 15 characters in
	/// all. The counter moves inside the caller's transaction.
	/// </summary>
	public class ZZHDKeyLib
	{
		public StreamContext Trans;
		public string PREFIX_CODE = "";
		public string DT_NO = "";

		public void Process()
		{
			int nLast = VContexts.Query(Trans, "INSERT INTO ZZHDKEY (PREFIX_CODE, LAST_NO) VALUES (@p0, 1)"
				+ " ON CONFLICT (PREFIX_CODE) DO UPDATE SET LAST_NO = LAST_NO + 1 RETURNING LAST_NO", PREFIX_CODE)[0].getInteger("LAST_NO");
			DT_NO = PREFIX_CODE + nLast.ToString().PadLeft(15 - PREFIX_CODE.Length, '0');
		}
	}
}
