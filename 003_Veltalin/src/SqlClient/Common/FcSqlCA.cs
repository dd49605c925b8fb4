/*
 * Holds the status block returned with an SQL command: an error code, a message, an eight-entry
 * errd array, a warning flag and text, cost info and function names. Read fills it from an
 * FcStream in a fixed field order, and Writex emits a similar sequence, with the extended error
 * strings present only when the code is negative. Close drops every reference and is also run by
 * the finalizer.
 */
using System;
using System.Text;
using Veltalin.Data.SqlClient;


namespace Veltalin.SqlClient.Common
{
	internal sealed class FcSqlCA
	{
		private int		m_sqlCode;
		private string	m_sqlErrm;
		/// <summary>
		/// The constructor without arguments makes eight zeroed entries, while the three-argument
		/// constructor stores the caller's array as given; Read and Writex index entries 0 to 7 of
		/// it.
		/// </summary>
		private	int[]	m_sqlErrd;
		private bool    m_IsUnicodeServer; 

		private string	m_sqlWarn;
		private string	m_sqlState;

		private	FcCostInfo	m_estimatedCost;
		private	FcCostInfo	m_actualCost;
		/// <summary>
		/// Taken from the first character of the warning string in Read; Writex writes the text
		/// after it only when this equals 1.
		/// </summary>
		private byte m_warnFlag;
		public bool IsUnicodeServer
				{
				get
					{
					return m_IsUnicodeServer;
				}
		}


		private	string	m_commandFunction;
		private	string	m_dynamicFunction;    


		private	string	m_classOrigin;
		private	string	m_subClassOrigin;
		private	string	m_tableName;
		private	string	m_columnName; 


		public int[] SqlErrd
		{
			get
			{
				return m_sqlErrd;
			}
			set
			{
				m_sqlErrd = value;
			}
		}

		public string CommandFunction
		{
			get
			{
				return m_commandFunction;
			}
		}

		public string DynamicFunction
		{
			get
			{
				return m_dynamicFunction;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return m_sqlErrm;
			}
			set
			{
				m_sqlErrm	= value;
			}
		}
	
		public int ErrorCode
		{
			get
			{
				return m_sqlCode;
			}
			set
			{
				m_sqlCode	= value;
			}
		}

		public string SqlState
		{
			get
			{
				return m_sqlState;
			}
		}

		public string SqlWarn
		{
			get
			{
				return m_sqlWarn;
			}
		}

		public FcSqlCA()
		{
			m_sqlErrd = new int[8];
			for(int i=0;i<8;i++)
				m_sqlErrd[i]=0;
			m_estimatedCost = new FcCostInfo();
			m_actualCost	= new FcCostInfo();
			
		}

		public FcSqlCA(int Sqlcode, string Sqlerrm, int[] Sqlerrd)
		{
			m_sqlCode	= Sqlcode;
			m_sqlErrm	= Sqlerrm;
			m_sqlErrd	= Sqlerrd;
			m_estimatedCost = new FcCostInfo();
			m_actualCost	= new FcCostInfo();
		}

		~FcSqlCA()
		{
			Close();
		}

		public void Close()
		{
			// After this, SetSqlerrd, GetSqlerrd, Read and Writex fail on the null array until
			// SqlErrd is assigned again.
			m_sqlErrd		= null;
			m_sqlErrm		= null;
			m_sqlState		= null;
			m_sqlWarn		= null;
			m_commandFunction	= null;
			m_dynamicFunction	= null;
			m_classOrigin		= null;
			m_subClassOrigin	= null;
			m_tableName		= null;
			m_columnName		= null;
			m_estimatedCost		= null;
			m_actualCost		= null;
		}

		public void SetSqlerrd(int index, int value)
		{      
			m_sqlErrd[index] = value;
		}

		public int GetSqlerrd(int index)
		{
			return m_sqlErrd[index];
		}

		public void Writex(FcStream os)
		{
			FcStream output = os;
			try
			{
				output.Write(m_sqlCode);
				// Read applies the same negative-code test, so reader and writer must agree on it
				// for the later fields to line up.
				if(m_sqlCode < 0)
				{
					output.Write(m_sqlErrm);
					output.Write(m_sqlState);
					output.Write(m_classOrigin);
					output.Write(m_subClassOrigin);
					output.Write(m_tableName);
					output.Write(m_columnName);
				}

				for(int i=0;i<8;i++)
					output.Write(m_sqlErrd[i]);
				
				if(m_warnFlag ==1)
				{
					output.Write((Int16)m_warnFlag);
					output.Write(m_sqlWarn);
				}
				else
					output.Write((Int16)m_warnFlag);  
				m_estimatedCost.Write(output);
				output.Write(m_commandFunction);
				output.Write(m_dynamicFunction);
			}
			catch(System.IO.IOException e)
			{
				throw e;
			}
			catch(Exception)
			{
				throw;
			}
		}

		public void Read(FcStream inStream)
		{
			m_sqlCode		= inStream.ReadInt32();

			if(m_sqlCode<0)
			{
				// One Int32 between the code and the message is read and discarded.
				inStream.ReadInt32(); 
				m_sqlErrm   = FcSqlPacket.ReadString(inStream);
				m_sqlState  = FcSqlPacket.ReadString(inStream);
				m_classOrigin =FcSqlPacket.ReadString(inStream);
				m_subClassOrigin = FcSqlPacket.ReadString(inStream);
				m_tableName	= FcSqlPacket.ReadString(inStream);
				m_columnName	= FcSqlPacket.ReadString(inStream);
			}

			for(int i=0;i<8;i++)
				m_sqlErrd[i] = inStream.ReadInt32();
			
            // The mode is read from FcSqlControlPacket rather than from this object, so it governs
            // every FcSqlCA read while it holds.
            if(FcSqlControlPacket.UnicodeCompatibility==1)
            {
                m_IsUnicodeServer = true;
                char[] wc = FcSqlPacket.ReadStringAsChars(inStream);
                // A one-character string sets only the flag and leaves m_sqlWarn null. Two or more
                // characters keep the whole string, flag character included.
                if (wc.Length > 0)
                    m_warnFlag = (byte)wc[0];
                else
                    m_warnFlag = 0;
                if (wc.Length > 1)
                    m_sqlWarn = new string(wc);
                else
                    m_sqlWarn = null;
            }
            else
            {
                m_IsUnicodeServer = false;
                m_sqlWarn = FcSqlPacket.ReadString(inStream);
                // ToCharArray needs a non-null string here. The flag is the ASCII byte of the
                // first character, with the same length rules as the Unicode branch.
                byte[] ar = System.Text.Encoding.ASCII.GetBytes(m_sqlWarn.ToCharArray());
                if (ar.Length > 0)
                    m_warnFlag = ar[0];
                else m_warnFlag = 0;
                if (ar.Length <= 1)
                    m_sqlWarn = null;
            }

            // Only the estimated cost is filled in; the actual cost keeps the FcCostInfo made in
            // the constructor.
            m_estimatedCost.Read(inStream);
			m_commandFunction	= FcSqlPacket.ReadString(inStream);
			m_dynamicFunction	= FcSqlPacket.ReadString(inStream);
		}
	}
}
