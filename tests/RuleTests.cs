/*
 * Each test seeds rows with Line or Sql, opens a StreamContext, drives UID02806CM (or a page post,
 * or BaseAction.Process) and checks the results against the data it seeded. The tests cover
 * navigation order, lookup, data permission, verification, key issue, PK_DATA splitting, search
 * paging, event dispatch and rollback. Where rows are seeded after a read, the context is closed
 * first and a new one opened, so later reads run on a fresh connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

/// <summary>
/// The rules the jobs rest on, through UID02806CM as the screen joins it.
/// </summary>
public class RuleTests : Screen
{
	/// <summary>
	/// Builds an XEventArgs with UDEF_CODE as the navigation or lookup code plus any Data, and
	/// retrieves from an entity keyed by IV_DMI and IV_NO. It returns the found IV_DMI when the
	/// entity comes back "Verified", else its exceptions' Logistic codes joined by commas, so one
	/// string covers both outcomes.
	/// </summary>
	private static string Retrieve(UID02806CM objLogic, string cCode, string cIV_DMI, string cIV_NO = "IV1", Dictionary<string, string> _Data = null)
	{
		XEventArgs objArgs = new XEventArgs();
		objArgs.UDEF_CODE = cCode;
		// A null _Data gives an empty dictionary, so nothing is added.
		foreach (KeyValuePair<string, string> o in _Data ?? new Dictionary<string, string>())
		{
			objArgs.Data[o.Key] = o.Value;
		}
		UID02806CE objEntity = new UID02806CE();
		objEntity.IV_DMI = cIV_DMI;
		objEntity.IV_NO = cIV_NO;
		objEntity = objLogic.Retrieves(objArgs, objEntity);
		return objEntity.DATA_STATUS_CODE == "Verified" ? objEntity.IV_DMI : string.Join(",", objEntity.Exceptions.Select(o => o.Logistic));
	}

	/// <summary>
	/// Only the key, name and amount are set; every other field keeps its default.
	/// </summary>
	private static UID02806CE Entity(string cIV_DMI, string cName, decimal nAmount)
	{
		UID02806CE objEntity = new UID02806CE();
		objEntity.IV_NO = "IV1";
		objEntity.IV_DMI = cIV_DMI;
		objEntity.MITEM_NAME01 = cName;
		objEntity.MITEM_AMT = nAmount;
		return objEntity;
	}

	[Fact]
	public void NavigationFollowsZZOrderByAscWithinTheDocumentAndReportsItsEnds()
	{
		StreamContext Trans = OpenTrans();
		// With no rows, FIRST and LAST both report "Blank".
		Assert.Equal("Blank", Retrieve(Logic(Trans), "FIRST", ""));
		Assert.Equal("Blank", Retrieve(Logic(Trans), "LAST", ""));
		Trans.Close();
		Line("D1", "a");
		Line("D2", "b");
		Line("D3", "c");
		Line("D0", "other", cIV_NO: "IV2");
		UID02806CM objLogic = Logic(Trans = OpenTrans());
		Assert.Equal("D1", Retrieve(objLogic, "FIRST", ""));
		// An empty IV_NO is not limited to one document, so D0 of IV2 sorts first.
		Assert.Equal("D0", Retrieve(objLogic, "FIRST", "", ""));
		Assert.Equal("D3", Retrieve(objLogic, "NEXT", "D2"));
		Assert.Equal("D1", Retrieve(objLogic, "PREV", "D2"));
		Trans.Close();
		// With ZZOrderByAsc set to NO the order reverses: FIRST gives D3, NEXT from D2 gives D1,
		// and stepping past either end gives EOF or BOF.
		Sql("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_NAME = 'ZZOrderByAsc'");
		objLogic = Logic(Trans = OpenTrans());
		Assert.Equal("D3", Retrieve(objLogic, "FIRST", ""));
		Assert.Equal("D1", Retrieve(objLogic, "LAST", ""));
		Assert.Equal("D1", Retrieve(objLogic, "NEXT", "D2"));
		Assert.Equal("D3", Retrieve(objLogic, "PREV", "D2"));
		Assert.Equal("EOF", Retrieve(objLogic, "NEXT", "D1"));
		Assert.Equal("BOF", Retrieve(objLogic, "PREV", "D3"));
		Trans.Close();
	}

	[Fact]
	public void LookupMatchesOneColumnOrAnyOfAList()
	{
		Line("D1", "Bolt", "4110");
		Line("D2", "Nut", "5000");
		StreamContext Trans = OpenTrans();
		UID02806CM objLogic = Logic(Trans);
		Func<string, string, string> Lookup = (cColumns, cData) => Retrieve(objLogic, "LOOKUP", "", "IV1",
			new Dictionary<string, string> { { "LOOKUP_COLUMN_NAME", cColumns }, { "LOOKUP_DATA", cData } });
		// The leading ';' yields an empty column name, which Condition.Add skips. "500" is
		// contained in D2's ACC_CODE01 "5000", so D2 matches.
		Assert.Equal("D2", Lookup(";IVRMITM.MITEM_NAME01;IVRMITM.ACC_CODE01", "500"));
		Assert.Equal("D2", Lookup("IVRMITM.MITEM_NAME01", "u"));
		// The names hold no "500", so nothing is verified and no exception is raised, giving "".
		Assert.Equal("", Lookup("IVRMITM.MITEM_NAME01", "500"));
		// CriteriaRetrieve.Column throws for a name that is not mapped.
		Assert.Throws<ArgumentException>(() => Lookup("IVRMITM.NO_SUCH", "1"));
		Trans.Close();
	}

	[Fact]
	public void DataPermissionHidesHigherRightsAndKeepsOtherCodesFromChange()
	{
		Line("D1", "high", nRight: 60);
		Line("D2", "branch", cCode1: "BR");
		StreamContext Trans = OpenTrans();
		UID02806CM objLogic = Logic(Trans);
		// D1, with right 60, is hidden from the default logon, so FIRST lands on D2. D2's code BR
		// then makes Update and Delete report NotFound, and after Commit its name is unchanged.
		Assert.Equal("D2", Retrieve(objLogic, "FIRST", ""));
		Assert.Equal("NotFound", objLogic.Update(Entity("D2", "x", 1)).Exceptions.Single().Logistic);
		Assert.Equal("NotFound", objLogic.Delete(Entity("D2", "x", 1)).Exceptions.Single().Logistic);
		Assert.Equal("NotFound", objLogic.Update(Entity("D9", "x", 1)).Exceptions.Single().Logistic);
		Trans.Commit();
		Assert.Equal("branch", Sql("SELECT MITEM_NAME01 FROM IVRMITM WHERE IV_DMI = 'D2'"));
		Assert.Equal("NotAccessRight", Retrieve(Logic(Trans, "NOBODY"), "FIRST", ""));
		Trans.Close();
	}

	[Fact]
	public void GridAndSearchListOnlyTheLinesTheLiveBlockMaySee()
	{
		Line("D1", "Open");
		Line("D2", "Secret", nRight: 90);
		// With ADMIN's right raised to 99 the page lists both lines; the live block values narrow
		// the list to one line and then to none.
		Sql("UPDATE ZZDATAPERMISSION SET SECURITY_RIGHT = 99 WHERE LOGON_ID = 'ADMIN'");
		Assert.Equal(2, Rows(Page()));
		Assert.Equal(1, Rows(Page("ZZLiveBlock=LB0002")));
		Assert.Equal(0, Rows(Page("ZZLiveBlock=NONE")));
		StreamContext Trans = OpenTrans();
		XEventArgs objArgs = new XEventArgs();
		objArgs.Top = 5;
		Assert.Equal(new[] { "D1" }, Logic(Trans, "VIEWER").Search(objArgs, new UID02806CE()).Wxf.Rows.Select(o => o["IV_DMI"]));
		Trans.Close();
	}

	[Fact]
	public void VerifyNeedsNameAndAmountAndOnlyUpdateGoesOnPastAMissingKey()
	{
		StreamContext Trans = OpenTrans();
		UID02806CM objLogic = Logic(Trans);
		// Update reports all three missing fields in this order, while Delete stops at the missing
		// key. In Verify, a zero amount gives one exception, and Default fills ACC_CODE01 with
		// "4110" on both lines.
		Assert.Equal(new[] { "IV_DMI", "MITEM_NAME01", "MITEM_AMT" }, objLogic.Update(Entity("", "", 0)).Exceptions.Select(o => o.Name));
		Assert.Equal(new[] { "IV_DMI" }, objLogic.Delete(Entity("", "", 0)).Exceptions.Select(o => o.Name));
		List<UID02806CE> _Entitys = objLogic.Verify(new List<UID02806CE> { Entity("", "a", 0), Entity("", "b", 1) });
		Assert.Equal(new[] { 1, 0 }, _Entitys.Select(o => o.Exceptions.Count));
		Assert.Equal(new[] { "4110", "4110" }, objLogic.Default(_Entitys).Select(o => o.ACC_CODE01));
		Trans.Close();
	}

	[Fact]
	public void AddNewIssuesTheNextKeyAndReportsOneThatExists()
	{
		// AddNew replaces the given IV_DMI with the issued key. When the next number is already
		// taken it reports Exist with that key as Refx, and the following call skips to 000003.
		// After Commit the names in key order are a, taken, c.
		Line("UID02806C000002", "taken");
		StreamContext Trans = OpenTrans();
		UID02806CM objLogic = Logic(Trans);
		Assert.Equal("UID02806C000001", objLogic.AddNew(Entity("mine", "a", 1)).IV_DMI);
		UID02806CE objEntity = objLogic.AddNew(Entity("", "b", 1));
		Assert.Equal("Exist", objEntity.Exceptions.Single().Logistic);
		Assert.Equal("UID02806C000002", objEntity.Exceptions.Single().Refx);
		Assert.Equal("UID02806C000003", objLogic.AddNew(Entity("", "c", 1)).IV_DMI);
		Trans.Commit();
		Assert.Equal("a,taken,c", Sql("SELECT group_concat(MITEM_NAME01) FROM (SELECT MITEM_NAME01 FROM IVRMITM ORDER BY IV_DMI)"));
		Trans.Close();
	}

	[Fact]
	public void SpliterDecodesEachNamedPartOfPK_DATA()
	{
		// Each part is Base64-encoded before joining, so the '|' inside "D|1" does not split it.
		// Split cuts at the first '=', so "a=b" stays whole. An absent name gives "".
		Spliter objSpliter = new Spliter(ZZGeneral.Base64Encoder("IV_DMI=D|1") + "|" + ZZGeneral.Base64Encoder("IV_NO=a=b"));
		objSpliter.DecodeBase64 = true;
		objSpliter.Split();
		Assert.Equal("D|1", objSpliter["IV_DMI"]);
		Assert.Equal("a=b", objSpliter["IV_NO"]);
		Assert.Equal("", objSpliter["MITEM_AMT"]);
	}

	[Fact]
	public void SearchGivesTopPlusOneRowsWithTheirPK_DATA()
	{
		Line("D1", "Bolt");
		Line("D2", "Nut");
		Line("D3", "Nutmeg");
		for (int i = 0; i < 9; i++)
		{
			Line("E" + i, "Nut");
		}
		StreamContext Trans = OpenTrans();
		XEventArgs objArgs = new XEventArgs();
		objArgs.Top = 1;
		Wxf objWxf = Logic(Trans).Search(objArgs, new UID02806CE()).Wxf;
		// Top 1 yields two rows. PK_DATA matches an entity with the same key but a different name
		// and amount.
		Assert.Equal(new[] { "D1", "D2" }, objWxf.Rows.Select(o => o["IV_DMI"]));
		Assert.Equal(Entity("D1", "", 0).PK_DATA, objWxf.Rows[0]["PK_DATA"]);
		objArgs.Data["T1"] = "IVRMITM.MITEM_NAME01";
		objArgs.Data["V1"] = "nut";
		// "nut" matches Nut, Nutmeg and the nine E lines, 11 in all, so Top 10 gives 10 + 1 = 11
		// rows.
		Assert.Equal(new[] { "D2", "D3" }, Logic(Trans).Search(objArgs, new UID02806CE()).Wxf.Rows.Select(o => o["IV_DMI"]));
		objArgs.Top = 10;
		Assert.Equal(11, Logic(Trans).Search(objArgs, new UID02806CE()).Wxf.Rows.Count);
		UID02806CE objEntity = Logic(Trans, "NOBODY").Search(objArgs, new UID02806CE());
		Assert.Equal("NotAccessRight", objEntity.Exceptions.Single().Logistic);
		Assert.Empty(objEntity.Wxf.Rows);
		Trans.Close();
	}

	/// <summary>
	/// Records which handler Process called and with which codes.
	/// </summary>
	private class Recorder : BaseAction
	{
		public string Called = "";
		public override void OnInit(HttpContext objHttpContext) { }
		public override void Render(HtmlTextWriter objTextWriter) { }
		public override void OnRetrieve(string cDefined_Code) { Called = "RETRIEVE:" + cDefined_Code; }
		public override void OnDefault() { Called = "DEFAULT"; }
		public override void OnAddNew() { Called = "ADDNEW"; }
		public override void OnUpdate() { Called = "UPDATE"; }
		public override void OnDelete() { Called = "DELETE"; }
		public override void OnUserDef(string cAction_Code, string cDefined_Code) { Called = "USER:" + cAction_Code + ":" + cDefined_Code; }
	}

	[Fact]
	public void ProcessHandsEachEventToItsHandler()
	{
		// The text before '>' is the posted event and the text after is the expected record. ';'
		// separates the action from its defined code, an empty event reaches OnRetrieve with "",
		// and PRINT reaches OnUserDef.
		foreach (string o in new[] { ">RETRIEVE:", "RETRIEVE;NEXT>RETRIEVE:NEXT", "DEFAULT>DEFAULT", "ADDNEW>ADDNEW", "UPDATE>UPDATE", "DELETE>DELETE", "PRINT;P1>USER:PRINT:P1" })
		{
			Recorder objAction = new Recorder();
			objAction.ZZEventArgs = o.Split('>')[0];
			objAction.Process();
			Assert.Equal(o.Split('>')[1], objAction.Called);
		}
	}

	[Fact]
	public void AFailingSaveRollsBackTheIssuedKey()
	{
		// The trigger aborts every insert into IVRMITM, so the ADDNEW post fails.
		Sql("CREATE TRIGGER FAIL BEFORE INSERT ON IVRMITM BEGIN SELECT RAISE(ABORT, 'refused'); END");
		string cHtml = Page("IsPostBack=1", "ZZEventArgs=ADDNEW", "ZZEventStatus=VIEW", "ZZVIEW_STATUS_CODE=ADDNEW",
			"Txt_IVRMITM_MITEM_NAME01=Bolt", "Txt_IVRMITM_MITEM_AMT=1");
		Assert.Equal("ADDNEW", Value(cHtml, "ZZVIEW_STATUS_CODE"));
		// The expected value is "0" only when both ZZHDKEY and IVRMITM are empty, because the
		// zeros of the second count are removed. A leftover issued key or inserted line would add
		// digits.
		Assert.Equal("0", Sql("SELECT COUNT(*) FROM ZZHDKEY") + Sql("SELECT COUNT(*) FROM IVRMITM").Replace("0", ""));
	}
}
