using System;
using System.Text;

namespace TorraTra.VeltalinDb
{
    /// <summary>
    /// The CTTable class opens, creates, removes and describes a table (data file and its
    /// indexes) under a CTDatabase, or directly under a CTSession.
    /// </summary>
    public class CTTable : CTBase
    {
        static int __FILE__;
        static int __LINE__;

        /// <summary>
        /// Initializes a table that is reached through the session alone, without a database
        /// dictionary.
        /// </summary>
        /// <param name="Handle">Instance of CTSession</param>
        public CTTable(CTSession Handle)
        {
            m_handle = ctdb.AllocTable(Handle.GetHandle());
            if (m_handle == IntPtr.Zero)
            {
                throw new CTException(4001, "Can't allocate table handle", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Initializes a table of the specified database.
        /// </summary>
        /// <param name="Handle">Instance of CTDatabase</param>
        public CTTable(CTDatabase Handle)
        {
            m_handle = ctdb.AllocTable(Handle.GetHandle());
            if (m_handle == IntPtr.Zero)
            {
                throw new CTException(4001, "Can't allocate table handle", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Releases the resources used by the table
        /// </summary>
        public void Dispose()
        {
            if (m_handle != IntPtr.Zero)
            {
                ctdb.FreeTable(m_handle);
                m_handle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Opens the table.
        /// </summary>
        /// <param name="Name">Name of the table</param>
        /// <param name="Mode">Open mode</param>
        public virtual void Open(string Name, OPEN_MODE Mode)
        {
            CTDBRET retval = ctdb.OpenTable(m_handle, Name, Mode);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't open table", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Closes the table.
        /// </summary>
        public virtual void Close()
        {
            CTDBRET retval = ctdb.CloseTable(m_handle);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't close table", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Creates the table on disk from the fields and indexes added to it.
        /// </summary>
        /// <param name="Name">Name of the table</param>
        /// <param name="Mode">Create mode</param>
        public virtual void Create(string Name, CREATE_MODE Mode)
        {
            CTDBRET retval = ctdb.CreateTable(m_handle, Name, Mode);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't create table", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Deletes the open table's files from disk.
        /// </summary>
        public virtual void Remove()
        {
            CTDBRET retval = ctdb.RemoveTable(m_handle);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't remove table", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Attaches the table handle to a data file that is already open under the file number
        /// Datno.
        /// </summary>
        public virtual void Attach(int Datno)
        {
            CTDBRET retval = ctdb.AttachTable(m_handle, Datno);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't attach table", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Detaches the table handle without closing the data file.
        /// </summary>
        public virtual void Detach()
        {
            CTDBRET retval = ctdb.DetachTable(m_handle);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't detach table", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Tells whether the table is open.
        /// </summary>
        public virtual bool IsActive()
        {
            return ctdb.IsActiveTable(m_handle);
        }

        /// <summary>
        /// Sets the directory where the table files are created and opened.
        /// </summary>
        public virtual void SetPath(string Path)
        {
            CTDBRET retval = ctdb.SetTablePath(m_handle, Path);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set table path", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Adds a field to the table definition.
        /// </summary>
        public virtual CTField AddField(string Name, FIELD_TYPE Type, int Length)
        {
            CTField field = new CTField();
            IntPtr handle = ctdb.AddField(m_handle, Name, Type, Length);
            if (handle == IntPtr.Zero)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't add field", __FILE__, __LINE__);
            }
            field.m_handle = handle;
            return field;
        }

        /// <summary>
        /// Adds an index to the table definition.
        /// </summary>
        public virtual CTIndex AddIndex(string Name, KEY_TYPE KeyType, bool AllowDuplicates, bool NullFlag)
        {
            CTIndex index = new CTIndex();
            IntPtr handle = ctdb.AddIndex(m_handle, Name, KeyType, AllowDuplicates, NullFlag);
            if (handle == IntPtr.Zero)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't add index", __FILE__, __LINE__);
            }
            index.m_handle = handle;
            return index;
        }

        /// <summary>
        /// Adds a segment made of the named field to the named index.
        /// </summary>
        public virtual CTSegment AddSegment(string IndexName, string FieldName, SEG_MODE SegMode)
        {
            CTSegment segment = new CTSegment();
            int indexNbr = ctdb.GetIndexNbrByName(m_handle, IndexName);
            IntPtr handle = ctdb.AddSegmentByName(m_handle, indexNbr, FieldName, SegMode);
            if (handle == IntPtr.Zero)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't add index segment", __FILE__, __LINE__);
            }
            segment.m_handle = handle;
            return segment;
        }

        public virtual CTField GetField(int FieldNumber)
        {
            CTField field = new CTField();
            IntPtr handle = ctdb.GetField(m_handle, FieldNumber);
            if (handle == IntPtr.Zero)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't retrieve field", __FILE__, __LINE__);
            }
            field.m_handle = handle;
            return field;
        }

        public virtual int GetFieldCount()
        {
            return ctdb.GetTableFieldCount(m_handle);
        }

        public virtual CTIndex GetIndex(int IndexNumber)
        {
            CTIndex index = new CTIndex();
            IntPtr handle = ctdb.GetIndex(m_handle, IndexNumber);
            if (handle == IntPtr.Zero)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't retrieve index", __FILE__, __LINE__);
            }
            index.m_handle = handle;
            return index;
        }

        public virtual int GetIndexCount()
        {
            return ctdb.GetTableIndexCount(m_handle);
        }

        /// <summary>
        /// Returns the name of the disk file that holds the index IndexNumber.
        /// </summary>
        public virtual string GetIndexFilename(int IndexNumber)
        {
            return ctdb.GetIndexFilename(GetIndex(IndexNumber).GetHandle());
        }

        public virtual string GetIndexExtension()
        {
            return ctdb.GetIndexExtension(m_handle);
        }

        public virtual string GetDataExtension()
        {
            return ctdb.GetTableExtension(m_handle);
        }

        public virtual int GetDataDefaultExtentSize()
        {
            return ctdb.GetTableDefaultDataExtentSize(m_handle);
        }

        public virtual int GetIndexDefaultExtentSize()
        {
            return ctdb.GetTableDefaultIndexExtentSize(m_handle);
        }

        public virtual CREATE_MODE GetCreateMode()
        {
            return ctdb.GetTableCreateMode(m_handle);
        }

        /// <summary>
        /// Reads the pad and field delimiter characters of the table.
        /// </summary>
        public virtual void GetPadChar(out sbyte PadChar, out sbyte DlmChar)
        {
            char pad, dlm;
            CTDBRET retval = ctdb.GetPadChar(m_handle, out pad, out dlm);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't retrieve pad characters", __FILE__, __LINE__);
            }
            PadChar = (sbyte)pad;
            DlmChar = (sbyte)dlm;
        }

        /// <summary>
        /// Reads the condition expression of the index IndexNumber into Expression, up to its
        /// Capacity.
        /// </summary>
        public virtual void GetCndxIndex(int IndexNumber, StringBuilder Expression)
        {
            CTDBRET retval = ctdb.GetCndxIndex(m_handle, IndexNumber, Expression, Expression.Capacity);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't retrieve conditional index", __FILE__, __LINE__);
            }
        }

        public virtual int GetDatno()
        {
            return ctdb.GetDatno(m_handle);
        }

        public virtual bool HasRowid()
        {
            return ctdb.HasRowid(m_handle);
        }

        public virtual bool HasRecbyt()
        {
            return ctdb.HasRecbyt(m_handle);
        }

        public virtual bool HasDelField()
        {
            return ctdb.HasDelField(m_handle);
        }

        public virtual bool HasNullFieldSupport()
        {
            return ctdb.HasNullFieldSupport(m_handle);
        }

        /// <summary>
        /// Returns the name of the identity field, or an empty string when there is none.
        /// </summary>
        public virtual string GetIdentityField()
        {
            return ctdb.GetIdentityField(m_handle);
        }

        /// <summary>
        /// Returns the name of the identity field with its seed and increment.
        /// </summary>
        public virtual string GetIdentityFieldDetails(out long Seed, out long Increment)
        {
            return ctdb.GetIdentityFieldDetails(m_handle, out Seed, out Increment);
        }
    }
}
