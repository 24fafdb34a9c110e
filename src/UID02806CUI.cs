/*
 * Handles the web events of panel UID02806C by sending the view's UID02806CE entity through the
 * UID02806CM business object inside one database transaction. Process opens its writable
 * StreamContext with the DbName that OnInit copies from the UID02806CV view, so OnInit has to run
 * before it. Process then hands that transaction to the business object before base.Process runs.
 * Each On handler calls one business method, takes the returned entity into the view only on
 * success, and passes its Exceptions on to the view. Render reads the values back from the view
 * before drawing it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Diagnostics;
using System.Data.SqlTypes;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Rule;

namespace Ixlelin.UserPanel
{
	public class UID02806CUI : Ixlelin.Framework.Business.BaseAction
	{
		private const string ZFILE_NAME = "UID02806CC";
		private const string IXLELIN_EDITION = "MIN";

		Ixlelin.Framework.Business.XEventArgs _XEventArgs = new Ixlelin.Framework.Business.XEventArgs();
		UID02806CM _UID02806CM = new UID02806CM();
		Ixlelin.Framework.UI.WebLookup objWebLookup = new Ixlelin.Framework.UI.WebLookup();
		Ixlelin.Framework.UI.WebOption objWebOption = new Ixlelin.Framework.UI.WebOption();
		Ixlelin.Framework.UI.WebCellsPanel oWebWxfPanel = new Ixlelin.Framework.UI.WebCellsPanel();
		Ixlelin.Framework.ZZCaptions _Captions = new Ixlelin.Framework.ZZCaptions();

		UID02806CV _UID02806CV = new UID02806CV();

		public UID02806CUI()
		{
		}

		/// <summary>
		/// Only LOOKUP, PICKUP and ACTIVETAB get a preparation branch. Any other code, such as the
		/// NEXT sent by OnDelete, goes straight to setting IV_NO and calling Retrieves.
		/// </summary>
		public override void OnRetrieve(string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE = cDefined_Code;
			
			UID02806CE oEntity = this._UID02806CV.Entity;

			string cWebfields;
			Ixlelin.Framework.Util.Spliter wSpliter;

			if (cDefined_Code == "LOOKUP")
			{
				// ZZWebOption picks the search column: empty searches IV_DMI, the marker
				// ZZLOOKUP_ANY_COLUMN searches several columns, and any other value is used as the
				// column name.
				if (_UID02806CV.ZZWebOption != "")
				{
					if (_UID02806CV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
					{
						_XEventArgs.Data["LOOKUP_DATA"] = _UID02806CV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02806CV.ZZWebOption;

						// Saved in the panel context under UID02806C so that an ACTIVETAB event
						// can restore the lookup text and column.
						_UID02806CV.ZZPanels["UID02806C", "lookup"] = _UID02806CV.ZZLookup;
						_UID02806CV.ZZPanels["UID02806C", "column"] = _UID02806CV.ZZWebOption;
					}
					else
					{
						// Each entry starts with ';', giving
						// ";IVRMITM.IV_NO;IVRMITM.IV_DMI;IVRMITM.MITEM_NAME01;IVRMITM.MITEM_NAME02;IVRMITM.ACC_CODE01".
						// MITEM_AMT is not searched, and the panel keeps the marker rather than
						// this list.
						cWebfields = "";
						cWebfields += ";IVRMITM.IV_NO";
						cWebfields += ";IVRMITM.IV_DMI";
						cWebfields += ";IVRMITM.MITEM_NAME01";
						cWebfields += ";IVRMITM.MITEM_NAME02";
						cWebfields += ";IVRMITM.ACC_CODE01";

						_XEventArgs.Data["LOOKUP_DATA"] = _UID02806CV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cWebfields;

						_UID02806CV.ZZPanels["UID02806C", "lookup"] = _UID02806CV.ZZLookup;
						_UID02806CV.ZZPanels["UID02806C", "column"] = "ZZLOOKUP_ANY_COLUMN";
					}
				}
				else
				{
					// With no column chosen the search runs on IV_DMI, and the panel's "column"
					// slot keeps the empty choice, so a later ACTIVETAB restores no column.
					_XEventArgs.Data["LOOKUP_DATA"] = _UID02806CV.ZZLookup;
					_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "IV_DMI";

					_UID02806CV.ZZPanels["UID02806C", "lookup"] = _UID02806CV.ZZLookup;
					_UID02806CV.ZZPanels["UID02806C", "column"] = _UID02806CV.ZZWebOption;
				}
			}
			else if (cDefined_Code == "PICKUP")
			{
				// ZZEventOpts is split with '|' and '=' and Base64 decoding turned on, and only
				// its IV_DMI entry is read, matching the "IV_DMI=value" text behind the entity's
				// PK_DATA.
				wSpliter = new Ixlelin.Framework.Util.Spliter(_UID02806CV.ZZEventOpts);
				wSpliter.Separator = '|';
				wSpliter.Separatorb = '=';
				wSpliter.DecodeBase64 = true;
				wSpliter.Split();

				oEntity.IV_DMI = wSpliter["IV_DMI"];
			}
			else if (cDefined_Code == "ACTIVETAB")
			{
				// Restores into the view the lookup text, column and stage, and into oWebWxfPanel
				// the view status, all kept in the UID02806C panel context.
				_UID02806CV.ZZLookup = _UID02806CV.ZZPanels["UID02806C", "lookup"];
				_UID02806CV.ZZWebOption = _UID02806CV.ZZPanels["UID02806C", "column"];
				_UID02806CV.ZZEventStage = _UID02806CV.ZZPanels["UID02806C", "stage"];
				oWebWxfPanel.VIEW_STATUS = _UID02806CV.ZZPanels.getVContexts("UID02806C", "view_status");

				oEntity.IV_NO = _UID02806CV.ZZPanels["UID02806A", "XIV_NO"];
			}
			// Runs for every code, so the IV_NO sent to Retrieves always comes from XIV_NO in the
			// UID02806A panel context, whatever a branch above set.
			oEntity.IV_NO = _UID02806CV.ZZPanels["UID02806A", "XIV_NO"];
			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE1 ");
			UID02806CE pEntity = _UID02806CM.Retrieves(_XEventArgs, oEntity);

			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 "+pEntity.DATA_STATUS_CODE);
			
			foreach (LogisticException pExc in pEntity.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions "+pExc.Name+" - "+pExc.Logistic+" - "+pExc.Refx);
			}
			ZZTrace.Debug(ZFILE_NAME,"...123456...Count "+pEntity.Exceptions.Count);

			ZZTrace.Debug(ZFILE_NAME,pEntity.IV_DMI);
			
			// Both branches take the result only when DATA_STATUS_CODE is "Verified"; otherwise
			// the view's entity and status codes are left as they were.
			if (cDefined_Code == "LOOKUP")
			{
				if (pEntity.DATA_STATUS_CODE == "Verified")
				{
					_UID02806CV.Entity = pEntity;
					_UID02806CV.ZZVIEW_STATUS_CODE = _UID02806CV.ZZEventStatus;
					_UID02806CV.ZZVIEW_STAGEU_CODE = _UID02806CV.ZZEventStage;
				}
			}
			else
			{
				if (pEntity.DATA_STATUS_CODE == "Verified")
				{
					_UID02806CV.Entity = pEntity;
					_UID02806CV.ZZVIEW_STATUS_CODE = _UID02806CV.ZZEventStatus;
					_UID02806CV.ZZVIEW_STAGEU_CODE = _UID02806CV.ZZEventStage;
				}
			}

			// Set whether or not the retrieve was verified, so the view always gets the latest
			// call's exceptions.
			_UID02806CV.Exceptions = pEntity.Exceptions;
		}

		public override void OnDefault()
		{
			UID02806CE pEntity = _UID02806CM.Default(_UID02806CV.Entity);

			// With exceptions nothing is committed here, and Process still closes the transaction
			// in its finally block.
			if (pEntity.Exceptions.Count == 0)
			{
				// Commit comes before the view takes the entity, so a failing commit leaves the
				// view's entity unchanged.
				this.Trans.Commit();

				_UID02806CV.Entity = pEntity;
				_UID02806CV.ZZVIEW_STATUS_CODE = _UID02806CV.ZZEventStatus;
				_UID02806CV.ZZVIEW_STAGEU_CODE = _UID02806CV.ZZEventStage;
			}

			_UID02806CV.Exceptions = pEntity.Exceptions;
		}

		public override void OnUpdate()
		{
			UID02806CE pEntity = _UID02806CM.Update(_UID02806CV.Entity);

			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 "+pEntity.DATA_STATUS_CODE);

			foreach (LogisticException pExc in pEntity.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions "+pExc.Name+" - "+pExc.Logistic+" - "+pExc.Refx);
			}
			ZZTrace.Debug(ZFILE_NAME,"...123456...Count "+pEntity.Exceptions.Count);

			// Same pattern as OnDefault: commit and take the entity only when the business object
			// reported no exceptions.
			if (pEntity.Exceptions.Count == 0)
			{
				this.Trans.Commit();

				_UID02806CV.Entity = pEntity;
				_UID02806CV.ZZVIEW_STATUS_CODE = _UID02806CV.ZZEventStatus;
				_UID02806CV.ZZVIEW_STAGEU_CODE = _UID02806CV.ZZEventStage;
			}

			_UID02806CV.Exceptions = pEntity.Exceptions;					
		}

		public override void OnAddNew()
		{
			UID02806CE pEntity = _UID02806CM.AddNew(_UID02806CV.Entity);

			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 "+pEntity.DATA_STATUS_CODE);

			foreach (LogisticException pExc in pEntity.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions "+pExc.Name+" - "+pExc.Logistic+" - "+pExc.Refx);
			}
			ZZTrace.Debug(ZFILE_NAME,"...123456...Count "+pEntity.Exceptions.Count);

			if (pEntity.Exceptions.Count == 0)
			{
				this.Trans.Commit();

				_UID02806CV.Entity = pEntity;
				_UID02806CV.ZZVIEW_STATUS_CODE = _UID02806CV.ZZEventStatus;
				_UID02806CV.ZZVIEW_STAGEU_CODE = _UID02806CV.ZZEventStage;
			}

			_UID02806CV.Exceptions = pEntity.Exceptions;					
		}
		
		public override void OnDelete()
		{
			UID02806CE pEntity = _UID02806CM.Delete(_UID02806CV.Entity);

			if (pEntity.Exceptions.Count == 0)
			{
				this.Trans.Commit();

				// After the delete is committed, NEXT matches no branch in OnRetrieve, so it
				// retrieves by the IV_NO held in the UID02806A panel context.
				this.OnRetrieve("NEXT");

				_UID02806CV.ZZVIEW_STATUS_CODE = _UID02806CV.ZZEventStatus;
				_UID02806CV.ZZVIEW_STAGEU_CODE = _UID02806CV.ZZEventStage;
			}

			// On success this replaces the list that OnRetrieve stored with the delete's own empty
			// list.
			_UID02806CV.Exceptions = pEntity.Exceptions;					
		}

		public override void OnUserDef(string cAction_Code, string cDefined_Code)
		{
			
			// Passes the action and defined codes, the current view status and UID02806C as
			// sender. Unlike OnDefault, OnUpdate, OnAddNew and OnDelete, this handler makes no
			// commit.
			_XEventArgs.UDEF_CODE = cDefined_Code;
			_XEventArgs.Events = cAction_Code;

			_XEventArgs.STATUS_CODE = _UID02806CV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender = "UID02806C";
			
			UID02806CE pEntity = _UID02806CM.UserDefine(_XEventArgs, _UID02806CV.Entity);

			if (pEntity.Exceptions.Count == 0)
			{
				_UID02806CV.Entity = pEntity;
				_UID02806CV.ZZVIEW_STATUS_CODE = _UID02806CV.ZZEventStatus;
				_UID02806CV.ZZVIEW_STAGEU_CODE = _UID02806CV.ZZEventStage;

				ZZTrace.Debug(ZFILE_NAME, cAction_Code+","+cDefined_Code);
			}

			_UID02806CV.Exceptions = pEntity.Exceptions;
		}

		/// <summary>
		/// Opens a writable transaction, shares it with the business object and runs the event
		/// dispatch. Any exception rolls back, and Close runs whenever the transaction was opened.
		/// </summary>
		public override void Process()
		{
			try
			{
				this.Trans = new StreamContext(this.DbName);
				this.Trans.Writeable = true;

				// The business object gets the transaction and ZZLiveBlock before Initialize, and
				// all of this comes before base.Process.
				_UID02806CM.Trans = this.Trans;
				_UID02806CM.ZZLiveBlock = _UID02806CV.ZZLiveBlock;
				_UID02806CM.Initialize();

				base.Process();

				ZZTrace.Debug(ZFILE_NAME, "Process");
			}
			catch (LogisticException pExc)
			{
				// A LogisticException is added to the view's exceptions as it is; any other
				// exception is shown by its message.
				_UID02806CV.Exceptions.Add(pExc);

				ZZTrace.Error(ZFILE_NAME, pExc);

				// A failed rollback is only logged, so the original exception, already in the
				// view's list, is the one reported.
				try
				{
					this.Trans.RollBack();
				}

				catch (Exception pExc2)
				{
					ZZTrace.Error(ZFILE_NAME, pExc2);
				}
			}
			catch (Exception pExc)
			{
				// Other exceptions are wrapped as a LogisticException with sender UID02806C and
				// the original message.
				_UID02806CV.Exceptions.Add(new LogisticException("UID02806C", pExc.Message));
				ZZTrace.Error(ZFILE_NAME, pExc);

				try
				{
					this.Trans.RollBack();
				}

				catch (Exception pExc2)
				{
					ZZTrace.Error(ZFILE_NAME, pExc2);
				}
			}
			finally
			{
				this.Trans?.Close();
				ZZTrace.Debug(ZFILE_NAME, "Finally");
			}
		}

		public override void OnInit(HttpContext objHttpContext)
		{
			// The view is initialized first because each following line reads values from it, and
			// setValue runs last.
			_UID02806CV.OnInit(objHttpContext);

			this.DbName = _UID02806CV.DbName;
			this.DbName = _UID02806CV.DbName;
			this.ZZEventArgs = _UID02806CV.ZZEventArgs;
			this.ZZVIEW_STATUS_CODE = _UID02806CV.ZZVIEW_STATUS_CODE;
			_UID02806CM.ZZLOGON_ID = _UID02806CV.ZZLOGON_ID;

			_UID02806CV.setValue();
		}

		public override void Render(HtmlTextWriter objTextWriter)
		{
			_UID02806CV.getValue();

			_UID02806CV.Render(objTextWriter);
		}
	}
}
