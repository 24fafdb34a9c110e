/*
 * Maps one row of the IVRMITM table to public fields, each tagged with the IVRMITM column it
 * stands for. String fields start as "" and MITEM_AMT as 0, so a new entity holds no null strings.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// One row of IVRMITM, the item lines of a document; IV_DMI is the key.
	/// </summary>
	public class IVRMITMEntity : EntityObject
	{
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "IV_NO")]
		public string IV_NO = "";
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "IV_DMI")]
		public string IV_DMI = "";
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "MITEM_NAME01")]
		public string MITEM_NAME01 = "";
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "MITEM_NAME02")]
		public string MITEM_NAME02 = "";
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "MITEM_AMT")]
		public decimal MITEM_AMT = 0;
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ACC_CODE01")]
		public string ACC_CODE01 = "";
		/// <summary>
		/// There is no initializer, so this stays DateTime.MinValue until it is set, as does
		/// ZCHG_DATE.
		/// </summary>
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ZADD_DATE")]
		public DateTime ZADD_DATE;
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ZADD_USER")]
		public string ZADD_USER = "";
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ZCHG_DATE")]
		public DateTime ZCHG_DATE;
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ZCHG_USER")]
		public string ZCHG_USER = "";
		/// <summary>
		/// ZZDataPermission.UpdateCondition and DeleteCondition allow a change only when this
		/// equals the user's SECURITY_CODE1.
		/// </summary>
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1 = "";
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2 = "";
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3 = "";
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4 = "";
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5 = "";
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6 = "";
		/// <summary>
		/// A row is visible when this is at most the user's SECURITY_RIGHT. With the default 0, a
		/// row is visible even to a user with no ZZDATAPERMISSION row: that user's right is 0, so
		/// AccessCondition keeps rows below 0 + 1.
		/// </summary>
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT;
	}
}
