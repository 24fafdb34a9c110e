/*
 * Renders a screen as an HTML page and reads its post back. The host adds the parts, then calls
 * OnInit with the request, then Render with the writer. Both OnInit and Render use _Form, _Lookup
 * and its XWebOption without null checks, so these must be added first; the grid may be left out.
 * OnInit writes posted panel fields into the same WebPanels object passed to AddPanels, so the
 * caller sees them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.DA;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The page of a screen: one form posting back to itself with the toolbar, the lookup, the
	/// controls, the grid, the exceptions, and the panel values and status data as hidden fields.
	/// A button sets the event fields ZZEventArgs, ZZEventStatus and ZZEventOpts and posts.
	/// </summary>
	public class Window
	{
		/// <summary>
		/// Render writes these fields itself, each empty except IsPostBack as "1", and skips
		/// WindowsStatus entries with the same names. Each name is therefore posted once, and
		/// OnClick always finds the field it fills.
		/// </summary>
		private static string[] _EventKeys = { "ZZEventArgs", "ZZEventOpts", "ZZEventStatus", "ZZEventStage", "IsPostBack" };
		public StreamContext Trans;
		public string ZZLiveBlock = "";
		public string LOGON_LANG = "";
		public string DbName = "";
		public string UID_CODE = "";
		public string Template = "";
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		/// <summary>
		/// Its Values are written as hidden fields, so they come back with the next post.
		/// </summary>
		public XStatus WindowsStatus = new XStatus();
		public List<LogisticException> Exceptions = new List<LogisticException>();
		private WebPanels _Panels = new WebPanels();
		private WebLookup _Lookup;
		private XForm _Form;
		private WebCellsPanel _Grid;
		private WebBTNS _Toolbar = new WebBTNS();
		/// <summary>
		/// Set by OnInit to the request path; the form posts back to it.
		/// </summary>
		private string _Action = "";

		public void AddPanels(WebPanels objPanels)
		{
			_Panels = objPanels;
		}

		public void AddLookUp(WebLookup objLookup)
		{
			_Lookup = objLookup;
		}

		public void AddWebForm(XForm objForm)
		{
			_Form = objForm;
		}

		public void AddWxfPanel(WebCellsPanel objGrid)
		{
			_Grid = objGrid;
		}

		public void AddToolBar(WebBTNS objButtons)
		{
			_Toolbar = objButtons;
		}

		/// <summary>
		/// Reads the posted values into the controls, the lookup, its option and the panels.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
			HttpRequest objRequest = objHttpContext.Request;
			_Action = objRequest.Path;
			// Only controls whose name was posted take the posted text; the others keep their
			// Text. That includes an unchecked check box, which a browser does not post.
			foreach (AComponent o in _Form.Objects.Where(o => objRequest[o.Name] != null))
			{
				o.Text = objRequest[o.Name];
			}
			_Lookup.Text = objRequest["Txt_Quick_Data"] ?? "";
			_Lookup.XWebOption.Text = objRequest[_Lookup.XWebOption.Name] ?? "";
			// Any key holding a slash is taken as a "panel/key" value. objRequest[o] looks in the
			// query string first, so a key sent both ways takes the query string's value.
			foreach (string o in objRequest.QueryString.AllKeys.Concat(objRequest.Form.AllKeys).Where(o => o != null && o.Contains("/")))
			{
				_Panels.Values[o] = objRequest[o];
			}
		}

		public void Render(HtmlTextWriter objTextWriter)
		{
			// The first request has no view status yet and shows the screen as VIEW does.
			string cStatus = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;
			objTextWriter.Write("<!DOCTYPE html><html lang=\"" + Encode(LOGON_LANG) + "\"><head><meta charset=\"utf-8\"><title>" + Encode(UID_CODE)
				+ "</title></head><body><form method=\"post\" action=\"" + Encode(_Action) + "\"><div class=\"toolbar\">");
			// Its script sets the event and the next view status from the row.
			foreach (VContexts o in _Toolbar.Where(o => In(cStatus, o.getValue("STATUS_CODE"))))
			{
				objTextWriter.Write(Button(o.getValue("CAPTION"), OnClick(o.getValue("EVENT_ARGS"), o.getValue("EVENT_STATUS"), "")));
			}
			WebOption objOption = _Lookup.XWebOption;
			objTextWriter.Write("</div><div class=\"lookup\"><input type=\"text\" name=\"Txt_Quick_Data\" value=\"" + Encode(_Lookup.Text) + "\"> ");
			if (objOption.STATUS_CODE == "HIDDEN")
			{
				// The hidden option posts the chosen text, or the first item's key when none was
				// chosen, so Items must hold at least one item.
				objTextWriter.Write(Hidden(objOption.Name, objOption.Text != "" ? objOption.Text : objOption.Items[0].Key));
			}
			else
			{
				objTextWriter.Write("<select name=\"" + Encode(objOption.Name) + "\">");
				foreach (KeyValuePair<string, string> o in objOption.Items)
				{
					objTextWriter.Write("<option value=\"" + Encode(o.Key) + "\"" + (o.Key == objOption.Text ? " selected" : "") + ">" + Encode(o.Value) + "</option>");
				}
				objTextWriter.Write("</select>");
			}
			objTextWriter.Write(Button("Find", OnClick("RETRIEVE;LOOKUP", "VIEW", "")) + "</div><div class=\"form\">");
			// Controls render in Index order and are editable only when the current status is in
			// their STATUS_CODE.
			foreach (AComponent o in _Form.Objects.OrderBy(o => o.Index))
			{
				Control(objTextWriter, o, In(cStatus, o.STATUS_CODE));
			}
			// These always render read-only, whatever the status.
			foreach (AComponent o in _Form.AuthObjects)
			{
				Control(objTextWriter, o, false);
			}
			objTextWriter.Write("</div>");
			if (_Grid != null && _Grid.IsRender)
			{
				_Grid.Render(objTextWriter);
			}
			objTextWriter.Write("<ul class=\"exceptions\">");
			foreach (LogisticException o in Exceptions)
			{
				objTextWriter.Write("<li>" + Encode(o.Name + ": " + o.Logistic) + "</li>");
			}
			objTextWriter.Write("</ul>");
			// Panel values come first, then status values; a key present in both is written as two
			// hidden fields.
			foreach (KeyValuePair<string, string> o in _Panels.Values.Concat(WindowsStatus.Values.Where(o => !_EventKeys.Contains(o.Key))))
			{
				objTextWriter.Write(Hidden(o.Key, o.Value));
			}
			foreach (string o in _EventKeys)
			{
				objTextWriter.Write(Hidden(o, o == "IsPostBack" ? "1" : ""));
			}
			objTextWriter.Write("</form></body></html>");
		}

		/// <summary>
		/// A control: hidden, a caption, or an input, read-only unless editable.
		/// </summary>
		private void Control(HtmlTextWriter objTextWriter, AComponent o, bool bEditable)
		{
			// STATUS_CODE "HIDDEN" hides a control of any input type, and no label is written for
			// it.
			if (o.STATUS_CODE == "HIDDEN" || o.InputType == "hidden")
			{
				objTextWriter.Write(Hidden(o.Name, o.Text));
				return;
			}
			objTextWriter.Write((o.NEW_LINE ? "<br>" : " ") + "<label for=\"" + Encode(o.Name) + "\">" + Encode(o.Caption) + (o.Compulsory ? " *" : "") + "</label> ");
			if (o.InputType == "caption")
			{
				objTextWriter.Write("<span id=\"" + Encode(o.Name) + "\">" + Encode(o.Text) + "</span>");
				return;
			}
			// A check box posts "Y" when ticked and shows as checked only when Text is exactly
			// "Y".
			objTextWriter.Write("<input type=\"" + o.InputType + "\" id=\"" + Encode(o.Name) + "\" name=\"" + Encode(o.Name) + "\""
				+ (o.InputType == "checkbox" ? " value=\"Y\"" + (o.Text == "Y" ? " checked" : "") : " value=\"" + Encode(o.Text) + "\"")
				+ (o.InputType == "number" ? " step=\"any\"" : "") + (o.Length > 0 ? " maxlength=\"" + o.Length + "\"" : "")
				+ (bEditable ? "" : " readonly") + (o.OnBlurEvents != "" ? " onblur=\"" + Encode(o.OnBlurEvents) + "\"" : "") + ">");
		}

		/// <summary>
		/// Wraps both sides in commas, so "VIEW,EDIT" matches VIEW but "PREVIEW" does not.
		/// </summary>
		private static bool In(string cStatus, string cList)
		{
			return ("," + cList + ",").Contains("," + cStatus + ",");
		}

		private static string Encode(string cText)
		{
			// Used for both attribute values and element text.
			return HttpUtility.HtmlAttributeEncode(cText);
		}

		internal static string Hidden(string cName, string cValue)
		{
			return "<input type=\"hidden\" name=\"" + Encode(cName) + "\" value=\"" + Encode(cValue) + "\">";
		}

		internal static string Button(string cCaption, string cScript)
		{
			return "<button type=\"submit\" onclick=\"" + Encode(cScript) + "\">" + HttpUtility.HtmlEncode(cCaption) + "</button>";
		}

		/// <summary>
		/// The script of a button: the event, the view status to move to and the event options.
		/// </summary>
		internal static string OnClick(string cArgs, string cStatus, string cOpts)
		{
			// Each value sits inside single quotes, hence the JavaScript encoding; Button then
			// attribute-encodes the whole script. For example, ("RETRIEVE;LOOKUP", "VIEW", "")
			// posts ZZEventArgs, which BaseAction.Process splits into RETRIEVE and LOOKUP.
			return "this.form.ZZEventArgs.value='" + HttpUtility.JavaScriptStringEncode(cArgs) + "';this.form.ZZEventStatus.value='"
				+ HttpUtility.JavaScriptStringEncode(cStatus) + "';this.form.ZZEventOpts.value='" + HttpUtility.JavaScriptStringEncode(cOpts) + "'";
		}
	}
}
