/*
 * Backs an entry screen for IVRMITM records with permission checks, field validation and defaults,
 * a filtered grid search, record-by-record navigation, and add, update and delete. Initialize must
 * run first: it hands the transaction, live block and logon id to the permission, setting, default
 * and conversion helpers that every later method uses. Read and write paths share one pattern:
 * check document rights, build a CriteriaRetrieve condition keyed on IV_DMI, narrow it with data
 * permission, then copy fields between UID02806CE and IVRMITMEntity. Problems are added to the
 * entity's Exceptions and the entity is returned, rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;


namespace Ixlelin.UserPanel {
 #region UID02806CM 
   public class UID02806CM : BLogic {
  	/// <summary>
  	/// Used as the source name in the ZZTrace debug calls in Retrieves.
  	/// </summary>
  	private const string ZFILE_NAME = "UID02806CM";
    private const string IXLELIN_EDITION = "MIN";


  	// Attribute declaration Region - BEGIN
    private CriteriaRetrieve objRetrieveEntity;
    private  List<EntityObject> objEntityContainer;
    /// <summary>
    /// Shared by Retrieves, Update and Delete; each replaces it with a fresh condition before use,
    /// so nothing carries over between calls.
    /// </summary>
    private Condition objCondition;
  	// Attribute declaration Region - END

  	// Class Usage Declaration Region - BEGIN
    private ZZDefault objDefault = new ZZDefault();
    /// <summary>
    /// Adds row-level restrictions to read, update and delete conditions, and supplies the security
    /// codes stamped on new rows in AddNew.
    /// </summary>
    private ZZDataPermission _DataPermission = new ZZDataPermission();
    /// <summary>
    /// Gates each public operation; a failed check adds an exception and returns before any
    /// database work.
    /// </summary>
    private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
    /// <summary>
    /// Read in Retrieves for the ZZOrderByAsc flag that sets the navigation direction.
    /// </summary>
    private ZZSetting _Setting = new ZZSetting();

    private XConvert _Convert = new XConvert();
  	// Class Usage Declaration Region - END

  	// Call by Agent at the first time
  	public UID02806CM() {
      // Set at construction so getDefault calls in Default run under this screen's code before
      // Initialize is called.
      objDefault.UID_CODE = "UID02806C";
  	}

  	// Initail all attribute in class usage
 		public void Initialize() {
 			// Must be called after the base class has ZZLiveBlock, Trans and ZZLOGON_ID set; the
 			// helpers only see values copied here, so a later change on this instance does not
 			// reach them.
 			objDefault.ZZLiveBlock = this.ZZLiveBlock;
 			objDefault.Trans = this.Trans;
      objDefault.ZZLOGON_ID = this.ZZLOGON_ID;

			_Convert.ZZLiveBlock = this.ZZLiveBlock;
			_Convert.Trans = this.Trans;

			_DataPermission.ZZLiveBlock = this.ZZLiveBlock;
			_DataPermission.Trans = this.Trans;
			_DataPermission.TABLE_NAME = "IVRMITM";
			_DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
			// Resolves access rights for IVRMITM once here; AddNew sets the table again and
			// repeats the call before reading ACCESS_AUTH.
			_DataPermission.DataAccessRight();

			_DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
			_DocsPermission.Trans = this.Trans;
			
			_Setting.ZZLOGON_ID = this.ZZLOGON_ID;
			_Setting.Trans = this.Trans;
 		}

    #region Define User Function
    public UID02806CE Verify(UID02806CE _Entity) {
    	 // Checks both required fields and records every miss instead of stopping at the first, so
    	 // one call can report MITEM_NAME01 and MITEM_AMT together; it returns the same instance
    	 // it received.
    	 _Entity.IV_DMI = _Entity.IV_DMI.Trim();
         if(Util.IsNullOrEmpty(_Entity.MITEM_NAME01)) {
    		_Entity.Exceptions.Add(new LogisticException("MITEM_NAME01", "DataMiss"));
         }
         if(Util.IsNullOrEmpty(_Entity.MITEM_AMT)) {
    		_Entity.Exceptions.Add(new LogisticException("MITEM_AMT", "DataMiss"));
         }

    	return _Entity;
    }

    /// <summary>
    /// Builds a new list, but each element is the same object passed in, now carrying any added
    /// exceptions.
    /// </summary>
    public List<UID02806CE> Verify(List<UID02806CE> _Entitys) {
    	List<UID02806CE> _ReEntitys= new List<UID02806CE>();
    	foreach(UID02806CE o in _Entitys) {
         _ReEntitys.Add(this.Verify(o));
        }
    	return _ReEntitys;
    }

    public UID02806CE Default(UID02806CE _Entity) {
    	 // Each field is replaced by whatever getDefault returns for that field name and its
    	 // current value, so the order of these lines has no effect on the result.
    	 _Entity.IV_DMI = objDefault.getDefault("IV_DMI", _Entity.IV_DMI);
    	 _Entity.MITEM_NAME01 = objDefault.getDefault("MITEM_NAME01", _Entity.MITEM_NAME01);
    	 _Entity.MITEM_NAME02 = objDefault.getDefault("MITEM_NAME02", _Entity.MITEM_NAME02);
    	 _Entity.MITEM_AMT = objDefault.getDefault("MITEM_AMT", _Entity.MITEM_AMT);
    	 _Entity.ACC_CODE01 = objDefault.getDefault("ACC_CODE01", _Entity.ACC_CODE01);

    	return _Entity;
    }

    public List<UID02806CE> Default(List<UID02806CE> _Entitys) {
    	List<UID02806CE> _ReEntitys= new List<UID02806CE>();
    	foreach(UID02806CE o in _Entitys) {
         _ReEntitys.Add(this.Default(o));
        }
    	return _ReEntitys;
    }
 
 	/// <summary>
 	/// Fills a grid object for the entity: runs query QID02806C with up to three extra filter pairs
 	/// from the event data, and tags each row with an encoded primary key string.
 	/// </summary>
 	public UID02806CE Search(XEventArgs objEventArgs, UID02806CE _Entity) {
		//Check Permission - ACCESS
		if (!_DocsPermission.AccessRight("UID02806C", ZZLOGON_ID, CommonData.ZZ_ATTRIB_ACCESS)) {
			_Entity.Exceptions.Add(new LogisticException("UID02806C", "NotAccessRight")); 
            return _Entity;
        }
 
     	ZZSQLStatement ZSQL = new ZZSQLStatement();
        ZSQL.Trans = this.Trans;
        ZSQL.UID_CODE = "UID02806C";
        ZSQL.ZZLiveBlock = this.ZZLiveBlock;
        // Asks for one row more than Top, so for Top 20 up to 21 rows are read.
        ZSQL.Restrict = objEventArgs.Top + 1;
    	ZSQL.Process("QID02806C");
    	ZZQLite objQLite = ZSQL.oZZQLite;
    	// Each pair combines a target T with a value V from the event data; the keys T1 to T3 and
    	// V1 to V3 must exist in Data.
    	objQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
    	objQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
    	objQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
    	objQLite.Make();
    	QueryRows objRows = new QueryRows(this.Trans);
    	objRows.CommandText = objQLite.SQLStatement;
    	objRows.Top = ZSQL.Restrict;
    	objRows.Open();

    	// Declares one grid column per attribute mapping before any row is added, so the column
    	// set matches the query's mapping order.
    	Wxf objWxf = new Wxf();
    	objWxf.XDeclareStart();
    	foreach(AttributeMapping o in objQLite.AttributeMappings) {
    		AttributeMapping o1 = (AttributeMapping) o;
    		objWxf.XDeclare(o1);
    	}
    	objWxf.XDeclareFinal();

		ZZCOLUMN objZCOLUMN = new ZZCOLUMN();
		objZCOLUMN.Trans = this.Trans;

    	// For each result row, adds a grid row, copies values by position, and assembles PK_DATA
    	// from columns the column catalogue flags as key columns.
    	while (!(objRows.EOF)) {
    		String PrimaryKey = "";
    		objWxf.AddNew();
    		int jj = 0; 
    		foreach(AttributeMapping o in objQLite.AttributeMappings) {
    		AttributeMapping o1 = (AttributeMapping) o;
    			// Reads by index jj, so the reader's column order must match the order of
    			// AttributeMappings.
    			object strValue = objRows[jj];
    			objWxf[o1.Name] = strValue;

    			// Reloads column metadata for each cell; PK_COLUMN_BIT then reflects the current
    			// table and column.
    			objZCOLUMN.getDefault(o1.TableName, o1.ColumnName); 
    			if(objZCOLUMN.PK_COLUMN_BIT) {
    				if (PrimaryKey != "" ) { PrimaryKey += "|"; }
    				// For key columns A with value 1 and B with value 2, PK_DATA becomes Base64 of
    				// "A=1", a bar, then Base64 of "B=2".
    				PrimaryKey += ZZGeneral.Base64Encoder(o1.ColumnName + "=" + strValue);
    			}
    			jj += 1;
    		}
    		objWxf.PK_DATA = PrimaryKey;
    		objWxf.Update();
    		objRows.MoveNext();
    	}
    	objRows.Close();
    	
    	_Entity.Wxf = objWxf;

    	return _Entity;
  	}
     
  	/// <summary>
  	/// Loads one record into the entity according to the navigation code: the query is ordered on
  	/// IV_DMI and only the first returned row is copied back.
  	/// </summary>
  	public UID02806CE Retrieves(XEventArgs objEventArgs, UID02806CE _Entity) {

		//Check Permission - ACCESS
		if (!_DocsPermission.AccessRight("UID02806C", ZZLOGON_ID, CommonData.ZZ_ATTRIB_ACCESS)) {
			_Entity.Exceptions.Add(new LogisticException("UID02806C", "NotAccessRight")); 
		        return _Entity;
		    }

        // This local hides the field of the same name; Update and Delete use the field instead.
        CriteriaRetrieve objRetrieveEntity 
                                = new CriteriaRetrieve(typeof (IVRMITMEntity));
        objRetrieveEntity.Top = objEventArgs.Top;
        this.objCondition = objRetrieveEntity.NewCondition();

        // With ascending order, FIRST sorts ascending and LAST descending; with descending order
        // both flip, so FIRST and LAST still land at opposite ends.
        bool issue_asc = _Setting.getBoolean("ZZOrderByAsc", CommonData.ZZ_ATTRIB_YES);

    	switch(objEventArgs.UDEF_CODE) {
    	case CommonData.UDEF_CODE_FIRST :
           	objRetrieveEntity.OrderBy("IV_DMI", 
            						  issue_asc);
            break;
    
    	case CommonData.UDEF_CODE_LAST :
           	objRetrieveEntity.OrderBy("IV_DMI", 
            						  !issue_asc);
            break;

    	// Example with ascending order and keys A, B, C: current IV_DMI B gives IV_DMI greater
    	// than B, sorted ascending, so C is returned.
    	case CommonData.UDEF_CODE_NEXT:
            // A non-empty P_DATA replaces IV_DMI as the starting point for NEXT.
            if ((_Entity.P_DATA == "")) {
                if (issue_asc) { 
                    this.objCondition.GreaterThan("IV_DMI", 
                                       _Entity.IV_DMI);
                }
                else {
                    this.objCondition.LessThan("IV_DMI", 
                                       _Entity.IV_DMI);
                }
            } 
            else {
                if (issue_asc) {
                    this.objCondition.GreaterThan("IV_DMI", 
                                              _Entity.P_DATA);
                }
                else {
                    this.objCondition.LessThan("IV_DMI", 
                                              _Entity.P_DATA);
                }
            }
           	objRetrieveEntity.OrderBy("IV_DMI", 
            						          issue_asc);
			break;
    	// Sorting opposite to the filter direction puts the nearest neighbour first: with keys A,
    	// B, C and current B, the filter keeps A and it is returned.
    	case CommonData.UDEF_CODE_PREV :
           	if(issue_asc) {
             	    this.objCondition.LessThan("IV_DMI", 
                                          _Entity.IV_DMI);
           	}
           	else {
        			this.objCondition.GreaterThan("IV_DMI", 
                                          _Entity.IV_DMI);
           	}
           	objRetrieveEntity.OrderBy("IV_DMI", 
            						  !issue_asc);
			break;
     	
    	// No filter is added, so the first record in display order is loaded; an empty result sets
    	// the entity back to verified.
    	case CommonData.UDEF_CODE_CANCEL :
           	objRetrieveEntity.OrderBy("IV_DMI", 
            						  issue_asc);
			break;

        // LOOKUP_COLUMN_NAME may hold several columns separated by semicolons, each matched
        // against the same LOOKUP_DATA value.
        case CommonData.UDEF_CODE_LOOKUP:
            ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...["
                                        + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
            ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...["
                                        + objEventArgs.Data["LOOKUP_DATA"]);
            String strColumnName = (string) objEventArgs.Data["LOOKUP_COLUMN_NAME"];
            String strData       = (string) objEventArgs.Data["LOOKUP_DATA"];
                 strColumnName += ";";
            string[] strArrayColumnName = strColumnName.Split(';');
            for(int kk=0; kk < strArrayColumnName.Length; kk++) {
                String strColumn = (string) strArrayColumnName[kk];
                // When the event data has more than one entry, each column's expression goes into
                // a nested condition under objCondition; otherwise it is added to objCondition
                // itself.
                if(objEventArgs.Data.Count > 1) {
                    Condition TempCondition = this.objCondition.NewCondition();
                    TempCondition.Expression(strColumn, strData);
                }
                else {
                    this.objCondition.Expression(strColumn, strData);
                }
            }
                objRetrieveEntity.OrderBy("IV_DMI", issue_asc);
            break;
        // ACTIVETAB and the default case both match IV_DMI exactly when it is set, and leave the
        // query unfiltered when it is empty.
        case CommonData.UDEF_ACTIVETAB:
           	if (_Entity.IV_DMI != "") {
              this.objCondition.Equals("IV_DMI", 
                                     _Entity.IV_DMI);
            }
           	objRetrieveEntity.OrderBy("IV_DMI", 
            						          issue_asc);
            break;

    	default:
           	if (_Entity.IV_DMI != "") {
              this.objCondition.Equals("IV_DMI", 
                                     _Entity.IV_DMI);
            }
           	objRetrieveEntity.OrderBy("IV_DMI", 
            						          issue_asc);
            break;

    	}
        // Data permission is applied after the navigation filter so it narrows every mode, FIRST
        // and LAST included.
        _DataPermission.AccessCondition(this.objCondition);
  
        // A non-empty IV_NO adds an equality filter on IV_NO in every mode.
        if (!Util.IsNullOrEmpty(_Entity.IV_NO)) {
            this.objCondition.Equals("IV_NO", 
                                    _Entity.IV_NO);
        }

        List<IVRMITMEntity> iVRMITMEntitys = 
        		this.Trans.RetrieveEntitys<IVRMITMEntity>(objRetrieveEntity);
        ZZTrace.Debug(ZFILE_NAME, "...123456...[" + iVRMITMEntitys.Count);


        // An empty result maps to a mode-specific outcome: NEXT gives end of data, PREV gives
        // beginning of data, FIRST or LAST gives no data at all.
        if(iVRMITMEntitys.Count == 0 &&
        	objEventArgs.UDEF_CODE == CommonData.UDEF_CODE_NEXT) {

      	    _Entity.Exceptions.Add(new LogisticException("IV_DMI", 
      	                                    CommonData.EXCEPTION_DATA_EOF, 
      	                                    CommonData.EXCEPTION_DATA_EOF)); 
            return _Entity;

        }

        if(iVRMITMEntitys.Count == 0 &&
        	objEventArgs.UDEF_CODE == CommonData.UDEF_CODE_PREV) {

      	    _Entity.Exceptions.Add(new LogisticException("IV_DMI", 
      	                                    CommonData.EXCEPTION_DATA_BOF, 
      	                                    CommonData.EXCEPTION_DATA_BOF)); 
            return _Entity;

        }

        if( iVRMITMEntitys.Count == 0 &&
           (objEventArgs.UDEF_CODE == CommonData.UDEF_CODE_FIRST || 
            objEventArgs.UDEF_CODE == CommonData.UDEF_CODE_LAST )
          )  {

      	    _Entity.Exceptions.Add(new LogisticException("IV_DMI", 
      	                                    CommonData.EXCEPTION_DATA_BLANK, 
      	                                    CommonData.EXCEPTION_DATA_BLANK)); 
            return _Entity;

        }

        // ACTIVETAB with no match returns the entity untouched, with no exception.
        if(iVRMITMEntitys.Count == 0 &&
        	objEventArgs.UDEF_CODE == CommonData.UDEF_ACTIVETAB) {
        	return _Entity;
        }

	    // Any other mode with no match adds no exception; only CANCEL changes the status.
	    if(iVRMITMEntitys.Count == 0 )  { 
		        	if(objEventArgs.UDEF_CODE == CommonData.UDEF_CODE_CANCEL) {
				_Entity.DATA_STATUS_CODE = CommonData.DATA_STATUS_VERIFIED;
	    		}
	    } else {
      	    // Only the first row is used, which depends on the OrderBy chosen above.
      	    IVRMITMEntity iVRMITMEntity = iVRMITMEntitys[0];
	    	ZZTrace.IXLELIN_DEBUG_LOG = true;

        	_Entity.IV_NO = iVRMITMEntity.IV_NO;  
        	_Entity.IV_DMI = iVRMITMEntity.IV_DMI;  
        	_Entity.MITEM_NAME01 = iVRMITMEntity.MITEM_NAME01;  
        	_Entity.MITEM_NAME02 = iVRMITMEntity.MITEM_NAME02;  
        	_Entity.MITEM_AMT = iVRMITMEntity.MITEM_AMT;  
        	_Entity.ACC_CODE01 = iVRMITMEntity.ACC_CODE01;  
    
            // Audit dates go through the converter and come back as strings; users and security
            // codes are copied as they are.
            _Entity.UZADD_DATE             = _Convert.ToDateTimeString(iVRMITMEntity.ZADD_DATE);
            _Entity.UZADD_USER             = iVRMITMEntity.ZADD_USER;
            _Entity.UZCHG_DATE          = _Convert.ToDateTimeString(iVRMITMEntity.ZCHG_DATE);
            _Entity.UZCHG_USER             = iVRMITMEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1        = iVRMITMEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2        = iVRMITMEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3        = iVRMITMEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4        = iVRMITMEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5        = iVRMITMEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6        = iVRMITMEntity.ZSECURITY_CODE6;
            _Entity.DATA_STATUS_CODE      = CommonData.DATA_STATUS_VERIFIED;
        }

    	return _Entity;
  	}
 
    /// <summary>
    /// Creates a new record whose IV_DMI always comes from the key generator, so any IV_DMI the
    /// caller supplied is overwritten.
    /// </summary>
    public UID02806CE AddNew(UID02806CE _Entity) {
        
    	//Check Permission - ADDNEW
    	if (!_DocsPermission.AccessRight("UID02806C", ZZLOGON_ID, CommonData.ZZ_ATTRIB_ADDNEW)) {
      	    _Entity.Exceptions.Add(new LogisticException("UID02806C", "NotAddnewRight")); 
            return _Entity;
        }
    	_Entity.ATVT_CODE = CommonData.ZZ_ATTRIB_ADDNEW;

    	// Process Verify
        _Entity = Verify(_Entity);
        // Stops before a key is drawn when validation failed.
        if (_Entity.Exceptions.Count > 0) { return _Entity; }

    	IVRMITMEntity iVRMITMEntity= new IVRMITMEntity();

        // Produces the next number for this screen's prefix in DT_NO.
        ZZHDKeyLib HDKey = new ZZHDKeyLib();
        HDKey.Trans = Trans;
        HDKey.PREFIX_CODE = "UID02806C";
        HDKey.Process();
        _Entity.IV_DMI = HDKey.DT_NO;
        iVRMITMEntity.IV_DMI = _Entity.IV_DMI;
        Trans.RetrieveEntity(iVRMITMEntity);

    	// Verified after the lookup means a row with the generated key already exists; the entity
    	// then reports that key as existing and nothing is saved.
    	if(iVRMITMEntity.Verified) {
      	    _Entity.Exceptions.Add(new LogisticException("IV_DMI", 
      	    										CommonData.EXCEPTION_DATA_EXIST,
      	    										_Entity.IV_DMI)); 
    	    return _Entity;
    	}

  		iVRMITMEntity.ZADD_DATE = System.DateTime.Now;
  		iVRMITMEntity.ZADD_USER = ZZLOGON_ID;

        // Re-reads access rights so the security codes and right stamped on the new row come from
        // the current ACCESS_AUTH.
        _DataPermission.TABLE_NAME = "IVRMITM";
        _DataPermission.DataAccessRight();
        iVRMITMEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
        iVRMITMEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
        iVRMITMEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
        iVRMITMEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
        iVRMITMEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
        iVRMITMEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
        iVRMITMEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

        // Echoes the audit and security values back to the caller before the save.
        _Entity.UZADD_DATE = _Convert.ToDateTimeString(iVRMITMEntity.ZADD_DATE);
        _Entity.UZADD_USER = iVRMITMEntity.ZADD_USER;
        _Entity.UZCHG_DATE = _Convert.ToDateTimeString(iVRMITMEntity.ZCHG_DATE);
        _Entity.UZCHG_USER = iVRMITMEntity.ZCHG_USER;
        _Entity.USECURITY_CODE1 = iVRMITMEntity.ZSECURITY_CODE1;
        _Entity.USECURITY_CODE2 = iVRMITMEntity.ZSECURITY_CODE2;
        _Entity.USECURITY_CODE3 = iVRMITMEntity.ZSECURITY_CODE3;
        _Entity.USECURITY_CODE4 = iVRMITMEntity.ZSECURITY_CODE4;
        _Entity.USECURITY_CODE5 = iVRMITMEntity.ZSECURITY_CODE5;
        _Entity.USECURITY_CODE6 = iVRMITMEntity.ZSECURITY_CODE6;
        
        iVRMITMEntity.IV_NO = _Entity.IV_NO;
        iVRMITMEntity.IV_DMI = _Entity.IV_DMI;
        iVRMITMEntity.MITEM_NAME01 = _Entity.MITEM_NAME01;
        iVRMITMEntity.MITEM_NAME02 = _Entity.MITEM_NAME02;
        iVRMITMEntity.MITEM_AMT = _Entity.MITEM_AMT;
        iVRMITMEntity.ACC_CODE01 = _Entity.ACC_CODE01;
      
        // Business fields are copied from the entity just before the save, so IV_DMI is the
        // generated key.
        Trans.SaveChanges(iVRMITMEntity); 

        _Entity.DATA_STATUS_CODE      = CommonData.DATA_STATUS_VERIFIED;
    	return _Entity;
  	}

  	/// <summary>
  	/// Changes an existing record found by IV_DMI, limited by the update condition from data
  	/// permission; a missing or unverified row gives a not-found exception.
  	/// </summary>
  	public UID02806CE Update(UID02806CE _Entity) {
    	//Check Permission - UPDATE
    	if (!_DocsPermission.AccessRight("UID02806C", ZZLOGON_ID, CommonData.ZZ_ATTRIB_UPDATE)) { 
      	_Entity.Exceptions.Add(new LogisticException("UID02806C", "NotUpdateRight")); 
        return _Entity;
    	}
    	_Entity.ATVT_CODE = CommonData.ZZ_ATTRIB_UPDATE;


      // A missing key is recorded, but Verify still runs so its field errors are reported in the
      // same call.
      if(_Entity.IV_DMI == "") {
      	_Entity.Exceptions.Add(new LogisticException("IV_DMI", CommonData.EXCEPTION_DATA_MISS));
      }
		// Process Verify
		_Entity = Verify(_Entity);
		if (_Entity.Exceptions.Count > 0) { return _Entity; }


	    objRetrieveEntity = new CriteriaRetrieve(typeof(IVRMITMEntity));
	    objCondition = objRetrieveEntity.NewCondition();

	    objCondition.Equals("IV_DMI", _Entity.IV_DMI);
        // Rows the user may not update are filtered out here, so they show up as not found rather
        // than as a permission error.
        _DataPermission.UpdateCondition(objCondition);

	    EntityObject eo = this.Trans.RetrieveEntity(objRetrieveEntity);
	    if(eo != null) {
	      	IVRMITMEntity iVRMITMEntity = (IVRMITMEntity) eo;
	      	// A returned object that is not Verified is treated the same as no row.
	      	if(iVRMITMEntity.Verified) {
	      		iVRMITMEntity.ZCHG_DATE = System.DateTime.Now;
  	  			iVRMITMEntity.ZCHG_USER = ZZLOGON_ID;
	        	iVRMITMEntity.IV_NO = _Entity.IV_NO;  
	        	iVRMITMEntity.IV_DMI = _Entity.IV_DMI;  
	        	iVRMITMEntity.MITEM_NAME01 = _Entity.MITEM_NAME01;  
	        	iVRMITMEntity.MITEM_NAME02 = _Entity.MITEM_NAME02;  
	        	iVRMITMEntity.MITEM_AMT = _Entity.MITEM_AMT;  
	        	iVRMITMEntity.ACC_CODE01 = _Entity.ACC_CODE01;  
	            // Audit values are copied back only after the save, so the caller sees the new
	            // change date and user.
	            Trans.SaveChanges(iVRMITMEntity); 
            	_Entity.UZADD_DATE             = _Convert.ToDateTimeString(iVRMITMEntity.ZADD_DATE);
            	_Entity.UZADD_USER             = iVRMITMEntity.ZADD_USER;
            	_Entity.UZCHG_DATE          = _Convert.ToDateTimeString(iVRMITMEntity.ZCHG_DATE);
            	_Entity.UZCHG_USER             = iVRMITMEntity.ZCHG_USER;
            	_Entity.USECURITY_CODE1        = iVRMITMEntity.ZSECURITY_CODE1;
            	_Entity.USECURITY_CODE2        = iVRMITMEntity.ZSECURITY_CODE2;
            	_Entity.USECURITY_CODE3        = iVRMITMEntity.ZSECURITY_CODE3;
            	_Entity.USECURITY_CODE4        = iVRMITMEntity.ZSECURITY_CODE4;
            	_Entity.USECURITY_CODE5        = iVRMITMEntity.ZSECURITY_CODE5;
            	_Entity.USECURITY_CODE6        = iVRMITMEntity.ZSECURITY_CODE6;
	            
		        _Entity.DATA_STATUS_CODE      = CommonData.DATA_STATUS_VERIFIED;
	        } 
	        else {
                _Entity.Exceptions.Add(new LogisticException("IV_DMI", CommonData.EXCEPTION_DATA_NOT_FD));
	        }
	    } 
	    else {
            _Entity.Exceptions.Add(new LogisticException("IV_DMI", CommonData.EXCEPTION_DATA_NOT_FD));
	    }
    	return _Entity;
  	}

    /// <summary>
    /// Removes the record with the given IV_DMI, limited by the delete condition from data
    /// permission; an empty key or no matching row adds an exception.
    /// </summary>
    public UID02806CE Delete(UID02806CE _Entity) {
    	//Check Permission - Delete
    	if (!_DocsPermission.AccessRight("UID02806C", ZZLOGON_ID, CommonData.ZZ_ATTRIB_DELETE)) { 
      	_Entity.Exceptions.Add(new LogisticException("UID02806C", "NotDeleteRight")); 
        return _Entity;
    	}
    	_Entity.ATVT_CODE = CommonData.ZZ_ATTRIB_DELETE;

        // Unlike Update, an empty key returns at once.
        if(_Entity.IV_DMI == "") {
      	    _Entity.Exceptions.Add(new LogisticException("IV_DMI", CommonData.EXCEPTION_DATA_MISS));
            return _Entity; 
        }

        objRetrieveEntity = new CriteriaRetrieve(typeof(IVRMITMEntity));
        objCondition = objRetrieveEntity.NewCondition();
        objCondition.Equals("IV_DMI", _Entity.IV_DMI);
        // Rows outside the user's delete rights are excluded, so they report not found.
        _DataPermission.DeleteCondition(objCondition);

        EntityObject eo = this.Trans.RetrieveEntity(objRetrieveEntity);
        if (eo != null) {
            // Deletes only a verified row; otherwise adds not found.
            if (eo.Verified) {
                Trans.DeleteEntity(eo);
           } else {
	           _Entity.Exceptions.Add(new LogisticException("IV_DMI", CommonData.EXCEPTION_DATA_NOT_FD));
               return _Entity;
           }
		} else {
	           _Entity.Exceptions.Add(new LogisticException("IV_DMI", CommonData.EXCEPTION_DATA_NOT_FD));
        }
    	return _Entity;
  	}
 
   #endregion

  	/// <summary>
  	/// Hook for custom actions; it returns the entity unchanged and ignores the event arguments.
  	/// </summary>
  	public UID02806CE UserDefine(XEventArgs cMethod, UID02806CE _Entity) {
   	  	return _Entity;
  	}

	}
 #endregion
}
