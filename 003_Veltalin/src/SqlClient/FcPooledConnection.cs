/*
 * FcPooledConnection extends FcConnection with three bookkeeping values: a lifetime, a creation
 * time and a pooled time. Its four constructors forward their arguments unchanged to the matching
 * base constructors and set none of these values.
 */
using System;

namespace Veltalin.SqlClient
{
	internal class FcPooledConnection : FcConnection
	{
		private long m_lifetime;

		private DateTime m_creationTime;

		/// <summary>
		/// Internal and without a property, so code in the same assembly reads and writes it
		/// directly.
		/// </summary>
		internal DateTime m_pooledTime;

		public long Lifetime
		{
			get
			{
				return this.m_lifetime;
			}
			set
			{
				this.m_lifetime = value;
			}
		}

		public DateTime CreationTime
		{
			get
			{
				return this.m_creationTime;
			}
			set
			{
				this.m_creationTime = value;
			}
		}

		public FcPooledConnection(string connectStr, string userid, string passwd) : base(connectStr, userid, passwd)
		{
		}

		public FcPooledConnection(string connectStr, string userid, string passwd, string dbOptions) : base(connectStr, userid, passwd, dbOptions)
		{
		}

		public FcPooledConnection(string connectStr, string userid, string passwd, string dbOptions, int socktimeout) : base(connectStr, userid, passwd, dbOptions, socktimeout)
		{
		}

		/// <summary>
		/// Widest overload, adding packet and fetch sizes to the socket-timeout overload's
		/// arguments.
		/// </summary>
		public FcPooledConnection(string connectStr, string userid, string passwd, string dbOptions, int socktimeout, int packetSize, int fecthSize) : base(connectStr, userid, passwd, dbOptions, socktimeout, packetSize, fecthSize)
		{
		}
	}
}
