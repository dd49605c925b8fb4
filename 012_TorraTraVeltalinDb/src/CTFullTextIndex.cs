/*
 * Wraps a native full text index handle held in m_handle, forwarding each call to the ctdb layer
 * and turning failures into CTException. Calls that return a status code put that code into the
 * exception. Calls that return a count, handle, name or mode signal failure through that value,
 * and then read the code with ctdb.GetError on the same handle.
 */
using System;

namespace TorraTra.VeltalinDb
{
    public class CTFullTextIndex : CTBase
    {
        static int __FILE__;
        static int __LINE__;

        public CTFullTextIndex()
        {
        }

        /// <summary>
        /// Shares the other instance's native handle instead of allocating one, so both objects
        /// address the same index.
        /// </summary>
        public CTFullTextIndex(CTFullTextIndex Index)
        {
            m_handle = Index.m_handle;
        }

        ~CTFullTextIndex()
        {
        }

        /// <summary>
        /// The field is passed by its native handle, so pField must already hold a valid one.
        /// </summary>
        public virtual void AddField(CTField pField, FTI_MODE mode)
        {
            CTDBRET retval = ctdb.AddFTIField(m_handle, pField.GetHandle(), mode);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't add field to full text index", __FILE__, __LINE__);
            }
        }

        public virtual int GetFieldCount()
        {
            int count = ctdb.GetFTIFieldCount(m_handle);
            // Only a negative count is treated as failure; zero is returned as a valid count.
            if (count < 0)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't get full text index field count", __FILE__, __LINE__);
            }
            return count;
        }

        public virtual CTField GetField(int FieldNumber)
        {
            CTField field = new CTField();
            IntPtr handle = ctdb.GetFTIField(m_handle, FieldNumber);
            // A zero handle means the lookup failed; the new CTField receives the handle only on
            // success.
            if (handle == IntPtr.Zero)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't retrieve the Full Text index field", __FILE__, __LINE__);
            }
            field.m_handle = handle;
            return field;
        }

        public virtual UInt32 GetStatus()
        {
            return ctdb.GetFTIStatus(m_handle);
        }

        public virtual CTDBRET SetOption(FTI_OPTION option, string pvalue, UInt32 lvalue)
        {
            CTDBRET retval = ctdb.SetFTIOption(m_handle, option, pvalue, lvalue);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the Full Text index option", __FILE__, __LINE__);
            }
            // This line is reached only when the call succeeded, so the returned value is always
            // CTDBRET.OK.
            return retval;
        }
   
        public virtual string GetName()
        {
            string name = ctdb.GetFTIName(m_handle);
            // An empty name is taken as the failure signal, and the error code is then read from
            // the handle.
            if (name.Length == 0)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't get the Full Text index name", __FILE__, __LINE__);
            }
            
            return name;
        }

        public virtual CTDBRET GetNumber(ref int number)
        {

            // The native call writes the index number back through the ref parameter.
            CTDBRET retval = ctdb.GetFTINbr(m_handle, ref number);

            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't get the Full Text index number", __FILE__, __LINE__);
            }

            // Other codes have already thrown, so this always returns CTDBRET.OK.
            return retval;
        }

        public virtual FTI_MODE GetFieldMode(int FieldNumber)
        {
            FTI_MODE mode = ctdb.GetFTIFieldMode(m_handle, FieldNumber);
            // A mode value of zero is treated as failure.
            if (mode == 0)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't retrieve the Full Text index field mode", __FILE__, __LINE__);
            }
            return mode;
        }
    }
}
