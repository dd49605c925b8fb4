using System;
using System.Text;

namespace TorraTra.VeltalinDb
{
    /// <summary>
    /// The CTDatabase class is the primary databse access class used for initializing 
    /// databases, adding and deleting tables from a database, and disconnecting a database.
    /// </summary>
    public class CTDatabase : CTBase
    {
        /// <summary>
        /// Initializes an instance of a database under the specified CTSession instance.
        /// </summary>
        /// <param name="Handle">Instance of CTSession</param>
        public CTDatabase(CTSession Handle)
        {
            // The database handle is allocated under the session's native handle, so the session
            // must already have a handle.
            m_handle = ctdb.AllocDatabase(Handle.GetHandle());
            if (m_handle == IntPtr.Zero)
            {
                // 4001 is the wrapper's own code for a failed allocation, not an engine return
                // value.
                throw new CTException(4001, "Can't allocate database handle", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Releases the resources used by the database
        /// </summary>
        public void Dispose()
        {
            // The handle is zeroed after freeing, so calling Dispose again does nothing.
            if (m_handle != IntPtr.Zero)
            {
                ctdb.FreeDatabase(m_handle);
                m_handle = IntPtr.Zero;
            }
        }


        /// <summary>
        /// Connects to the database name. 
        /// </summary>
        /// <param name="Name">Name of database to connect.</param>
        public virtual void Connect(string Name)
        {
            CTDBRET retval = ctdb.Connect(m_handle, Name);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't connect to database", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Creates an actual database on disk at the specified location
        /// </summary>
        /// <param name="Name">Name of database</param>
        /// <param name="Path">Path on disk for database. This path must already exist</param>
        public virtual void CreateDatabase(string Name, string Path)
        {
            // Kept as a second name for Create, with the same behaviour and the same exception.
            Create(Name, Path);
        }

        /// <summary>
        /// Creates an actual database on disk at the specified location
        /// </summary>
        /// <param name="Name">Name of database</param>
        /// <param name="Path">Path on disk for database. This path must already exist</param>
        public virtual void Create(string Name, string Path)
        {
            CTDBRET retval = ctdb.CreateDatabase(m_handle, Name, Path);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't create database", __FILE__, __LINE__);
            }
            
        }

        /// <summary>
        /// Disconnect the database from c-treeDB.
        /// </summary>
        public virtual void Disconnect()
        {
            CTDBRET retval = ctdb.Disconnect(m_handle);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't disconnect database", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Returns the first table found in the database
        /// </summary>
        /// <param name="Name">Name of the table</param>
        /// <param name="Path">Path of the table</param>
        /// <returns>True on success otherwise false</returns>
        public virtual bool FirstTable(StringBuilder Name, StringBuilder Path)
        {
            // The builders' current Capacity is passed as the buffer size, so callers must size
            // them before calling.
            CTDBRET retval = ctdb.FirstTable(m_handle, Name, Name.Capacity, Path, Path.Capacity);
            // INOT_ERR (101) means no table was found and gives false; any other failure throws.
            bool result = NO;
            if (retval == CTDBRET.OK)
                result = YES;
            else if ((int)retval != INOT_ERR)
            {
                throw new CTException((int)retval, "Can't retrieve table info", __FILE__, __LINE__);
            }
            return result;
        }

        /// <summary>
        /// Returns the next table found in the database.
        /// </summary>
        /// <param name="Name">Name of the table</param>
        /// <param name="Path">Path of the table</param>
        /// <returns>True on success otherwise false</returns>
        public virtual bool NextTable(StringBuilder Name, StringBuilder Path)
        {
            // Call FirstTable first so the engine has a starting point for this scan; false ends
            // the scan.
            CTDBRET retval = ctdb.NextTable(m_handle, Name, Name.Capacity, Path, Path.Capacity);
            bool result = NO;
            if (retval == CTDBRET.OK)
                result = YES;
            else if ((int)retval != INOT_ERR)
            {
                throw new CTException((int)retval, "Can't retrieve next table", __FILE__, __LINE__);
            }
            return result;
        }

        /// <summary>
        /// Find a table
        /// </summary>
        /// <param name="Name">Name of table</param>
        /// <param name="Path">Path for the Table</param>
        /// <returns>True on success otherwise false</returns>
        public virtual bool FindTable(string Name, StringBuilder Path)
        {
            // Path receives the table location; as with the scans, 101 gives false and other codes
            // throw.
            CTDBRET retval = ctdb.FindTable(m_handle, Name, Path, Path.Capacity);
            bool result = NO;
            if (retval == CTDBRET.OK)
                result = YES;
            else if ((int)retval != INOT_ERR)
            {
                throw new CTException((int)retval, "Can't retrieve table info", __FILE__, __LINE__);
            }
            return result;
        }

        /// <summary>
        /// Find a table
        /// </summary>
        /// <param name="Name">Name of table</param>
        /// <param name="Path">Path for the Table</param>
        /// <param name="uid">table unique ID</param>
        /// <returns>True on success otherwise false</returns>
        public virtual bool FindTable(string Name, StringBuilder Path, out uint uid)
        {
            // The UID is looked up only when the table was found, so on false uid stays 0.
            bool status = FindTable(Name, Path);
            uid = 0;
            if (status == YES)
            {
                if (m_handle == IntPtr.Zero)
                {
                    // 4003 is a wrapper-defined code raised without calling the engine.
                    throw new CTException(4003, "Not a valid database handle", __FILE__, __LINE__);
                }

                CTDBRET retval = ctdb.GetTableUID(m_handle, Name, out uid);
                if (retval != CTDBRET.OK)
                {
                    throw new CTException((int)retval, "Can't retrieve table UID", __FILE__, __LINE__);
                }
            }
            return status;
        }

        /// <summary>
        /// Find a table based on the table unique ID
        /// </summary>
        /// <param name="uid">Unique ID of the table</param>
        /// <param name="Name">Name of the table</param>
        /// <param name="Path">Path, excluding file name, to the table</param>
        /// <returns>True on success otherwise false</returns>
        public virtual bool FindTable(uint uid, StringBuilder Name, StringBuilder Path)
        {

            // Both output buffers are bounded by their Capacity, the same as in the table scan.
            CTDBRET retval = ctdb.FindTableByUID(m_handle, uid, Name, Name.Capacity, 
                                                 Path, Path.Capacity);
            bool result = NO;
            if (retval == CTDBRET.OK)
                result = YES;
            else if ((int)retval != INOT_ERR)
            {
                throw new CTException((int)retval, "Can't retrieve table info", __FILE__, __LINE__);
            }
            return result;
        }

        /// <summary>
        /// Add a table to the database
        /// </summary>
        /// <param name="Name">Name of the table</param>
        /// <param name="Path">Path for the table not including the file name</param>
        public virtual void AddTable(string Name, string Path)
        {
            CTDBRET retval = ctdb.AddTable(m_handle, Name, Path);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't add table", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Add a table to the database allowing a logical name and a physic
        /// name to be used for the table.
        /// </summary>
        /// <param name="Name">Logical name of the table</param>
        /// <param name="PhysicName">Physic name of the table</param>
        /// <param name="Path">Path to the table</param>
        public virtual void AddTableXtd(string Name, string PhysicName, string Path)
        {
            CTDBRET retval = ctdb.AddTableXtd(m_handle, Name, PhysicName, Path);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't add table", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Physically deletes the table
        /// </summary>
        /// <param name="Name">Name of the table</param>
        /// <param name="Password">Password for the table</param>
        public virtual void DeleteTable(string Name, string Password)
        {
            // Deletes the table's files, unlike DropTable, which only removes the table from the
            // database.
            CTDBRET retval = ctdb.DeleteTable(m_handle, Name, Password);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't delete table", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Logically removes a table from the database, but does not physically delete it like
        /// deleteTable does.
        /// </summary>
        /// <param name="Name">Name of the table</param>
        public virtual void DropTable(string Name)
        {
            // The table files are left on disk; the message text is shared with DeleteTable.
            CTDBRET retval = ctdb.DropTable(m_handle, Name);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't delete table", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Inner workings of C-treeDB use table UIDs. Call getTableUID to retrieve the unique
        /// ID of the table for future use.
        /// </summary>
        /// <param name="Name">Name of the table</param>
        /// <param name="uid">Unique ID of the table</param>
        public virtual void GetTableUID(string Name, out uint uid)
        {
            CTDBRET retval = ctdb.GetTableUID(m_handle, Name, out uid);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't retrieve table UID", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Returns true if the database is connected.
        /// </summary>
        /// <returns>Status of database</returns>
        public virtual bool IsActive()
        {
            // These getters return whatever the engine gives, with no error check or exception.
            return ctdb.IsActiveDatabase(m_handle);
        }

        /// <summary>
        /// Retrieve the path of the database
        /// </summary>
        /// <returns>the database path.</returns>
        public virtual string GetPath()
        {
            return ctdb.GetDatabasePath(m_handle);
        }

        /// <summary>
        /// Retrieves the name of the database
        /// </summary>
        /// <returns>Name of the database</returns>
        public virtual string GetName()
        {
            return ctdb.GetDatabaseName(m_handle);
        }

        /// <summary>
        /// Closes all tables belonging to the database
        /// </summary>
        public virtual void CloseAll()
        {
            CTDBRET retval = ctdb.CloseAll(m_handle);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Close all tables failed", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Retrieves the number of tables in the database
        /// </summary>
        /// <returns>Table count</returns>
        public virtual int GetTableCount()
        {
            // Returned as the engine gives it, with no check for a negative value.
            return ctdb.GetTableCount(m_handle);
        }

        /// <summary>
        /// Get the default Sql table owner
        /// </summary>
        /// <returns>Table owner name</returns>
        public virtual string GetDefaultSqlTableOwner()
        {
            return ctdb.GetDefaultSqlTableOwner(m_handle);
        }

        /// <summary>
        /// Set the default Sql table owner
        /// </summary>
        /// <param name="Owner">Table owner name</param>
        public virtual void SetDefaultSqlTableOwner(string Owner)
        {
            CTDBRET retval = ctdb.SetDefaultSqlTableOwner(m_handle, Owner);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Set default Sql table owner failed", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Returns true is this is a SQL database
        /// </summary>
        /// <returns>True or false indicating whetehr or not this is a SQL database</returns>
        public virtual bool IsSQL()
        {
            return ctdb.IsSQLDatabase(m_handle);
        }

        /// <summary>
        /// Sets the database to be an exclusive database
        /// </summary>
        public virtual void SetExclusive()
        {
            // Shorthand for SetExclusive(true).
            SetExclusive(true);
        }

        /// <summary>
        /// Sets the database to be exlusive or not exclusive
        /// </summary>
        /// <param name="Flag">Input can be used to enable the database exclusive or disable the exclusive</param>
        public virtual void SetExclusive(bool Flag)
        {
            CTDBRET retval = ctdb.SetDatabaseExclusive(m_handle, Flag);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the exclusive flag", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Returns true or false indicating wither or not the database is an exclusive database
        /// </summary>
        /// <returns>true or false indicating wither or not the database is an exclusive database</returns>
        public virtual bool IsExclusive()
        {
            return ctdb.IsDatabaseExclusive(m_handle);
        }

        /// <summary>
        /// Renames a table in the database
        /// </summary>
        /// <param name="OldName">Old name of the table.</param>
        /// <param name="NewName">New name of the table.</param>
        public virtual void RenameTable(string OldName, string NewName)
        {
            CTDBRET retval = ctdb.RenameTable(m_handle, OldName, NewName); 
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't create database", __FILE__, __LINE__);
            }
        }


        /// <summary>
        /// The file and line values stay zero, so the exceptions carry no location.
        /// </summary>
        static int __FILE__ = 0;
        static int __LINE__ = 0;
        static bool NO = false;
        static bool YES = true;
        /// <summary>
        /// 101 is the engine code treated as "not found" by the table lookups above.
        /// </summary>
        static int INOT_ERR = 101;
    }
}
