/*
 * Keeps process-wide state for the library in static members: a registry that sessions add
 * themselves to and remove themselves from, an application status whose changes are broadcast
 * through an event, and a flag that edit validation reads. Lookups walk the registered sessions in
 * registration order, so the first session or record that matches wins.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace TorraTra.Dtree
{
    public sealed class dtApp
    {
        public delegate void StatusChangedDelegate(TorraTra.Dtree.dtApp.STATUS Status);

        public enum STATUS : int
        {
            NORMAL,
            INSERT,
            DELETE,
            USER
        }

        static private ArrayList Sessions=new ArrayList();
        static private ArrayList Forms=new ArrayList();
        /// <summary>
        /// Starts at NORMAL and changes only through the Status setter, so every change reaches the
        /// subscribers.
        /// </summary>
        static private TorraTra.Dtree.dtApp.STATUS m_Status=TorraTra.Dtree.dtApp.STATUS.NORMAL;
        public static bool ShowEditErrors=true;

        public static event StatusChangedDelegate OnStatusChanged;

        public static TorraTra.Dtree.dtApp.STATUS Status
        {
            get{return m_Status;}
            set 
            {
                // Assigning the current value again raises no event.
                if(m_Status!=value)
                {
                    m_Status=value;
                    if(OnStatusChanged!=null) OnStatusChanged(m_Status);
                }
            }
        }

		internal static void AddSession(TorraTra.Dtree.dtSession session)
		{
            // A duplicate registration is ignored, so a session appears at most once and one
            // remove takes it out.
            if (!Sessions.Contains(session))
            {
                Sessions.Add(session);
            }
		}

		internal static void RemoveSession(TorraTra.Dtree.dtSession session)
		{
			if(Sessions.Contains(session))Sessions.Remove(session);
		}

        public static dtSession GetLoggedSession()
        {
            foreach(dtSession s in Sessions)
            {
                // Sessions with AttachToSession set are skipped; the first other session in
                // registration order is returned, or null if there is none.
                if(!s.AttachToSession)
                {
                    return s;
                }
            }
            return null;
        }

        internal static dtRecord GetRecord(string Record,string Form)
        {
            foreach(dtSession s in Sessions)
            {
                ArrayList lst=s.activeRecords;
                foreach(dtRecord t in lst)
                {
                    // Matches on the record's Instance name across the active records of all
                    // sessions; when nothing matches, a message box is shown and null is returned.
                    if(t.Instance==Record)
                    {
                        return t;
                    }
                }
            }
            MessageBox.Show("GetRecord - Record \"" +Record+"\" not found","Error");
            return null;
        }
    }
}
