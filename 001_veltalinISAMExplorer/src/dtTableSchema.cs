using System;
using System.Collections;

namespace veltalinISAMExplorer
{
    public class dtTableSchema
    {
        /// <summary>
        /// Created here so that a schema built with the parameterless constructor already has a
        /// field collection for the name, length and type methods to walk.
        /// </summary>
        private dtSchemaFields m_Fields = new dtSchemaFields();
        private dtSchemaIndexes m_Indexes = new dtSchemaIndexes();
    
        public dtTableSchema()
        {
        }

        /// <summary>
        /// Stores both collections as passed, replacing the ones created at the fields, with no
        /// null check.
        /// </summary>
        public dtTableSchema(dtSchemaFields Fields, dtSchemaIndexes Indexes)
        {
            m_Fields = Fields;
            m_Indexes = Indexes;
        }

        //accessors
        public dtSchemaFields Fields
        {
            get
            {
                return m_Fields;
            }
            set
            {
                m_Fields = value;
            }
        }

        public dtSchemaIndexes Indexes
        {
            get
            {
                return m_Indexes;
            }
            set
            {
                m_Indexes = value;
            }
        }

        //methods
        public ArrayList GetIndexesNames()
        {
            // Index names are added in the order Indexes enumerates them, so position i holds the
            // name of the i-th index.
            ArrayList INames = new ArrayList();

            foreach (dtSchemaIndex I in Indexes)
            { INames.Add(I.Name); }

            return INames;
        }

        /// <summary>
        /// This method, GetFieldsLengths and GetFieldsTypes walk Fields the same way. If Fields is
        /// unchanged between calls, entries at one position describe the same field in all three
        /// lists.
        /// </summary>
        public ArrayList GetFieldsNames()
        {
            ArrayList FNames = new ArrayList();

            foreach (dtSchemaField F in Fields)
            { FNames.Add(F.Name); }

            return FNames;
        }

        public ArrayList GetFieldsLengths()
        {
            ArrayList FNames = new ArrayList();

            foreach (dtSchemaField F in Fields)
            { FNames.Add(F.Length); }

            return FNames;
        }

        public ArrayList GetFieldsTypes()
        {
            ArrayList FNames = new ArrayList();

            foreach (dtSchemaField F in Fields)
            { FNames.Add(F.Type); }

            return FNames;
        }

        /// <summary>
        /// Finds the index by name through the Indexes indexer and returns the FieldName of each of
        /// its segments, in segment order.
        /// </summary>
        public ArrayList GetSegmentsNames(string IndexName)
        {
            ArrayList SNames = new ArrayList();

            foreach (dtSchemaSegment S in Indexes[IndexName].Segments)
            { SNames.Add(S.FieldName); }

            return SNames;
        }
    }
}
