/*
 * Each test seeds lines of IVRMITM through Line, posts one or more requests through Page, and
 * checks the rendered HTML with Value and Rows and the stored rows with Sql. A later Page call in
 * the same test reads what earlier calls saved, because the database is only rebuilt when the next
 * test's class is made. Requests carry the whole state the screen needs: the event in ZZEventArgs,
 * the mode in ZZEventStatus and ZZVIEW_STATUS_CODE, and the fields as Txt_ inputs.
 */
using System.Text.RegularExpressions;
using Ixlelin.Framework.Util;
using Xunit;

/// <summary>
/// One test a job of the screen, through the page.
/// </summary>
public class ScreenTests : Screen
{
	[Fact]
	public void OpenShowsTheCaptionsToolbarGridAndTheLinkedLine()
	{
		Line("D1", "Bolt");
		Line("D2", "Nut");
		Line("D3", "Other", cIV_NO: "IV2");
		// Page posts document IV1 by default, so D3 on IV2 stays off the grid, leaving two Pick
		// rows.
		string cHtml = Page("lnk_IVRMITM_IV_DMI=D2");
		Assert.Equal("Nut", Value(cHtml, "Txt_IVRMITM_MITEM_NAME01"));
		Assert.Equal("IV1", Value(cHtml, "Txt_IVRMITM_IV_NO"));
		Assert.Contains(">Item Name *</label>", cHtml);
		Assert.Contains(">New</button>", cHtml);
		Assert.Equal(2, Rows(cHtml));
		// The row marked ZZPointer is expected to be the linked D2 line, not the first line.
		Assert.Contains("Nut", Regex.Match(cHtml, "<tr class=\"ZZPointer\">.*?</tr>").Value);
	}

	[Fact]
	public void NewFillsTheDefaultsAndSaveAddsTheLineOrReportsWhatIsMissing()
	{
		// DEFAULT in ADDNEW mode only fills the defaults, so the name stays empty while the
		// account gets 4110.
		string cHtml = Page("IsPostBack=1", "ZZEventArgs=DEFAULT", "ZZEventStatus=ADDNEW");
		Assert.Equal("4110", Value(cHtml, "Txt_IVRMITM_ACC_CODE01"));
		Assert.Equal("ADDNEW", Value(cHtml, "ZZVIEW_STATUS_CODE"));
		Assert.Matches("name=\"Txt_IVRMITM_MITEM_NAME01\" value=\"\" maxlength=\"30\">", cHtml);

		cHtml = Page("IsPostBack=1", "ZZEventArgs=ADDNEW", "ZZEventStatus=VIEW", "ZZVIEW_STATUS_CODE=ADDNEW", "Txt_IVRMITM_IV_NO=IV1",
			"Txt_IVRMITM_MITEM_NAME01=Bolt", "Txt_IVRMITM_MITEM_AMT=12.50", "Txt_IVRMITM_ACC_CODE01=4110");
		// The saved line gets a generated key: prefix UID02806C and a six-digit counter, here
		// 000001 for the first line.
		Assert.Equal("UID02806C000001", Value(cHtml, "Txt_IVRMITM_IV_DMI"));
		Assert.Equal("VIEW", Value(cHtml, "ZZVIEW_STATUS_CODE"));
		Assert.Equal("ADMIN", Value(cHtml, "Txt_IVRMITM_UZADD_USER"));
		// The posted 12.50 is stored as 12.5, and the add stamp and security HQ|50 are filled in
		// without being posted.
		Assert.Equal("IV1|Bolt|12.5|4110|ADMIN|HQ|50", Sql("SELECT IV_NO || '|' || MITEM_NAME01 || '|' || MITEM_AMT || '|' || ACC_CODE01 || '|' || ZADD_USER"
			+ " || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT FROM IVRMITM"));

		// With no name and a zero amount, both fields are reported in this order, the page stays
		// in ADDNEW, and the count stays at 1.
		cHtml = Page("IsPostBack=1", "ZZEventArgs=ADDNEW", "ZZEventStatus=VIEW", "ZZVIEW_STATUS_CODE=ADDNEW", "Txt_IVRMITM_MITEM_AMT=0");
		Assert.Contains("<li>MITEM_NAME01: DataMiss</li><li>MITEM_AMT: DataMiss</li>", cHtml);
		Assert.Equal("ADDNEW", Value(cHtml, "ZZVIEW_STATUS_CODE"));
		Assert.Equal("1", Sql("SELECT COUNT(*) FROM IVRMITM"));
	}

	[Fact]
	public void EditAndSaveUpdatesTheLineWithTheChangeStamp()
	{
		Line("D1", "Bolt");
		// RETRIEVE in UPDATE status opens D1 for editing without writing anything.
		string cHtml = Page("IsPostBack=1", "ZZEventArgs=RETRIEVE", "ZZEventStatus=UPDATE", "Txt_IVRMITM_IV_DMI=D1");
		Assert.Equal("UPDATE", Value(cHtml, "ZZVIEW_STATUS_CODE"));
		cHtml = Page("IsPostBack=1", "ZZEventArgs=UPDATE", "ZZEventStatus=VIEW", "ZZVIEW_STATUS_CODE=UPDATE", "Txt_IVRMITM_IV_NO=IV1",
			"Txt_IVRMITM_IV_DMI=D1", "Txt_IVRMITM_MITEM_NAME01=Bolt M4", "Txt_IVRMITM_MITEM_AMT=5");
		// The update sets ZCHG_USER and leaves the ZADD_USER written by Line as it was.
		Assert.Equal("Bolt M4|5|ADMIN|ADMIN", Sql("SELECT MITEM_NAME01 || '|' || MITEM_AMT || '|' || ZCHG_USER || '|' || ZADD_USER FROM IVRMITM"));
		Assert.Equal("ADMIN", Value(cHtml, "Txt_IVRMITM_UZCHG_USER"));
		Assert.NotEqual("", Value(cHtml, "Txt_IVRMITM_UZCHG_DATE"));
	}

	[Fact]
	public void DeleteRemovesTheLineAndShowsTheNext()
	{
		Line("D1", "Bolt");
		Line("D2", "Nut");
		// After D1 is deleted the page moves to D2, the only line left, so the grid has one row.
		string cHtml = Page("IsPostBack=1", "ZZEventArgs=DELETE", "ZZEventStatus=VIEW", "Txt_IVRMITM_IV_DMI=D1");
		Assert.Equal("D2", Sql("SELECT group_concat(IV_DMI) FROM IVRMITM"));
		Assert.Equal("Nut", Value(cHtml, "Txt_IVRMITM_MITEM_NAME01"));
		Assert.Equal(1, Rows(cHtml));
	}

	[Fact]
	public void FirstPreviousNextAndLastStopAtTheEnds()
	{
		Line("D1", "Bolt");
		Line("D2", "Nut");
		Line("D3", "Washer");
		// From D2, FIRST and PREV both land on D1; from D2 NEXT and from D1 LAST both land on D3.
		Assert.Equal("Bolt", Value(Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;FIRST", "Txt_IVRMITM_IV_DMI=D2"), "Txt_IVRMITM_MITEM_NAME01"));
		Assert.Equal("Bolt", Value(Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;PREV", "Txt_IVRMITM_IV_DMI=D2"), "Txt_IVRMITM_MITEM_NAME01"));
		Assert.Equal("Washer", Value(Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;NEXT", "Txt_IVRMITM_IV_DMI=D2"), "Txt_IVRMITM_MITEM_NAME01"));
		Assert.Equal("Washer", Value(Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;LAST", "Txt_IVRMITM_IV_DMI=D1"), "Txt_IVRMITM_MITEM_NAME01"));
		// Moving past either end reports EOF or BOF on IV_DMI instead of a line.
		Assert.Contains("<li>IV_DMI: EOF</li>", Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;NEXT", "Txt_IVRMITM_IV_DMI=D3"));
		Assert.Contains("<li>IV_DMI: BOF</li>", Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;PREV", "Txt_IVRMITM_IV_DMI=D1"));
	}

	[Fact]
	public void QuickLookupFindsTheFirstMatchOnAnyOrOneColumnAndFiltersTheGrid()
	{
		Line("D1", "Bolt", "4110");
		Line("D2", "Nut", "5000");
		Line("D3", "Washer", "4110");
		// With any-column lookup on, "500" matches only D2's account 5000, so the grid keeps one
		// row.
		string cHtml = Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;LOOKUP", "Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Data=500");
		Assert.Equal("Nut", Value(cHtml, "Txt_IVRMITM_MITEM_NAME01"));
		Assert.Equal(1, Rows(cHtml));
		Sql("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_NAME = 'ZZLOOKUP_ANY_COLUMN'");
		// Once the setting is NO, only the chosen column is searched: "t" matches Bolt and Nut,
		// not Washer, and Bolt comes first.
		cHtml = Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;LOOKUP", "Txt_Quick_Field=IVRMITM.MITEM_NAME01", "Txt_Quick_Data=t");
		Assert.Contains("<option value=\"IVRMITM.MITEM_NAME01\" selected>Item Name</option>", cHtml);
		Assert.Equal("Bolt", Value(cHtml, "Txt_IVRMITM_MITEM_NAME01"));
		Assert.Equal(2, Rows(cHtml));
		// "500" appears in no item name, so the grid is empty.
		Assert.Equal(0, Rows(Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;LOOKUP", "Txt_Quick_Field=IVRMITM.MITEM_NAME01", "Txt_Quick_Data=500")));
	}

	[Fact]
	public void PickingARowOfTheGridShowsItsLineFifteenRowsAPage()
	{
		// Sixteen lines, D10 to D25, one more than a page holds.
		for (int i = 10; i < 26; i++)
		{
			Line("D" + i, "Item " + i);
		}
		// PICKUP reads the chosen key from ZZEventOpts, which carries "IV_DMI=D12" in base64.
		string cHtml = Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;PICKUP", "ZZEventOpts=" + ZZGeneral.Base64Encoder("IV_DMI=D12"));
		Assert.Equal("Item 12", Value(cHtml, "Txt_IVRMITM_MITEM_NAME01"));
		Assert.Contains("Item 12", Regex.Match(cHtml, "<tr class=\"ZZPointer\">.*?</tr>").Value);
		Assert.Equal(15, Rows(cHtml));
		// The second page holds the one remaining line, so Wxf_PAGE counts pages from zero.
		Assert.Equal(1, Rows(Page("IsPostBack=1", "Wxf_PAGE=1", "Txt_IVRMITM_IV_DMI=D12")));
	}

	[Fact]
	public void CancelLeavesTheEditUnsaved()
	{
		Line("D1", "Bolt");
		// CANCEL reads D1 back from the table and drops the posted name and amount.
		string cHtml = Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;CANCEL", "ZZEventStatus=VIEW", "ZZVIEW_STATUS_CODE=UPDATE",
			"Txt_IVRMITM_IV_DMI=D1", "Txt_IVRMITM_MITEM_NAME01=Changed", "Txt_IVRMITM_MITEM_AMT=9");
		Assert.Equal("Bolt", Value(cHtml, "Txt_IVRMITM_MITEM_NAME01"));
		Assert.Equal("VIEW", Value(cHtml, "ZZVIEW_STATUS_CODE"));
		Assert.Equal("Bolt", Sql("SELECT MITEM_NAME01 FROM IVRMITM"));
	}

	[Fact]
	public void ActiveTabRestoresTheSavedLookupAndOtherEventsKeepTheLineUncommitted()
	{
		Line("D1", "Bolt");
		Line("D2", "Washer");
		string cHtml = Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;LOOKUP", "Txt_Quick_Field=IVRMITM.MITEM_NAME01", "Txt_Quick_Data=wash");
		Assert.Equal("wash", Value(cHtml, "UID02806C/lookup"));
		// Without Txt_Quick_Field the saved column comes back empty while the lookup text is still
		// saved.
		Assert.Equal("", Value(Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;LOOKUP", "Txt_Quick_Data=wash"), "UID02806C/column"));
		// The saved lookup, column and stage come back through the posted hidden fields, not from
		// the table.
		cHtml = Page("IsPostBack=1", "ZZEventArgs=RETRIEVE;ACTIVETAB", "Txt_IVRMITM_IV_DMI=D2", "UID02806C/lookup=wash",
			"UID02806C/column=IVRMITM.MITEM_NAME01", "UID02806C/stage=S1");
		Assert.Equal("wash", Value(cHtml, "Txt_Quick_Data"));
		Assert.Equal("IVRMITM.MITEM_NAME01", Value(cHtml, "Txt_Quick_Field"));
		Assert.Equal("S1", Value(cHtml, "Txt_IVRMITM_USTAGE_CODE"));
		// The restored "wash" filter leaves only Washer in the grid.
		Assert.Equal(1, Rows(cHtml));

		// An event the screen does not save on, here PRINT;X, renders the posted name but leaves
		// the row as it was.
		cHtml = Page("IsPostBack=1", "ZZEventArgs=PRINT;X", "ZZEventStatus=VIEW", "Txt_IVRMITM_IV_DMI=D1", "Txt_IVRMITM_MITEM_NAME01=Bolt 2", "Txt_IVRMITM_MITEM_AMT=1");
		Assert.Equal("Bolt 2", Value(cHtml, "Txt_IVRMITM_MITEM_NAME01"));
		Assert.Equal("Bolt", Sql("SELECT MITEM_NAME01 FROM IVRMITM WHERE IV_DMI = 'D1'"));
	}

	[Fact]
	public void AnAccessOnlyUserSeesLinesButChangesNothing()
	{
		// The line gets security code BR instead of HQ.
		Line("D1", "Bolt", cCode1: "BR");
		Assert.Contains("Security Code 1", Page());
		// LB0002 still sees the BR line, but the Security Code 1 caption is hidden from it.
		string cHtml = Page("ZZLiveBlock=LB0002");
		Assert.Equal("Bolt", Value(cHtml, "Txt_IVRMITM_MITEM_NAME01"));
		Assert.DoesNotContain("Security Code 1", cHtml);
		// Each entry is event:message; every one of ADDNEW, UPDATE and DELETE must be refused for
		// LB0002.
		foreach (string o in new[] { "ADDNEW:NotAddnewRight", "UPDATE:NotUpdateRight", "DELETE:NotDeleteRight" })
		{
			Assert.Contains("<li>UID02806C: " + o.Split(':')[1] + "</li>", Page("ZZLiveBlock=LB0002", "IsPostBack=1", "ZZEventArgs=" + o.Split(':')[0],
				"Txt_IVRMITM_IV_DMI=D1", "Txt_IVRMITM_MITEM_NAME01=X", "Txt_IVRMITM_MITEM_AMT=1"));
		}
		Assert.Equal("D1|Bolt", Sql("SELECT group_concat(IV_DMI || '|' || MITEM_NAME01) FROM IVRMITM"));
	}

	[Fact]
	public void CustomFieldsAppearByTheirTypeAndCaptionRules()
	{
		// The rows give each custom field a type of D, L, N or none; DUE takes its caption from
		// lbl_IV_NO and has none of its own.
		Sql("INSERT INTO ZZCDF VALUES ('UID02806C', 'DUE', 'D', 10, 0, 'ADDNEW', 'NO', 'lbl_IV_NO', '', 104500),"
			+ " ('UID02806C', 'OK', 'L', 1, 0, '', 'YES', '', 'Checked', 108000), ('UID02806C', 'QTY', 'N', 8, 2, '', 'YES', '', 'Qty', 109000),"
			+ " ('UID02806C', 'COLOR', '', 10, 0, '', 'YES', '', 'Colour', 110000)");
		string cHtml = Page("IsPostBack=1", "ZZEventArgs=DEFAULT", "ZZEventStatus=ADDNEW");
		// DUE is expected between Item Name and Item Name 2 as a date input of length 10.
		Assert.Matches("Item Name \\*</label>.*Document No\\. \\*</label> <input type=\"date\" id=\"Txt_CDF_DUE\"[^>]*maxlength=\"10\">.*Item Name 2</label>", cHtml);
		Assert.Contains("Checked</label> <input type=\"checkbox\" id=\"Txt_CDF_OK\"", cHtml);
		Assert.Contains("Qty</label> <input type=\"number\" id=\"Txt_CDF_QTY\"", cHtml);
		Assert.Contains("Colour</label> <input type=\"text\" id=\"Txt_CDF_COLOR\"", cHtml);
	}
}
