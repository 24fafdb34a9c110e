<%@ Page Language="C#" %>
<% Ixlelin.UserPanel.UID02806CUI objAction = new Ixlelin.UserPanel.UID02806CUI(); objAction.OnInit(Context); objAction.Process(); objAction.Render(new HtmlTextWriter(Response.Output)); %>
