using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The action the web host drives: OnInit, Process, Render. Process hands ZZEventArgs,
	/// "ACTION" or "ACTION;CODE", to the handler of the action.
	/// </summary>
	public abstract class BaseAction
	{
		public StreamContext Trans;
		public string DbName = "";
		public string ZZEventArgs = "";
		public string ZZVIEW_STATUS_CODE = "";

		public abstract void OnInit(HttpContext objHttpContext);
		public abstract void Render(HtmlTextWriter objTextWriter);
		public abstract void OnRetrieve(string cDefined_Code);
		public abstract void OnDefault();
		public abstract void OnAddNew();
		public abstract void OnUpdate();
		public abstract void OnDelete();
		public abstract void OnUserDef(string cAction_Code, string cDefined_Code);

		/// <summary>
		/// An empty action (the first request) retrieves; an unknown one goes to OnUserDef.
		/// </summary>
		public virtual void Process()
		{
			string[] cArgs = (ZZEventArgs + ";").Split(';');
			switch (cArgs[0])
			{
			case "":
			case "RETRIEVE":
				OnRetrieve(cArgs[1]);
				break;
			case "DEFAULT":
				OnDefault();
				break;
			case "ADDNEW":
				OnAddNew();
				break;
			case "UPDATE":
				OnUpdate();
				break;
			case "DELETE":
				OnDelete();
				break;
			default:
				OnUserDef(cArgs[0], cArgs[1]);
				break;
			}
		}
	}
}
