using System;

namespace TorraTra.VeltalinDb
{
    /// <summary>
    /// The CTIndex class represents a table index giving access to the infromation
    /// associated with the index.
    /// </summary>
    public class CTIndex : CTBase
    {
        static int __FILE__;
        static int __LINE__;
        public CTIndex()
        {
        }

        public CTIndex(CTIndex Index)
        {
            // Shares the handle; neither copy frees it, since the finalizer is empty.
            m_handle = Index.m_handle;
        }

        ~CTIndex()
        {
        }

        /// <summary>
        /// Returns the index key length
        /// </summary>
        /// <returns>the index key length</returns>
        public virtual int GetKeyLength()
        {
            return ctdb.GetIndexKeyLength(m_handle);
        }

        /// <summary>
        /// Returns the index key type
        /// </summary>
        /// <returns>the index key type</returns>
        public virtual KEY_TYPE GetKeyType()
        {
            return ctdb.GetIndexKeyType(m_handle);
        }

        /// <summary>
        /// Returns the index empty character
        /// </summary>
        /// <returns>the index empty character</returns>
        public virtual int GetEmptyChar()
        {
            return ctdb.GetIndexEmptyChar(m_handle);
        }

        /// <summary>
        /// Returns the index duplicate flag
        /// </summary>
        /// <returns>true if the index DUPLICATES option is used</returns>
        public virtual bool GetDuplicateFlag()
        {
            return ctdb.GetIndexDuplicateFlag(m_handle);
        }

        /// <summary>
        /// Returns the index null flag
        /// </summary>
        /// <returns>true if the index null flag is set</returns>
        public virtual bool GetNullFlag()
        {
            return ctdb.GetIndexNullFlag(m_handle);
        }

        /// <summary>
        /// Returns the index temporary flag
        /// </summary>
        /// <returns>true if the index temporary flag is set</returns>
        public virtual bool GetTemporaryFlag()
        {
            return ctdb.GetIndexTemporaryFlag(m_handle);
        }

        /// <summary>
        /// Sets the index empty character
        /// </summary>
        /// <param name="EmptyChar">the index empty character</param>
        public virtual void SetEmptyChar(int EmptyChar)
        {
            CTDBRET retval = ctdb.SetIndexEmptyChar(m_handle, EmptyChar);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the index empty character", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Sets the index duplicate flag
        /// </summary>
        /// <param name="DupFlag">true for the index to be a DUPLICATES index</param>
        public virtual void SetDuplicateFlag(bool DupFlag)
        {
            CTDBRET retval = ctdb.SetIndexDuplicateFlag(m_handle, DupFlag);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the index duplicate flag", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Sets the index nul flag
        /// </summary>
        /// <param name="NullFlag">the index nul flag</param>
        public virtual void SetNullFlag(bool NullFlag)
        {
            CTDBRET retval = ctdb.SetIndexNullFlag(m_handle, NullFlag);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the index nul flag", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Sets the index temporary flag
        /// </summary>
        /// <param name="TempFlag">true for the index to be a temporary index</param>
        public virtual void SetTemporaryFlag(bool TempFlag)
        {
            CTDBRET retval = ctdb.SetIndexTemporaryFlag(m_handle, TempFlag);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the index temporary flag", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Returns the number of index segments
        /// </summary>
        /// <returns>The number of index segments</returns>
        public virtual int GetSegmentCount()
        {
            return ctdb.GetIndexSegmentCount(m_handle);
        }

        /// <summary>
        /// Adds an index segment
        /// </summary>
        /// <param name="Field">reference to a field</param>
        /// <param name="SegMode">segment mode</param>
        /// <returns>the index segment just added</returns>
        public virtual CTSegment AddSegment(CTField Field, SEG_MODE SegMode)
        {
            CTSegment segment = new CTSegment();
            // Only the native handle is kept; the new segment belongs to this index in the engine.
            System.IntPtr handle = ctdb.AddSegment(m_handle, Field.GetHandle(), SegMode);
            if (handle == IntPtr.Zero)
            {
                // Failures return a zero handle, so the code is read from this index's last error.
                throw new CTException((int)ctdb.GetError(m_handle), "Can't add index segment", __FILE__, __LINE__);
            }
            segment.m_handle = handle;
            return segment;
        }

        /// <summary>
        /// Adds an index segment
        /// </summary>
        /// <param name="offset">in recbuf, if no field is being used</param>
        /// <param name="length">segment length</param>
        /// <param name="SegMode">segment mode</param>
        /// <returns>the index segment just added</returns>
        public virtual CTSegment AddSegment(int offset, int length, SEG_MODE SegMode)
        {
            CTSegment segment = new CTSegment();
            // Defines the segment by offset and length in the record buffer instead of by a field.
            System.IntPtr handle = ctdb.AddSegmentEx(m_handle, offset, length, SegMode);
            if (handle == IntPtr.Zero)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't add index segment", __FILE__, __LINE__);
            }
            segment.m_handle = handle;
            return segment;
        }

        /// <summary>
        /// Inserts an index segment before an existing index segment.
        /// </summary>
        /// <param name="BeforeSegment">the index segment number to copy and insert a new segment before</param>
        /// <param name="Field">the field</param>
        /// <param name="SegMode">segment mode</param>
        /// <returns>the index segment just inserted</returns>
        public virtual CTSegment InsertSegment(int BeforeSegment, CTField Field, SEG_MODE SegMode)
        {
            CTSegment segment = new CTSegment();
            // BeforeSegment is a position in the segment list; segments from that position onward
            // move up by one.
            System.IntPtr handle = ctdb.InsSegment(m_handle, BeforeSegment, Field.GetHandle(), SegMode);
            if (handle == IntPtr.Zero)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't insert index segment", __FILE__, __LINE__);
            }
            segment.m_handle = handle;
            return segment;
        }

        /// <summary>
        ///  Inserts an index segment before an existing index segment.
        /// </summary>
        /// <param name="BeforeSegment">the index segment number to copy and insert a new segment before</param>
        /// <param name="offset">in recbuf, if no field is being used</param>
        /// <param name="length">segment length</param>
        /// <param name="SegMode">segment mode</param>
        /// <returns>the index segment just inserted</returns>
        public virtual CTSegment InsertSegment(int BeforeSegment, int offset,
                         int length, SEG_MODE SegMode)
        {
            CTSegment segment = new CTSegment();
            System.IntPtr handle = ctdb.InsSegmentEx(m_handle, BeforeSegment, offset, length, SegMode);
            if (handle == IntPtr.Zero)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't insert index segment", __FILE__, __LINE__);
            }
            segment.m_handle = handle;
            return segment;
        }

        /// <summary>
        /// Deletes an index segment from an existing index.
        /// </summary>
        /// <param name="SegmentNumber">the index segment number to delete</param>
        public virtual void DelSegment(int SegmentNumber)
        {
            // Later segment numbers shift down after a delete, so delete from the highest number
            // first when removing several.
            CTDBRET retval = ctdb.DelSegment(m_handle, SegmentNumber);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't delete index segment", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Returns the index segment in the current index.
        /// </summary>
        /// <param name="SegmentNumber">Segment number</param>
        /// <returns>the index segment</returns>
        public virtual CTSegment GetSegment(int SegmentNumber)
        {
            CTSegment segment = new CTSegment();
            System.IntPtr handle = ctdb.GetSegment(m_handle, SegmentNumber);
            if (handle == IntPtr.Zero)
            {
                throw new CTException((int)ctdb.GetError(m_handle), "Can't retrieve the index segment", __FILE__, __LINE__);
            }
            segment.m_handle = handle;
            return segment;
        }
        /// <summary>
        /// Get the index number (position) in the table's indices vector.
        /// </summary>
        /// <returns>index position</returns>
        public virtual int GetNumber()
        {
            int number;
            // This is the position in the table's index list, not the same value as GetIdxno.
            CTDBRET retval = ctdb.GetIndexNbr(m_handle, out number);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't retrieve index position in table indices list", __FILE__, __LINE__);
            }
            return number;
        }
     
        /// <summary>
        /// Returns the index name
        /// </summary>
        /// <returns>the index name</returns>
        public virtual string GetName()
        {
            return ctdb.GetIndexName(m_handle);
        }

        /// <summary>
        /// Returns the index unique ID
        /// </summary>
        /// <returns>The Unique ID</returns>
        public virtual UInt32 GetUID()
        {
            UInt32 uid;
            // The engine's return code is ignored, so on failure uid holds whatever the out
            // parameter received.
            ctdb.GetIndexUID(m_handle, ctdb.GetIndexName(m_handle), out uid);
            return uid;
        }

        /// <summary>
        /// Sets the index name
        /// </summary>
        /// <param name="IndexName">new name for index</param>
        public virtual void SetName(string IndexName)
        {
            CTDBRET retval = ctdb.SetIndexName(m_handle, IndexName);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the index name", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Sets the index key type.
        /// </summary>
        /// <param name="keytype">key type</param>
        public virtual void SetKeyType(KEY_TYPE keytype)
        {
            CTDBRET retval = ctdb.SetIndexKeyType(m_handle, keytype);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the index key type", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Set the path to the index file.
        /// The path may be relative or absolute.
        /// </summary>
        /// <param name="Path">the file path</param>
        /// <param name="Name">Physical file name</param>
        public virtual void SetFilename(String Path, String Name)
        {
            CTDBRET retval = ctdb.SetIndexFilename(m_handle, Path, Name);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the index file name", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Returns the path of the index file
        /// </summary>
        /// <returns>returns file path</returns>
        public virtual string GetFilename()
        {
            return ctdb.GetIndexFilename(m_handle);
        }

        /// <summary>
        /// Returns the index number
        /// </summary>
        public virtual int GetIdxno()
        {
            // Negative means failure; the message text is shared with SetFilename.
            int retval = ctdb.GetIdxno(m_handle);
            if (retval < 0)
                throw new CTException((int)GetError(), "Can't set the index file name", __FILE__, __LINE__);
            return retval;
        }

        /// <summary>
        /// Gets the current index status
        /// </summary>
        /// <returns>status</returns>
        public virtual INDEX_STATUS GetStatus()
        {
            return ctdb.GetIndexStatus(m_handle);
        }

        /// <summary>
        /// changes the index segment number in the index from its current place to a new place.
        /// </summary>
        /// <param name="segmentNumber">current segment number</param>
        /// <param name="newIndex">new place to move the segment</param>
        public virtual void MoveSegment(int segmentNumber, int newIndex)
        {
            // Fetches the segment first, so a bad segmentNumber throws from GetSegment before any
            // move.
            CTSegment segment = GetSegment(segmentNumber);
            segment.MoveSegment(newIndex);
        }

        /// <summary>
        /// sets the index' condition expression as a string expression.
        /// This expression is used to build an index on sections (a subset) of a table.
        /// </summary>
        /// <param name="Expression">an expression defining the subset of a table to include in an index</param>
        public virtual void SetCndxExpression(string Expression)
        {
            // The expression limits which records are added to this index.
            CTDBRET retval = ctdb.SetIndexCndxExpr(m_handle, Expression);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set conditional expression", __FILE__, __LINE__);
            }
        }

    }
}
