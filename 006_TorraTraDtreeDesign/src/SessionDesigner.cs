/*
 * Design-time support for a dtSession component: it keeps each data component's Instance property
 * equal to its site name and offers two designer verbs, one to test the connection and one to
 * check related components. Initialize subscribes to the change service, so that OnComponentAdded
 * copies the site name when a dtSession, dtDatabase, dtTable, dtRecord, dtSubfile, dtScan or
 * dtMaps is added, and OnComponentChanged copies the new name when one is renamed. Both verbs log
 * the session on, and their finally blocks log out whenever the session is still active.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree.Design
{
	/// <summary>
	/// Summary description for SessionDesigner.
	/// </summary>
	public sealed class SessionDesigner : ComponentDesigner {

        private IComponentChangeService m_changeService;

        public override void Initialize(IComponent comp) {

            base.Initialize(comp);

            m_changeService = (IComponentChangeService) GetService(typeof(IComponentChangeService));

            // These events fire for every component in the designer host, so the handlers filter
            // by type; with several sessions on a form, each designer repeats the same assignment.
            m_changeService.ComponentChanged+=new ComponentChangedEventHandler(OnComponentChanged);
            m_changeService.ComponentAdded+=new ComponentEventHandler(OnComponentAdded);

        }
 
		// add instance name

		private void OnComponentAdded(object sender, ComponentEventArgs ce)
		{

			if (ce.Component is dtSession) {
				// The sender is the designer host; the session's Form is set only when the root
				// component is a Form, otherwise it is left as it was.
				IDesignerHost IHost = (IDesignerHost)sender;
				Form form = IHost.RootComponent as Form;
				if (form != null) ((dtSession)ce.Component).Form = form;
				((dtSession)ce.Component).Instance = (ce.Component).Site.Name;

			}

			else if (ce.Component is dtDatabase) {
				((dtDatabase)ce.Component).Instance = (ce.Component).Site.Name;
			}

			else if (ce.Component is dtTable) {
				((dtTable)ce.Component).Instance = (ce.Component).Site.Name;
			}

			else if (ce.Component is dtRecord) {
				((dtRecord)ce.Component).Instance = (ce.Component).Site.Name;
			}

			else if (ce.Component is dtSubfile) {
				((dtSubfile)ce.Component).Instance = (ce.Component).Site.Name;
			}

			else if (ce.Component is dtScan) {
				((dtScan)ce.Component).Instance = (ce.Component).Site.Name;
			}

			else if (ce.Component is dtMaps) {
				((dtMaps)ce.Component).Instance = (ce.Component).Site.Name;
			}

		}

		// rename instance name

		private void OnComponentChanged(object sender, ComponentChangedEventArgs ce){

			// Only changes to the Name member matter here; Member is null for general change
			// notifications, so it is checked first.
			if ((ce.Member!=null) && ce.Member.Name =="Name") {

			if (ce.Component is dtSession) {
				((dtSession)ce.Component).Instance = (ce.NewValue).ToString();
			}

			else if (ce.Component is dtDatabase) {
				((dtDatabase)ce.Component).Instance = (ce.NewValue).ToString();
			}

			else if (ce.Component is dtTable) {
				((dtTable)ce.Component).Instance = (ce.NewValue).ToString();
			}

			else if (ce.Component is dtRecord) {
				((dtRecord)ce.Component).Instance = (ce.NewValue).ToString();
			}

			else if (ce.Component is dtSubfile) {
				((dtSubfile)ce.Component).Instance = (ce.NewValue).ToString();
			}

			else if (ce.Component is dtScan) {
				((dtScan)ce.Component).Instance = (ce.NewValue).ToString();
			}

			else if (ce.Component is dtMaps) {
				((dtMaps)ce.Component).Instance = (ce.NewValue).ToString();
			}

			}

		}

		// verbs

		public override DesignerVerbCollection Verbs
		{
		    get 
		    {
	            // A new collection is built on every access; each verb routes to a handler below
	            // that acts on this designer's session.
	            DesignerVerbCollection verbs = new DesignerVerbCollection();
				verbs.Add(new DesignerVerb("Test Connection", new EventHandler(TestConnection)));
				verbs.Add(new DesignerVerb("Test All Related Objects", new EventHandler(TestAllObjects)));
            return verbs;
		    }
		}

		// test connection

		private void TestConnection(object sender, EventArgs e) {

			dtSession s;
			s = (dtSession)this.Component;
			s.ClearError();

			try {
				// A Logon that returns false shows nothing here; feedback comes only from a true
				// result or from a CTException.
				if (s.Logon()) MessageBox.Show("Successful Connection","d-tree for .NET",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
				catch(CTException err) {
				dtError.Show(err);
			}
			finally {
				// Logout is called only when the session is active, so a failed logon does not
				// lead to a logout call.
				if (s.IsActive()) s.Logout();
			}
		}

		private void TestAllObjects(object sender, EventArgs e) {

			// as1 collects databases with no session or a failed SelfCheck, as2 collects buttons
			// bound to neither a record nor a subfile, and as3 and as4 collect records and scans
			// whose SelfCheck returns false.
			ArrayList as1 = new ArrayList();
			ArrayList as2 = new ArrayList();
			ArrayList as3 = new ArrayList();
			ArrayList as4 = new ArrayList();
			int ret = 0;
			int errCount = 0;
			int xrefCount = 0;

			dtSession ses;
			ses = (dtSession)this.Component;

			ComponentCollection componentCollection = this.Component.Site.Container.Components;

			try {

			foreach (object o in componentCollection)	{
				
				if (o is dtDatabase) {
					dtDatabase db;
					db = (dtDatabase)o;
					if (db.Session == null) {
						errCount++;
						as1.Add(db.Site.Name);
					}
					else if (db.Session == ses) {
						// The session is logged on lazily, only when a database bound to this
						// session is found; databases bound to other sessions are skipped.
						if (!ses.IsActive()) ses.Logon();
						if (ses.IsActive()) {
							// A SelfCheck result of 1 counts as an error, -1 counts as a
							// cross-reference, and any other value passes.
							ret = db.SelfCheck();
							if (ret == 1) {
								errCount++;
								as1.Add(db.Site.Name);
							}
							else if (ret == -1) xrefCount++;
						}
					}
				}

				else if (o is dtButtons) {
					dtButtons but;
					but = (dtButtons)o;
					if (but.Record == null && but.Subfile == null) {
						as2.Add(but.Site.Name);
					}
				}

				else if (o is dtRecord) {
					dtRecord rec;
					rec = (dtRecord)o;
					if (rec.SelfCheck()==false) {
						as3.Add(rec.Site.Name);
					}
				}

				else if (o is dtScan) {
					dtScan scn;
					scn = (dtScan)o;
					if (scn.SelfCheck()==false) {
						as4.Add(scn.Site.Name);
					}
				}

			}

			}
			catch(CTException ex) {
				dtError.Show(ex);
				// A CTException ends the scan without showing the summary, though the finally
				// block still logs out.
				return;
			}
			finally {
				if (ses.IsActive()) ses.Logout();
			}

			string err="";
			string s1;
			if (errCount>0) {
				foreach (object o in as1) {
					s1 = (string)o;
					err = err + s1 + "\n";
				}
				// errCount is reused as a flag: -1 means at least one list held names, so any name
				// found switches the result to the error message.
				errCount = -1;
			}

			if (as2.Count>0) {
				foreach (object o in as2) {
					s1 = (string)o;
					err = err + s1 + "\n";
				}
				errCount = -1;
			}

			if (as3.Count>0) {
				foreach (object o in as3) {
					s1 = (string)o;
					err = err + s1 + "\n";
				}
				errCount = -1;
			}

			if (as4.Count>0) {
				foreach (object o in as4) {
					s1 = (string)o;
					err = err + s1 + "\n";
				}
				errCount = -1;
			}

			if (errCount == -1) 
				dtError.Show("The following objects have invalid parameters :\n\n" + err);
			else {
				// Success is reported only when nothing failed and xrefCount is 0; if databases
				// only returned -1, no message is shown at all.
				if ((errCount == 0) && (xrefCount == 0))
				MessageBox.Show("Successful Test","c-treeDB for .NET",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}

		}

	}

}
