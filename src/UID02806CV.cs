/*
 * Builds, fills and renders one data-entry screen with a search grid, on top of the framework's
 * window, form, panel and toolbar helpers. OnInit reads request state from an XStatus bound to the
 * HttpContext and resolves the logon id and language from a live block. It also creates the one
 * StreamContext that the caption, permission, lookup, toolbar and grid helpers share, and
 * assembles an XForm of fixed fields, custom-defined fields and permission-gated audit captions.
 * setValue and getValue copy values between the controls and the UID02806CE entity. Render builds
 * the toolbar, writes the view status codes back into the request state, filters the grid and
 * renders the window. OnInit must run first, because it creates Trans and fills oWindow, which
 * Render depends on.
 */
namespace Ixlelin.UserPanel
{ 
  using System;
  using System.Web;
  using System.Web.UI;
  using System.Collections.Generic;

  using Ixlelin.Framework;
  using Ixlelin.Framework.Util;
  using Ixlelin.Framework.Business;
  using Ixlelin.Framework.DA;
  using Ixlelin.Framework.UI;
  using Dot.StreamObject;

  /// <summary>
  /// Holds the entity, the screen's controls and the helpers. One instance serves one request,
  /// since OnInit binds it to that request's HttpContext.
  /// </summary>
  public class UID02806CV
  { 
    /// <summary>
    /// Passed as the source name to every ZZTrace call in this class.
    /// </summary>
    private const string  ZFILE_NAME = "UID02806CV";
    /// <summary>
    /// Edition code handed to the grid panel through ZZMUKI_EDITION in OnInit.
    /// </summary>
    private const string  IXLELIN_EDITION = "MIN";
    private string _ATVT_CODE = ""; 
    /// <summary>
    /// Screen code that keys captions, panels, permissions, toolbars, the form and the grid. OnInit
    /// assigns the same value again.
    /// </summary>
    private string UID_CODE = "UID02806C";
    private string _DbName = "";
    /// <summary>
    /// Backs the public DATA_STATUS_CODE property only. The toolbars in Render read the entity's
    /// DATA_STATUS_CODE, not this field.
    /// </summary>
    private string _DATA_STATUS_CODE = "NONE";
    //徵理8碼介面變數 2009-7-11

   private string _LOGON_LANG = "";
   /// <summary>
   /// The backing fields from here down are filled in OnInit from _STATUS_DATA or the live block,
   /// through their public properties.
   /// </summary>
   private string _ZZLiveBlock = "";
   private string _ZZEventOpts = "";
   private string _ZZVIEW_STATUS_CODE = "";
   private string _ZZVIEW_STAGEU_CODE = "";
   private string _ZZEventStatus = "";
   private string _ZZEventStage = "";
   private string _ZZEventArgs = "";
   private string _ZZLOGON_ID = "";

     /// <summary>
     /// Per-request status dictionary bound to the HttpContext in OnInit. Its string values are
     /// compared with "" to test for absence. Render writes the view codes back into it and gives
     /// it to the window as WindowsStatus.
     /// </summary>
     private XStatus _STATUS_DATA = new XStatus() ;

     /// <summary>
     /// The Text holds the chosen search column or column list. OnInit fills the list of selectable
     /// columns.
     /// </summary>
     private WebOption _WebOption = new WebOption();
     /// <summary>
     /// The Text holds the search value. Render filters the grid only when both this and
     /// _WebOption.Text are non-empty.
     /// </summary>
     private WebLookup _WebLookup = new WebLookup();
     /// <summary>
     /// Gets the live block and Trans in OnInit, before any conversion that runs in Render.
     /// </summary>
     private XConvert _Convert = new XConvert();
     /// <summary>
     /// OnInit replaces this instance and calls LoadCaption before any Caption lookup.
     /// </summary>
     private ZZCaptions _Captions = new ZZCaptions();

     private Window  oWindow  = new Window();
     /// <summary>
     /// Null until OnInit creates it. Every field control, custom field and audit caption is added
     /// to it.
     /// </summary>
     private XForm oXForm;
     private WebBTNS objWebBTNS = new WebBTNS();
     /// <summary>
     /// OnInit replaces this with dbTab.Panels. If getValue runs before OnInit, it writes into this
     /// initial instance, which OnInit then discards.
     /// </summary>
     private WebPanels objWebPanels = new WebPanels();
     /// <summary>
     /// Public, so callers can append errors. Render hands the same list to the window.
     /// </summary>
     public List<LogisticException> Exceptions = new List<LogisticException>();
     /// <summary>
     /// Created in OnInit from DbName and shared by every helper. It stays null until then.
     /// </summary>
     private  StreamContext Trans;
     /// <summary>
     /// Entity that setValue fills from the controls and getValue reads back. It can be replaced
     /// through the Entity property.
     /// </summary>
     private UID02806CE _UID02806CEntity = new UID02806CE() ;
     private XEventArgs objXEventArgs = new XEventArgs() ;
     private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
     /// <summary>
     /// Grid panel listing rows of the query code QID02806C. It is configured in OnInit and
     /// filtered and processed in Render.
     /// </summary>
     private WebCellsPanel _WebCellsPanel  = new WebCellsPanel();
     /******************************************************************/
     //宣告並建立網頁元件

     
     private WebTextBox  objIVRMITM_IV_NO = new WebTextBox();
     /// <summary>
     /// Each control below gets its name, caption and layout in OnInit. Only the editable ones are
     /// read back by setValue.
     /// </summary>
     private WebTextBox  objIVRMITM_IV_DMI = new WebTextBox();
     private WebTextBox  objIVRMITM_MITEM_NAME01 = new WebTextBox();
     private WebTextBox  objIVRMITM_MITEM_NAME02 = new WebTextBox();
     /// <summary>
     /// Amount field configured with two decimal places. setValue converts its text with ToDecimal.
     /// </summary>
     private WebFloatBox  objIVRMITM_MITEM_AMT = new WebFloatBox();
     private WebTextBox  objIVRMITM_ACC_CODE01 = new WebTextBox();
     /// <summary>
     /// The captions from here through USTAGE_CODE are added to the form only when the logon id has
     /// the SECURITY_CODE access right. getValue sets their Text either way.
     /// </summary>
     private WebCaption  objIVRMITM_USECURITY_CODE1 = new WebCaption(); 
     private WebCaption  objIVRMITM_USECURITY_CODE2 = new WebCaption(); 
     private WebCaption  objIVRMITM_USECURITY_CODE3 = new WebCaption(); 
     private WebCaption  objIVRMITM_USECURITY_CODE4 = new WebCaption(); 
     private WebCaption  objIVRMITM_USECURITY_CODE5 = new WebCaption(); 
     private WebCaption  objIVRMITM_USECURITY_CODE6 = new WebCaption(); 
     private WebCaption  objIVRMITM_UZADD_DATE = new WebCaption(); 
     private WebCaption  objIVRMITM_UZADD_USER = new WebCaption(); 
     private WebCaption  objIVRMITM_UZCHG_DATE = new WebCaption(); 
     private WebCaption  objIVRMITM_UZCHG_USER = new WebCaption(); 
     private WebCaption  objIVRMITM_USECURITY_RIGHT = new WebCaption(); 
     private WebCaption  objIVRMITM_USTAGE_CODE = new WebCaption(); 
     /// <summary>
     /// Hidden box added to the form. setValue and getValue never touch it.
     /// </summary>
     private WebHideBox oDATA_VFS_UXDIR_CODE = new WebHideBox();
     /// <summary>
     /// Shows the fixed screen code. It is added to the form without the permission check.
     /// </summary>
     private WebCaption  objIVRMITM_XUID_CODE = new WebCaption(); 
     
     
     // 可能會有的額外加上的選單欄位
     private List<AComponent> _ZZCDFElect = new List<AComponent>();
     /// <summary>
     /// Does nothing. All setup happens in OnInit.
     /// </summary>
     public UID02806CV()
     {
     }

     /// <summary>
     /// Copies the posted control text into the entity. It must run after the controls hold the
     /// request's values.
     /// </summary>
     public void setValue()
     {
           _UID02806CEntity.IV_NO = _Convert.ToString(objIVRMITM_IV_NO.Text);
           _UID02806CEntity.IV_DMI = _Convert.ToString(objIVRMITM_IV_DMI.Text);
           // On a first request the IsPostBack status is empty. In that case a non-empty
           // lnk_IVRMITM_IV_DMI request value overrides the textbox. For example,
           // ?lnk_IVRMITM_IV_DMI=X sets IV_DMI to X, while on a postback the textbox value is
           // kept.
           if(_STATUS_DATA["IsPostBack"] =="")
           {
              if(ZZGeneral.XRequest("lnk_IVRMITM_IV_DMI")!="")
              {
                 _UID02806CEntity.IV_DMI = ZZGeneral.XRequest("lnk_IVRMITM_IV_DMI");
              }
           }
           _UID02806CEntity.MITEM_NAME01 = _Convert.ToString(objIVRMITM_MITEM_NAME01.Text);
           _UID02806CEntity.MITEM_NAME02 = _Convert.ToString(objIVRMITM_MITEM_NAME02.Text);
           // The amount goes through ToDecimal. The other fields are converted with ToString.
           _UID02806CEntity.MITEM_AMT = _Convert.ToDecimal(objIVRMITM_MITEM_AMT.Text);
           _UID02806CEntity.ACC_CODE01 = _Convert.ToString(objIVRMITM_ACC_CODE01.Text);
     }
     /// <summary>
     /// Copies the entity back into the controls for display. It also publishes IV_DMI into the
     /// panels, so panel-level rendering can read it.
     /// </summary>
     public void getValue()
     {
        // Stored under this screen's code with the key XIV_DMI, beside the stage and view_status
        // values that Render sets.
        objWebPanels["UID02806C","XIV_DMI"] = _Convert.ToString(_UID02806CEntity.IV_DMI);
        objIVRMITM_IV_NO.Text = _Convert.ToString(_UID02806CEntity.IV_NO);
        objIVRMITM_IV_DMI.Text = _Convert.ToString(_UID02806CEntity.IV_DMI);
        objIVRMITM_MITEM_NAME01.Text = _Convert.ToString(_UID02806CEntity.MITEM_NAME01);
        objIVRMITM_MITEM_NAME02.Text = _Convert.ToString(_UID02806CEntity.MITEM_NAME02);
        objIVRMITM_MITEM_AMT.Text = _Convert.ToString(_UID02806CEntity.MITEM_AMT);
        objIVRMITM_ACC_CODE01.Text = _Convert.ToString(_UID02806CEntity.ACC_CODE01);
        // The audit and security values are assigned directly, without going through _Convert.
        objIVRMITM_USECURITY_CODE1.Text = _UID02806CEntity.USECURITY_CODE1;
        objIVRMITM_USECURITY_CODE2.Text = _UID02806CEntity.USECURITY_CODE2;
        objIVRMITM_USECURITY_CODE3.Text = _UID02806CEntity.USECURITY_CODE3;
        objIVRMITM_USECURITY_CODE4.Text = _UID02806CEntity.USECURITY_CODE4;
        objIVRMITM_USECURITY_CODE5.Text = _UID02806CEntity.USECURITY_CODE5;
        objIVRMITM_USECURITY_CODE6.Text = _UID02806CEntity.USECURITY_CODE6;
        // USECURITY_RIGHT is the only audit value converted with ToString before display.
        objIVRMITM_USECURITY_RIGHT.Text = _UID02806CEntity.USECURITY_RIGHT.ToString();
        objIVRMITM_UZADD_DATE.Text = _UID02806CEntity.UZADD_DATE;
        objIVRMITM_UZADD_USER.Text = _UID02806CEntity.UZADD_USER;
        objIVRMITM_UZCHG_DATE.Text = _UID02806CEntity.UZCHG_DATE;
        objIVRMITM_UZCHG_USER.Text = _UID02806CEntity.UZCHG_USER;
     }

    /// <summary>
    /// Builds the whole screen for one request. Trans has to exist before any helper receives it.
    /// Captions have to be loaded before the first Caption call. The form, lookup and grid have to
    /// be attached before oWindow.OnInit, which runs last.
    /// </summary>
    public void OnInit(HttpContext objHttpContext)
    {
       UID_CODE= "UID02806C";
       DbName = ZZGeneral.DbName();
       _STATUS_DATA.OnInit(objHttpContext);
       // Records this screen's code in the shared request state.
       _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
       //20090604 USQL
       _STATUS_DATA["ZZUSQL_CODE"] = "QID02806C";
       // These reads restore the values that an earlier Render stored. An empty value means the
       // key was not present.
       ZZEventOpts = _STATUS_DATA["ZZEventOpts"] ;
       ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
       LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
       ZZEventStatus = _STATUS_DATA["ZZEventStatus"] ;
       ZZEventStage = _STATUS_DATA["ZZEventStage"] ;
       ZZEventArgs = _STATUS_DATA["ZZEventArgs"] ;
       ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"] ;
       ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"] ;
       
       
       // Every helper created from here on shares this one StreamContext.
       Trans = new StreamContext(DbName) ;
       ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
       XLiveManagement objLiveManagement=XLiveManagement.getInstance();
       objLiveManagement.DbName = DbName;
       // The logon id comes from the live block, not from the request state. It is later checked
       // for the SECURITY_CODE right.
       ZZLOGON_ID = objLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
       // The request's language takes priority. The live block's language is used only when the
       // request gives none.
       if (LOGON_LANG =="")
       {
          LOGON_LANG = objLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
       }       
 
       _Convert.ZZLiveBlock = ZZLiveBlock;
       _Convert.Trans = Trans;
       _Captions = new ZZCaptions();
       _Captions.DbName = DbName;

       _DocsPermission.Trans = Trans;
       // Panel為系統單頭資料和其它參數相關顯示元件，可用它建立搜尋，插入，修改的所使用抬頭欄位
	     dbTab  dbTab = new dbTab() ;
	     dbTab.UID_CODE = UID_CODE ;
       dbTab.Trans = Trans;
	     dbTab.Create() ;
		   objWebPanels= dbTab.Panels ;
        
       oWindow.AddPanels(objWebPanels  ) ;       
       oWindow.Trans = Trans;  
       oWindow.ZZLiveBlock = ZZLiveBlock ; 
       oWindow.LOGON_LANG = LOGON_LANG ;          
       // 檢視模式顯示
       ZZSetting objSetting = new ZZSetting();
       objSetting.Trans = Trans;

       // Must come before every Caption call below. Otherwise captions would be looked up before
       // they are loaded.
       _Captions.LoadCaption();

       _WebOption.Name = "Txt_Quick_Field";
      _WebOption.STATUS_CODE = "VIEW";
      _WebOption.VIEW_STATUS_CODE = "VIEW";
       // Reads the ZZLOOKUP_ANY_COLUMN setting with "YES" as the default.
       Boolean bolQuick_Field = objSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
       //啟始查詢畫面
       if(bolQuick_Field==true)
       {
          // When the any-column search is enabled, it becomes the first search choice and the
          // option's status and stage codes change to HIDDEN.
          _WebOption.Add("ZZLOOKUP_ANY_COLUMN",_Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
          _WebOption.STATUS_CODE = "HIDDEN";
          _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
       }        
       // These five search columns match the list that Render builds for the any-column search. A
       // column added here needs adding there too.
       _WebOption.Add("IVRMITM.IV_NO",_Captions.Caption(UID_CODE,"lbl_IV_NO"));
       _WebOption.Add("IVRMITM.IV_DMI",_Captions.Caption(UID_CODE,"lbl_IV_DMI"));
       _WebOption.Add("IVRMITM.MITEM_NAME01",_Captions.Caption(UID_CODE,"lbl_MITEM_NAME01"));
       _WebOption.Add("IVRMITM.MITEM_NAME02",_Captions.Caption(UID_CODE,"lbl_MITEM_NAME02"));
       _WebOption.Add("IVRMITM.ACC_CODE01",_Captions.Caption(UID_CODE,"lbl_ACC_CODE01"));
       
       // The lookup uses its own code, QDD02806C, and reads the column list from _WebOption.
       _WebLookup.UGET_CODE = "QDD02806C";
       _WebLookup.Trans = Trans;
       _WebLookup.DbName = DbName;
       _WebLookup.XWebOption = _WebOption ;
       oWindow.AddLookUp(_WebLookup);

       // 設定左上的過帳檢視的選單內容
       XOption opX = new XOption();
       opX.UID_CODE = UID_CODE;
       opX.Trans = Trans;

       // 註冊互動屬性對照表
       XDepend xDepend = new XDepend();
       xDepend.UID_CODE = UID_CODE;
       xDepend.Trans = Trans;

       // 讀取客戶端自訂的欄位
       ZZCDF zzCDF = new ZZCDF();
       zzCDF.UID_CODE = UID_CODE;
       zzCDF.Trans = Trans;

      // 客戶端需要自訂的畫面

	      oXForm = new XForm();
	      oXForm.UID_CODE = UID_CODE;
        oXForm.DbName = DbName;
        //新增欄位
      objIVRMITM_IV_NO.Name="Txt_IVRMITM_IV_NO";
      objIVRMITM_IV_NO.OnBlurEvents="";
      objIVRMITM_IV_NO.Length=12;
      objIVRMITM_IV_NO.Height=0;
      objIVRMITM_IV_NO.Decimal_Point=0;
      objIVRMITM_IV_NO.STATUS_CODE="";
      objIVRMITM_IV_NO.Compulsory=false;
      objIVRMITM_IV_NO.Caption=_Captions.Caption(UID_CODE,"lbl_IV_NO");
      objIVRMITM_IV_NO.COLSPAN=1;
      objIVRMITM_IV_NO.ROWSPAN=1;
      objIVRMITM_IV_NO.Index=102000;
      objIVRMITM_IV_NO.NEW_LINE=true;
      objIVRMITM_IV_NO.NEW_CELL=true;
      objIVRMITM_IV_NO.LINE_REVEAL=false;
	      oXForm.AddObject(objIVRMITM_IV_NO );
   
        //新增欄位
      objIVRMITM_IV_DMI.Name="Txt_IVRMITM_IV_DMI";
      objIVRMITM_IV_DMI.OnBlurEvents="";
      objIVRMITM_IV_DMI.Length=15;
      objIVRMITM_IV_DMI.Height=0;
      objIVRMITM_IV_DMI.Decimal_Point=0;
      // Hidden on screen, but setValue and getValue still carry its value.
      objIVRMITM_IV_DMI.STATUS_CODE="HIDDEN";
      objIVRMITM_IV_DMI.Compulsory=false;
      objIVRMITM_IV_DMI.Caption=_Captions.Caption(UID_CODE,"lbl_IV_DMI");
      objIVRMITM_IV_DMI.COLSPAN=1;
      objIVRMITM_IV_DMI.ROWSPAN=1;
      objIVRMITM_IV_DMI.Index=103000;
      objIVRMITM_IV_DMI.NEW_LINE=true;
      objIVRMITM_IV_DMI.NEW_CELL=true;
      objIVRMITM_IV_DMI.LINE_REVEAL=false;
	      oXForm.AddObject(objIVRMITM_IV_DMI );
   
        //新增欄位
      objIVRMITM_MITEM_NAME01.Name="Txt_IVRMITM_MITEM_NAME01";
      objIVRMITM_MITEM_NAME01.OnBlurEvents="";
      objIVRMITM_MITEM_NAME01.Length=30;
      objIVRMITM_MITEM_NAME01.Height=0;
      objIVRMITM_MITEM_NAME01.Decimal_Point=0;
      // Editable only in the ADDNEW and UPDATE modes. Only this field and the amount are
      // Compulsory.
      objIVRMITM_MITEM_NAME01.STATUS_CODE="ADDNEW,UPDATE";
      objIVRMITM_MITEM_NAME01.Compulsory=true;
      objIVRMITM_MITEM_NAME01.Caption=_Captions.Caption(UID_CODE,"lbl_MITEM_NAME01");
      objIVRMITM_MITEM_NAME01.COLSPAN=1;
      objIVRMITM_MITEM_NAME01.ROWSPAN=1;
      objIVRMITM_MITEM_NAME01.Index=104000;
      objIVRMITM_MITEM_NAME01.NEW_LINE=true;
      objIVRMITM_MITEM_NAME01.NEW_CELL=true;
      objIVRMITM_MITEM_NAME01.LINE_REVEAL=false;
	      oXForm.AddObject(objIVRMITM_MITEM_NAME01 );
   
        //新增欄位
      objIVRMITM_MITEM_NAME02.Name="Txt_IVRMITM_MITEM_NAME02";
      objIVRMITM_MITEM_NAME02.OnBlurEvents="";
      objIVRMITM_MITEM_NAME02.Length=30;
      objIVRMITM_MITEM_NAME02.Height=0;
      objIVRMITM_MITEM_NAME02.Decimal_Point=0;
      objIVRMITM_MITEM_NAME02.STATUS_CODE="ADDNEW,UPDATE";
      objIVRMITM_MITEM_NAME02.Compulsory=false;
      objIVRMITM_MITEM_NAME02.Caption=_Captions.Caption(UID_CODE,"lbl_MITEM_NAME02");
      objIVRMITM_MITEM_NAME02.COLSPAN=1;
      objIVRMITM_MITEM_NAME02.ROWSPAN=1;
      objIVRMITM_MITEM_NAME02.Index=105000;
      objIVRMITM_MITEM_NAME02.NEW_LINE=true;
      objIVRMITM_MITEM_NAME02.NEW_CELL=true;
      objIVRMITM_MITEM_NAME02.LINE_REVEAL=false;
	      oXForm.AddObject(objIVRMITM_MITEM_NAME02 );
   
        //新增欄位
      objIVRMITM_MITEM_AMT.Name="Txt_IVRMITM_MITEM_AMT";
      objIVRMITM_MITEM_AMT.OnBlurEvents="";
      objIVRMITM_MITEM_AMT.Length=18;
      objIVRMITM_MITEM_AMT.Height=0;
      // Two decimal places, matching the ToDecimal conversion in setValue.
      objIVRMITM_MITEM_AMT.Decimal_Point=2;
      objIVRMITM_MITEM_AMT.STATUS_CODE="ADDNEW,UPDATE";
      objIVRMITM_MITEM_AMT.Compulsory=true;
      objIVRMITM_MITEM_AMT.Caption=_Captions.Caption(UID_CODE,"lbl_MITEM_AMT");
      objIVRMITM_MITEM_AMT.COLSPAN=1;
      objIVRMITM_MITEM_AMT.ROWSPAN=1;
      objIVRMITM_MITEM_AMT.Index=106000;
      objIVRMITM_MITEM_AMT.NEW_LINE=true;
      objIVRMITM_MITEM_AMT.NEW_CELL=true;
      objIVRMITM_MITEM_AMT.LINE_REVEAL=false;
	      oXForm.AddObject(objIVRMITM_MITEM_AMT );
   
        //新增欄位
      objIVRMITM_ACC_CODE01.Name="Txt_IVRMITM_ACC_CODE01";
      objIVRMITM_ACC_CODE01.OnBlurEvents="";
      objIVRMITM_ACC_CODE01.Length=15;
      objIVRMITM_ACC_CODE01.Height=0;
      objIVRMITM_ACC_CODE01.Decimal_Point=0;
      objIVRMITM_ACC_CODE01.STATUS_CODE="ADDNEW,UPDATE";
      objIVRMITM_ACC_CODE01.Compulsory=false;
      objIVRMITM_ACC_CODE01.Caption=_Captions.Caption(UID_CODE,"lbl_ACC_CODE01");
      objIVRMITM_ACC_CODE01.COLSPAN=1;
      objIVRMITM_ACC_CODE01.ROWSPAN=1;
      objIVRMITM_ACC_CODE01.Index=107000;
      objIVRMITM_ACC_CODE01.NEW_LINE=true;
      objIVRMITM_ACC_CODE01.NEW_CELL=true;
      objIVRMITM_ACC_CODE01.LINE_REVEAL=false;
	      oXForm.AddObject(objIVRMITM_ACC_CODE01 );
   

       // Loads the custom field definitions into ZZCDFS before the loop below.
       zzCDF.Process();

       WebTextBox  objTextBox;
       WebDateBox  objDateBox;
       WebCheckBox objCheckBox;
       WebFloatBox objFloatBox;

       // Each custom field row picks its control from CDF_TP_CODE: D gives a date box, L a check
       // box, N a float box, and any other code a text box. For example, CDF_CODE A1 of type N
       // becomes a float box named Txt_CDF_A1.
       foreach (VContexts objContext in zzCDF.ZZCDFS)
       {
        if(objContext.getValue("CDF_TP_CODE") =="D")
        {
           objDateBox = new WebDateBox();
           objDateBox.Name = "Txt_CDF_" + objContext.getValue("CDF_CODE");
           objDateBox.Length = objContext.getInteger("CDF_LENGTH");
        // Custom fields get a Height of 1. The fixed fields use 0.
        objDateBox.Height = 1;
           objDateBox.Decimal_Point = objContext.getInteger("DECIMAL_POINT");
           objDateBox.STATUS_CODE = objContext.getValue("STATUS_CODE");
           // A nullable column gives an optional field, and a non-nullable one a compulsory field.
           objDateBox.Compulsory = !objContext.getBoolean("COLUMN_NULLABLE");
           // A non-empty LABEL_ID is looked up as a caption. Otherwise the stored CDF_NAME01 text
           // becomes the caption.
           if ( objContext.getValue("LABEL_ID") !="")
           {
              objDateBox.Caption = _Captions.Caption(UID_CODE,objContext.getValue("LABEL_ID"));
           }
           else
           {
              objDateBox.Caption = objContext.getValue("CDF_NAME01");
           }
           objDateBox.COLSPAN = 1;
           objDateBox.ROWSPAN = 1;
           // The Index comes from ORDINAL, so custom fields share the numeric range of the fixed
           // fields' Index values.
           objDateBox.Index = objContext.getInteger("ORDINAL");
           objDateBox.NEW_LINE = true;
           objDateBox.NEW_CELL = true;
           objDateBox.LINE_REVEAL = false ;
           _ZZCDFElect.Add(objDateBox);
           oXForm.AddObject(objDateBox);
        }
        else if (objContext.getValue("CDF_TP_CODE") =="L")
        {
           // Same layout as the date branch, but with a check box.
           objCheckBox = new WebCheckBox();
           objCheckBox.Name = "Txt_CDF_" + objContext.getValue("CDF_CODE");
           objCheckBox.Length = objContext.getInteger("CDF_LENGTH");
        objCheckBox.Height = 1;
           objCheckBox.Decimal_Point = objContext.getInteger("DECIMAL_POINT");
           objCheckBox.STATUS_CODE = objContext.getValue("STATUS_CODE");
           objCheckBox.Compulsory = !objContext.getBoolean("COLUMN_NULLABLE");
           if ( objContext.getValue("LABEL_ID") !="")
           {
              objCheckBox.Caption = _Captions.Caption(UID_CODE,objContext.getValue("LABEL_ID"));
           }
           else
           {
              objCheckBox.Caption = objContext.getValue("CDF_NAME01");
           }
           objCheckBox.COLSPAN = 1;
           objCheckBox.ROWSPAN = 1;
           objCheckBox.Index = objContext.getInteger("ORDINAL");
           objCheckBox.NEW_LINE = true;
           objCheckBox.NEW_CELL = true;
           objCheckBox.LINE_REVEAL = false ;
           _ZZCDFElect.Add(objCheckBox);
           oXForm.AddObject(objCheckBox);
        }

        else if (objContext.getValue("CDF_TP_CODE") =="N")
        {
           // Same layout, but with a float box whose decimals come from DECIMAL_POINT.
           objFloatBox = new WebFloatBox();
           objFloatBox.Name = "Txt_CDF_" + objContext.getValue("CDF_CODE");
           objFloatBox.Length = objContext.getInteger("CDF_LENGTH");
        objFloatBox.Height = 1;
           objFloatBox.Decimal_Point = objContext.getInteger("DECIMAL_POINT");
           objFloatBox.STATUS_CODE = objContext.getValue("STATUS_CODE");
           objFloatBox.Compulsory = !objContext.getBoolean("COLUMN_NULLABLE");
           if ( objContext.getValue("LABEL_ID") !="")
           {
              objFloatBox.Caption = _Captions.Caption(UID_CODE,objContext.getValue("LABEL_ID"));
           }
           else
           {
              objFloatBox.Caption = objContext.getValue("CDF_NAME01");
           }
           objFloatBox.COLSPAN = 1;
           objFloatBox.ROWSPAN = 1;
           objFloatBox.Index = objContext.getInteger("ORDINAL");
           objFloatBox.NEW_LINE = true;
           objFloatBox.NEW_CELL = true;
           objFloatBox.LINE_REVEAL = false ;
           _ZZCDFElect.Add(objFloatBox);
           oXForm.AddObject(objFloatBox);
        }
        else
        {
           // Fallback for every type code other than D, L and N.
           objTextBox = new WebTextBox();
           objTextBox.Name = "Txt_CDF_" + objContext.getValue("CDF_CODE");
           objTextBox.Length = objContext.getInteger("CDF_LENGTH");
        objTextBox.Height = 1;
           objTextBox.Decimal_Point = objContext.getInteger("DECIMAL_POINT");
           objTextBox.STATUS_CODE = objContext.getValue("STATUS_CODE");
           objTextBox.Compulsory = !objContext.getBoolean("COLUMN_NULLABLE");
           if ( objContext.getValue("LABEL_ID") !="")
           {
              objTextBox.Caption = _Captions.Caption(UID_CODE,objContext.getValue("LABEL_ID"));
           }
           else
           {
              objTextBox.Caption = objContext.getValue("CDF_NAME01");
           }
           objTextBox.COLSPAN = 1;
           objTextBox.ROWSPAN = 1;
           objTextBox.Index = objContext.getInteger("ORDINAL");
           objTextBox.NEW_LINE = true;
           objTextBox.NEW_CELL = true;
           objTextBox.LINE_REVEAL = false ;
           _ZZCDFElect.Add(objTextBox);
           oXForm.AddObject(objTextBox);
        }
       }

 
	      // The audit and security captions below are added only when this logon id has the
	      // SECURITY_CODE right for this screen.
	      if(_DocsPermission.AccessRight(UID_CODE,ZZLOGON_ID,"SECURITY_CODE") )
	      {
        // NEW_LINE is true on the first caption of each pair, so the captions are laid out two per
        // line.
        objIVRMITM_USECURITY_CODE1.NEW_LINE =true;
        objIVRMITM_USECURITY_CODE1.Name="Txt_IVRMITM_USECURITY_CODE1";
        objIVRMITM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
	       oXForm.AuthObject(objIVRMITM_USECURITY_CODE1);
        objIVRMITM_USECURITY_CODE2.Name="Txt_IVRMITM_USECURITY_CODE2";
        objIVRMITM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
	       oXForm.AuthObject(objIVRMITM_USECURITY_CODE2);
        objIVRMITM_USECURITY_CODE3.NEW_LINE =true;
        objIVRMITM_USECURITY_CODE3.Name="Txt_IVRMITM_USECURITY_CODE3";
        objIVRMITM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
	       oXForm.AuthObject(objIVRMITM_USECURITY_CODE3);
        objIVRMITM_USECURITY_CODE4.Name="Txt_IVRMITM_USECURITY_CODE4";
        objIVRMITM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
	       oXForm.AuthObject(objIVRMITM_USECURITY_CODE4);
        objIVRMITM_USECURITY_CODE5.NEW_LINE =true;
        objIVRMITM_USECURITY_CODE5.Name="Txt_IVRMITM_USECURITY_CODE5";
        objIVRMITM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
	       oXForm.AuthObject(objIVRMITM_USECURITY_CODE5);
        objIVRMITM_USECURITY_CODE6.Name="Txt_IVRMITM_USECURITY_CODE6";
        objIVRMITM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
	       oXForm.AuthObject(objIVRMITM_USECURITY_CODE6);
        objIVRMITM_USECURITY_RIGHT.NEW_LINE =true;
        objIVRMITM_USECURITY_RIGHT.Name="Txt_IVRMITM_USECURITY_RIGHT";
        objIVRMITM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
	       oXForm.AuthObject(objIVRMITM_USECURITY_RIGHT);
        // NEW_LINE is false, so the stage caption shares the line with USECURITY_RIGHT.
        objIVRMITM_USTAGE_CODE.NEW_LINE =false;
        objIVRMITM_USTAGE_CODE.Name="Txt_IVRMITM_USTAGE_CODE";
        objIVRMITM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
	       oXForm.AuthObject(objIVRMITM_USTAGE_CODE);
        objIVRMITM_UZADD_DATE.NEW_LINE =true;
        objIVRMITM_UZADD_DATE.Name="Txt_IVRMITM_UZADD_DATE";
        objIVRMITM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
	       oXForm.AuthObject(objIVRMITM_UZADD_DATE);
        objIVRMITM_UZADD_USER.Name="Txt_IVRMITM_UZADD_USER";
        objIVRMITM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
	       oXForm.AuthObject(objIVRMITM_UZADD_USER);
        objIVRMITM_UZCHG_DATE.NEW_LINE =true;
        objIVRMITM_UZCHG_DATE.Name="Txt_IVRMITM_UZCHG_DATE";
        objIVRMITM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
	       oXForm.AuthObject(objIVRMITM_UZCHG_DATE);
        objIVRMITM_UZCHG_USER.Name="Txt_IVRMITM_UZCHG_USER";
        objIVRMITM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
	       oXForm.AuthObject(objIVRMITM_UZCHG_USER);
	      }
   
       oDATA_VFS_UXDIR_CODE.Name="Txt_DATA_VFS_UXDIR_CODE";
       oDATA_VFS_UXDIR_CODE.Caption=_Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
       oDATA_VFS_UXDIR_CODE.NEW_CELL=true;
       oDATA_VFS_UXDIR_CODE.NEW_LINE=true;
       oDATA_VFS_UXDIR_CODE.Index=102002;
       // Added as a hidden field with Index 102002, which falls between IV_NO and IV_DMI.
       oDATA_VFS_UXDIR_CODE.STATUS_CODE ="HIDDEN";
       oXForm.AddObject(oDATA_VFS_UXDIR_CODE );
       
       objIVRMITM_XUID_CODE.NEW_LINE =true;
       objIVRMITM_XUID_CODE.Name="Txt_IVRMITM_XUID_CODE";
       objIVRMITM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
       // Shows the fixed screen code rather than an entity value.
       objIVRMITM_XUID_CODE.Text = "UID02806C";
       
       oXForm.AuthObject(objIVRMITM_XUID_CODE);
       // 以下為文件代碼
       string aa = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");

       // Must run before AddXDepend so that Depends is filled.
       xDepend.Process();

       oXForm.AddXDepend(xDepend.Depends);

     	    // The form is attached before the grid panel, and oWindow.OnInit runs after both.
     	    oWindow.AddWebForm(oXForm);
          _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
          _WebCellsPanel.Name = "Wxf" ;
          _WebCellsPanel.UID_CODE = this.UID_CODE ;

          _WebCellsPanel.USQL_CODE = "QID02806C";   
          _WebCellsPanel.STATUS_CODE = "VIEW";
          _WebCellsPanel.IsRender = true;
          _WebCellsPanel.DbName = DbName;
          _WebCellsPanel.PageSize =15;
          // The grid's own OnInit runs after its codes and page size of 15 are set, and before it
          // is added to the window.
          _WebCellsPanel.OnInit(objHttpContext);
          _WebCellsPanel.WxfLook_Up = true ;
          // The grid is attached to the window only while it has a query code.
          if(_WebCellsPanel.USQL_CODE !="")
          oWindow.AddWxfPanel(_WebCellsPanel);
          // The window's DbName is set just before its OnInit, after every part has been added.
          oWindow.DbName = DbName; 
          oWindow.OnInit(objHttpContext);
    }
 
 
    /// <summary>
    /// Builds the toolbar, filters the grid and renders the window. It relies on Trans, oWindow and
    /// _WebCellsPanel from OnInit.
    /// </summary>
    public void Render(HtmlTextWriter objTextWriter)
    {
       // Passes the grid's current view status to the panel set before rendering.
       objWebPanels.setValue("UID02806C","view_status", _WebCellsPanel.VIEW_STATUS );
       //搜尋視窗
       objWebPanels["UID02806C","stage"] = ZZVIEW_STAGEU_CODE;       
      dbToolbar objdbToolbar ;
      objdbToolbar = new dbToolbar();
      // The basic buttons are enabled according to the entity's DATA_STATUS_CODE.
      objdbToolbar.BTNS_CODE = "BASIC;" ;
      objdbToolbar.UID_CODE = UID_CODE ;
      objdbToolbar.Trans = Trans;
      objdbToolbar.DATA_STATUS_CODE = _UID02806CEntity.DATA_STATUS_CODE;
      objdbToolbar.Process();
      objWebBTNS = objdbToolbar.XWebBTNS;
      
      
      ZZBTNS objLogisticButtons ;
      objLogisticButtons = new ZZBTNS();
      objLogisticButtons.BTNS_CODE = "UID02806C_FUNS;Basic_VFS";
      objLogisticButtons.UID_CODE = UID_CODE;
      objLogisticButtons.BTN_CLASS_CODE = "FUNS";
      objLogisticButtons.Trans =Trans;
      objLogisticButtons.DATA_STATUS_CODE = _UID02806CEntity.DATA_STATUS_CODE;
      objLogisticButtons.Process();
      if(objLogisticButtons.BTNS!=null)
      {
      }


      ZZBTNS objPrintButtons ;
      objPrintButtons = new ZZBTNS();
      objPrintButtons.BTNS_CODE = "ADVANCE;UID02806C";
      objPrintButtons.UID_CODE = UID_CODE;
      objPrintButtons.BTN_CLASS_CODE = "PRINT";
      objPrintButtons.VIEW_STAGEU_CODE  = ZZVIEW_STAGEU_CODE;
      objPrintButtons.Trans =Trans;
      objPrintButtons.DATA_STATUS_CODE = _UID02806CEntity.DATA_STATUS_CODE;
      objPrintButtons.Process();
      if(objPrintButtons.BTNS!=null)
      {
      }
      // Only the basic toolbar's buttons are added to the window.
      oWindow.AddToolBar(objWebBTNS);
      objIVRMITM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE ;
      // Stored back into the request state, so the next request's OnInit restores the same view
      // status and stage.
      _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE ;
      _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
	    oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
	    oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
          _WebCellsPanel.Trans = Trans;
          _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
          _WebCellsPanel.VIEW_STAGEU_CODE= ZZVIEW_STAGEU_CODE;
          _WebCellsPanel.ZZEventArgs = ZZEventArgs;
          // The grid receives the entity's primary key data as its pointer value.
          _WebCellsPanel.Pointer_Value = _UID02806CEntity.PK_DATA;
          if(_WebCellsPanel.USQL_CODE !="")
          {
              // Filters the grid on IV_NO, taking the value stored under the UID02806A panel key
              // XIV_NO rather than this screen's code.
              _WebCellsPanel.AddSimpleWhereClause("IVRMITM","IV_NO",objWebPanels["UID02806A","XIV_NO"]);
             // A column choice containing ";" is passed on as a column list. Exactly
             // ZZLOOKUP_ANY_COLUMN is expanded to the five-column list. Any other value is used as
             // a single column with an empty first argument.
             if(_WebOption.Text !="" && _WebLookup.Text != "")
             {
                // Builds
                // ";IVRMITM.IV_NO;IVRMITM.IV_DMI;IVRMITM.MITEM_NAME01;IVRMITM.MITEM_NAME02;IVRMITM.ACC_CODE01",
                // with a leading separator.
                string lookuppara ="";
                lookuppara += ";IVRMITM.IV_NO";
                lookuppara += ";IVRMITM.IV_DMI";
                lookuppara += ";IVRMITM.MITEM_NAME01";
                lookuppara += ";IVRMITM.MITEM_NAME02";
                lookuppara += ";IVRMITM.ACC_CODE01";
                ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx" + _WebOption.Text);
                if(_WebOption.Text.IndexOf(";")>=0)
                {
                   _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",_WebOption.Text,_WebLookup.Text) ;
                }
                else if(_WebOption.Text =="ZZLOOKUP_ANY_COLUMN")
                {
                   _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",lookuppara,_WebLookup.Text) ;
                }
                else
                {
                   _WebCellsPanel.AddXWhereClause("",_WebOption.Text,_WebLookup.Text) ;
                }
             }
          }
       // Runs after every where clause has been added, so the filters apply to this render.
       _WebCellsPanel.Process();

       // The window receives the request state, the shared Trans and the error list just before it
       // writes the HTML.
       oWindow.WindowsStatus = _STATUS_DATA;
       oWindow.UID_CODE = "UID02806C";
		   oWindow.Template = "";
      	oWindow.Trans = Trans;
       oWindow.Exceptions = Exceptions;

       oWindow.Render(objTextWriter);
    }
   /// <summary>
   /// Replacing the entity changes what getValue shows and what Render uses for button status and
   /// the grid pointer.
   /// </summary>
   public UID02806CE Entity
   {
       get { return _UID02806CEntity ; }
       set { _UID02806CEntity = value ; }
   }
   /// <summary>
   /// Search text. Setting it before Render turns on the lookup filter when a column is chosen too.
   /// </summary>
   public string ZZLookup
   {
       get { return _WebLookup.Text; }
       set { _WebLookup.Text= value; }
   }
   /// <summary>
   /// Search column or column list. See the three cases in Render.
   /// </summary>
   public string ZZWebOption
   {
       get { return _WebOption.Text ; }
       set { _WebOption.Text = value ; }
   }
   /// <summary>
   /// OnInit overwrites a value set here before it.
   /// </summary>
   public WebPanels ZZPanels
   {
       get { return objWebPanels ; }
       set { objWebPanels= value ; }
   }
   /// <summary>
   /// OnInit overwrites this with ZZGeneral.DbName() and passes it to Trans, captions, the lookup,
   /// the form, the grid and the window.
   /// </summary>
   public string DbName
   {
       get { return _DbName ; }
       set { _DbName = value ; }
   }
   //徵理8碼所須要新增的資料
   public string ZZLiveBlock
   {
       get { return _ZZLiveBlock ; }
       set { _ZZLiveBlock = value ; }
   }
   /// <summary>
   /// OnInit overwrites this from the live block's LOGON_ID.
   /// </summary>
   public string ZZLOGON_ID
   {
       get { return _ZZLOGON_ID ; }
       set { _ZZLOGON_ID= value ; }
   }
   public string ZZEventOpts
   {
       get { return _ZZEventOpts ; }
       set { _ZZEventOpts = value ; }
   }
   /// <summary>
   /// Read from the request state in OnInit and written back in Render.
   /// </summary>
   public string ZZVIEW_STATUS_CODE
   {
       get { return _ZZVIEW_STATUS_CODE ; }
       set { _ZZVIEW_STATUS_CODE = value ; }
   }
   /// <summary>
   /// Also displayed in the stage caption and the panel stage key during Render.
   /// </summary>
   public string ZZVIEW_STAGEU_CODE
   {
       get { return _ZZVIEW_STAGEU_CODE ; }
       set { _ZZVIEW_STAGEU_CODE= value ; }
   }
   public string ZZEventStatus
   {
       get { return _ZZEventStatus ; }
       set { _ZZEventStatus = value ; }
   }
   public string ZZEventStage
   {
       get { return _ZZEventStage ; }
       set { _ZZEventStage = value ; }
   }
   public string ZZEventArgs
   {
       get { return _ZZEventArgs ; }
       set { _ZZEventArgs = value ; }
   }
   /// <summary>
   /// When the request state gives no language, OnInit fills this from the live block.
   /// </summary>
   public string LOGON_LANG
   {
       get { return _LOGON_LANG ; }
       set { _LOGON_LANG = value ; }
   }
   public string ATVT_CODE
   {
       get { return _ATVT_CODE ; }
       set { _ATVT_CODE = value ; }
   }
   /// <summary>
   /// Separate from the entity's DATA_STATUS_CODE, which is what the toolbars use.
   /// </summary>
   public string DATA_STATUS_CODE
   {
       get { return _DATA_STATUS_CODE ; }
       set { _DATA_STATUS_CODE = value ; }
   }



  }//webclass
}
