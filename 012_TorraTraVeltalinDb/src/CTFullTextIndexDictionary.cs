/*
 * Allocates a native full text index dictionary handle from a session, database or table handle,
 * and frees it when the object is finalized. Each constructor throws CTException 4001 if
 * allocation returns a zero handle, so a constructed instance holds a nonzero handle until
 * finalization. Options are set through the same ctdb call that full text indexes use.
 */
using System;
using System.Collections.Generic;

namespace TorraTra.VeltalinDb
{
    public class CTFullTextIndexDictionary : CTBase
    {
        static int __FILE__;
        static int __LINE__;

        public CTFullTextIndexDictionary(CTSession session)
        {
            m_handle = ctdb.AllocFTIDict(session.m_handle);
            if (m_handle == IntPtr.Zero)
            {
                throw new CTException(4001, "Can't allocate Full Text Index Dictionary handle", __FILE__, __LINE__);
            }
        }

        public CTFullTextIndexDictionary(CTDatabase database)
        {
            m_handle = ctdb.AllocFTIDict(database.m_handle);

            if (m_handle == IntPtr.Zero)
            {
                throw new CTException(4001, "Can't allocate Full Text Index Dictionary handle", __FILE__, __LINE__);
            }

        }

        public CTFullTextIndexDictionary(CTTable table)
        {
            m_handle = ctdb.AllocFTIDict(table.m_handle);

            if (m_handle == IntPtr.Zero)
            {
                throw new CTException(4001, "Can't allocate Full Text Index Dictionary handle", __FILE__, __LINE__);
            }
        }


        ~CTFullTextIndexDictionary()
        {
            // The zero check skips the free when no handle is held, and zeroing afterwards leaves
            // nothing to release again.
            if (m_handle != IntPtr.Zero)
            {
                ctdb.FreeFTIDict(m_handle);
                m_handle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Applies the option to the dictionary handle; any code other than OK throws, so the
        /// method only ever returns CTDBRET.OK.
        /// </summary>
        public virtual CTDBRET SetOption(FTI_OPTION option, string pvalue, UInt32 lvalue)
        {
            CTDBRET retval = ctdb.SetFTIOption(m_handle, option, pvalue, lvalue);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the Full Text index Dictionary option", __FILE__, __LINE__);
            }
            return retval;
        }
           
    }
}
