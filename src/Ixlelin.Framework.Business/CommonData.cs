/*
 * Names the string codes passed between actions, permissions, settings and exceptions, so that
 * both sides compare the same text.
 */
namespace Ixlelin.Framework.Business
{
	public class CommonData
	{
		public const string UDEF_CODE_FIRST = "FIRST";
		public const string UDEF_CODE_LAST = "LAST";
		public const string UDEF_CODE_NEXT = "NEXT";
		public const string UDEF_CODE_PREV = "PREV";
		public const string UDEF_CODE_CANCEL = "CANCEL";
		/// <summary>
		/// Window's Find button posts "RETRIEVE;LOOKUP", and BaseAction.Process hands this code to
		/// OnRetrieve.
		/// </summary>
		public const string UDEF_CODE_LOOKUP = "LOOKUP";
		public const string UDEF_ACTIVETAB = "ACTIVETAB";
		public const string DATA_STATUS_VERIFIED = "Verified";
		/// <summary>
		/// ZZSetting.getBoolean requires exactly this upper-case text.
		/// </summary>
		public const string ZZ_ATTRIB_YES = "YES";
		public const string ZZ_ATTRIB_ACCESS = "ACCESS";
		public const string ZZ_ATTRIB_ADDNEW = "ADDNEW";
		public const string ZZ_ATTRIB_UPDATE = "UPDATE";
		public const string ZZ_ATTRIB_DELETE = "DELETE";
		public const string EXCEPTION_DATA_EOF = "EOF";
		public const string EXCEPTION_DATA_BOF = "BOF";
		public const string EXCEPTION_DATA_BLANK = "Blank";
		public const string EXCEPTION_DATA_EXIST = "Exist";
		public const string EXCEPTION_DATA_MISS = "DataMiss";
		public const string EXCEPTION_DATA_NOT_FD = "NotFound";
	}
}
