/*
 * Holds the values of one IVRMITM row, along with status, activity, security and audit values that
 * UID02806CUI passes between its view and its business object. Six properties carry an
 * AttributeMapping to an IVRMITM column, and the others have none. Strings start empty rather than
 * null, MITEM_AMT starts at zero and DATA_STATUS_CODE at "Unproven". UID02806CUI.OnRetrieve
 * accepts a retrieved entity only when its status reads "Verified". UID02806CUI reads Exceptions
 * after each business call, and OnDefault, OnUpdate, OnAddNew and OnDelete commit only when that
 * list is empty.
 */
using System.Messaging;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
	public class UID02806CE : EntityObject
	{
		#region Members
		/// <summary>
		/// UID02806CUI.OnRetrieve overwrites this before every retrieve with the XIV_NO value kept
		/// in the UID02806A panel context.
		/// </summary>
		private string _IV_NO = "";
		
		/// <summary>
		/// Filled by the PICKUP event from the decoded event options, used as the lookup column
		/// when no column is chosen, and the only value encoded into PK_DATA.
		/// </summary>
		private string _IV_DMI = "";
		
		private string _MITEM_NAME01 = "";
		
		private string _MITEM_NAME02 = "";
		
		/// <summary>
		/// new decimal(0) is plain zero, so an entity that was never loaded reports an amount of 0.
		/// </summary>
		private decimal _MITEM_AMT = new decimal(0);
		
		private string _ACC_CODE01 = "";
		
		/// <summary>
		/// Each entity gets its own list, and UID02806CUI hands this same list to the view after
		/// each business call.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();
		private string _DATA_ATVT_CODE = "";
		/// <summary>
		/// Starts as "Unproven", so an entity whose status is never set fails OnRetrieve's check
		/// for "Verified" and is not taken into the view.
		/// </summary>
		private string _DATA_STATUS_CODE = "Unproven";
		private string _ATVT_CODE = "";
		private string _P_DATA = "";
		/// <summary>
		/// A new Wxf is created with every entity, and the Wxf property setter can swap in another
		/// instance.
		/// </summary>
		Wxf _Wxf = new Wxf();
		
		/// <summary>
		/// Program id = UID02806C
		/// UserSecurity Code 1
		/// </summary>
		private string _USECURITY_CODE1 = "";
		
		/// <summary>
		/// Program id = UID02806C
		/// UserSecurity Code 2
		/// </summary>
		private string _USECURITY_CODE2 = "";
		
		/// <summary>
		/// Program id = UID02806C
		/// UserSecurity Code 3
		/// </summary>
		private string _USECURITY_CODE3 = "";
		
		/// <summary>
		/// Program id = UID02806C
		/// UserSecurity Code 4
		/// </summary>
		private string _USECURITY_CODE4 = "";
		
		/// <summary>
		/// Program id = UID02806C
		/// UserSecurity Code 5
		/// </summary>
		private string _USECURITY_CODE5 = "";
		
		/// <summary>
		/// Program id = UID02806C
		/// UserSecurity Code 6
		/// </summary>
		private string _USECURITY_CODE6 = "";
		
		/// <summary>
		/// Program id = UID02806C
		/// UserSecurity Right
		/// </summary>
		private int _USECURITY_RIGHT = 50;
		
		/// <summary>
		/// Date system
		/// </summary>
		private string _UZADD_DATE = "";
		
		/// <summary>
		/// Logon user
		/// </summary>
		private string _UZADD_USER = "";
		
		/// <summary>
		/// Date system
		/// </summary>
		private string _UZCHG_DATE = "";
		
		/// <summary>
		/// Logon user
		/// </summary>
		private string _UZCHG_USER = "";

			
		#endregion
		#region Constructor

		public UID02806CE()
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// AttributeMapping names the IVRMITM table and column for this property; properties
		/// without it, from DATA_STATUS_CODE on, name no column.
		/// </summary>
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "IV_NO")]
		public string IV_NO
		{
			get
			{
				return _IV_NO;
			}
			set
			{
				_IV_NO = value;
			}
		}
		
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "IV_DMI")]
		public string IV_DMI
		{
			get
			{
				return _IV_DMI;
			}
			set
			{
				_IV_DMI = value;
			}
		}
		
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "MITEM_NAME01")]
		public string MITEM_NAME01
		{
			get
			{
				return _MITEM_NAME01;
			}
			set
			{
				_MITEM_NAME01 = value;
			}
		}
		
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "MITEM_NAME02")]
		public string MITEM_NAME02
		{
			get
			{
				return _MITEM_NAME02;
			}
			set
			{
				_MITEM_NAME02 = value;
			}
		}
		
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "MITEM_AMT")]
		public decimal MITEM_AMT
		{
			get
			{
				return _MITEM_AMT;
			}
			set
			{
				_MITEM_AMT = value;
			}
		}
		
		[AttributeMapping(TableName = "IVRMITM", ColumnName = "ACC_CODE01")]
		public string ACC_CODE01
		{
			get
			{
				return _ACC_CODE01;
			}
			set
			{
				_ACC_CODE01 = value;
			}
		}
		
		public string DATA_STATUS_CODE
		{
			get
			{
				return _DATA_STATUS_CODE;
			}
			set
			{
				_DATA_STATUS_CODE = value;
			}
		}

		public string DATA_ATVT_CODE
		{
			get
			{
				return _DATA_ATVT_CODE;
			}
			set
			{
				_DATA_ATVT_CODE = value;
			}
		}

		public string ATVT_CODE
		{
			get
			{
				return _ATVT_CODE;
			}
			set
			{
				_ATVT_CODE = value;
			}
		}

		public string P_DATA
		{
			get
			{
				return _P_DATA;
			}
			set
			{
				_P_DATA = value;
			}
		}
		
		public Wxf Wxf
		{
			get
			{
				return _Wxf;
			}
			set
			{
				_Wxf = value;
			}
		}

		/// <summary>
		/// Read-only and rebuilt on each read from IV_DMI alone. With IV_DMI "A7" it returns
		/// Base64Encoder("IV_DMI=A7"), the same name=value shape that the PICKUP event splits on
		/// '=' with Base64 decoding turned on.
		/// </summary>
		public string PK_DATA
		{
			get
			{
				return ZZGeneral.Base64Encoder("IV_DMI="+IV_DMI);
			}
		}

		public string USECURITY_CODE1
		{
			get
			{
				return _USECURITY_CODE1;
			}
			set
			{
				_USECURITY_CODE1 = value;
			}
		}

		public string USECURITY_CODE2
		{
			get
			{
				return _USECURITY_CODE2;
			}
			set
			{
				_USECURITY_CODE2 = value;
			}
		}

		public string USECURITY_CODE3
		{
			get
			{
				return _USECURITY_CODE3;
			}
			set
			{
				_USECURITY_CODE3 = value;
			}
		}

		public string USECURITY_CODE4
		{
			get
			{
				return _USECURITY_CODE4;
			}
			set
			{
				_USECURITY_CODE4 = value;
			}
		}

		public string USECURITY_CODE5
		{
			get
			{
				return _USECURITY_CODE5;
			}
			set
			{
				_USECURITY_CODE5 = value;
			}
		}

		public string USECURITY_CODE6
		{
			get
			{
				return _USECURITY_CODE6;
			}
			set
			{
				_USECURITY_CODE6 = value;
			}
		}

		/// <summary>
		/// An int, unlike the six string security codes, starting at 50 from its field.
		/// </summary>
		public int USECURITY_RIGHT
		{
			get
			{
				return _USECURITY_RIGHT;
			}
			set
			{
				_USECURITY_RIGHT = value;
			}
		}

		public string UZADD_DATE
		{
			get
			{
				return _UZADD_DATE;
			}
			set
			{
				_UZADD_DATE = value;
			}
		}

		public string UZADD_USER
		{
			get
			{
				return _UZADD_USER;
			}
			set
			{
				_UZADD_USER = value;
			}
		}

		public string UZCHG_DATE
		{
			get
			{
				return _UZCHG_DATE;
			}
			set
			{
				_UZCHG_DATE = value;
			}
		}

		public string UZCHG_USER
		{
			get
			{
				return _UZCHG_USER;
			}
			set
			{
				_UZCHG_USER = value;
			}
		}

		#endregion
	}
}
