using System;

namespace TorraTra.ServerCounters
{
    /// <summary>
    /// Aggregates the counters in the ServerCounters assembly.
    /// </summary>
    public partial class ServerCounters
	{
		internal int refreshInterval = 0;

		public IndexedList Counters;

		/// <summary>
		/// Contains a description of the AutoScaling method to be used.
		/// Setting it applies the mode to every counter in the list.
		/// </summary>
		public AUTOSCALE_MODE AutoScaleMode
		{
			get { return m_AutoScaleMode; }
			set
			{
				m_AutoScaleMode = value;
				// Counters must be assigned before setting this, since every counter receives the
				// new mode.
				foreach (Counter counter in Counters)
				{
					counter.AutoScaleMode = value;
				}
			}
		}

        /// <summary>
        /// Is function timing active in the server? Know if its possible to obtain metrics for the functions.
        /// </summary>
        public bool IsFunctionTimingActive
        {
            get
            {
                // Takes a fresh server snapshot on every read, so the result reflects the current
                // server state rather than a cached value.
                ServerMonitor.GSMS snapshot = ServerMonitor.ctmon.SystemSnapShot();
                // When sflvr is 1 the diagnostic flags arrive in reversed byte order and are
                // reversed with RevInt32 before testing; otherwise they are used as read.
                uint diagFlg = snapshot.sflvr == 1 ? (uint)ServerMonitor.ctmon.RevInt32((int)snapshot.sct_diagflg) : snapshot.sct_diagflg;
                // bipv_cfsdg_fnc_timer   0x10000000       /* report the time at which each function is called */
                if (((diagFlg) & 0x10000000) != 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Counter's auto scale mode.
        /// </summary>
        private AUTOSCALE_MODE m_AutoScaleMode = AUTOSCALE_MODE.MULTIPLY;

        COUNTERS_TYPE cType;
		bool highLow;
		internal DateTime previousUpdateTime = DateTime.Now;

        /// <summary>
        /// Create a new ServerCounters instance.
        /// The counter types are initialized on first use.
        /// </summary>
        public ServerCounters()
		{	
			// Counter types are shared across instances and prepared only once, when the list is
			// still empty.
			if (CountersTypes.Count == 0)
			{
				InitializeCountersTypes();
			}
		}
	}
}
