/*
 * Bundles a table's field and index collections into one schema object that designers edit through
 * a custom UI editor and type converter. The helper methods turn field and index properties into
 * ArrayLists. They read through the Fields and Indexes properties, so they see whichever
 * collections were most recently assigned.
 */
using System;
using TorraTra.Dtree;
using System.Collections;
using TorraTra.Dtree.Design;
using System.ComponentModel;

namespace TorraTra.Dtree
{
    [Editor(typeof(SchemaUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [TypeConverter(typeof(TableSchemaConverter))]
    public sealed class dtTableSchema   
    {
        /// <summary>
        /// These start as empty collections, so a schema built with the parameterless constructor
        /// is usable and its helpers return empty lists.
        /// </summary>
        dtSchemaFields m_Fields = new dtSchemaFields();
        dtSchemaIndexes m_Indexes = new dtSchemaIndexes();

        public dtTableSchema() { }

        public dtTableSchema(dtSchemaFields Fields,dtSchemaIndexes Indexes)
        {
            // The passed collections are stored by reference rather than copied; a null argument
            // makes the helpers throw when they enumerate it.
            m_Fields = Fields;
            m_Indexes = Indexes;
        }


        /// <summary>
        /// Content visibility makes the designer serialize the collection's items instead of
        /// assigning a new collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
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


        #region Public Helper Methods.

        public ArrayList GetIndexesNames()
        {
            ArrayList Names = new ArrayList();
            foreach (dtSchemaIndex index in Indexes)
                Names.Add(index.Name);
            return Names;
        }

        public ArrayList GetFieldsNames()
        {
            ArrayList Names = new ArrayList();
            foreach (dtSchemaField Field in Fields)
                Names.Add(Field.Name);
            return Names;
        }

        /// <summary>
        /// This walks Fields the same way GetFieldsNames does, so entry i here describes the same
        /// field as name i there.
        /// </summary>
        public ArrayList GetFieldsLengths()
        {
            ArrayList Lengths = new ArrayList();
            foreach (dtSchemaField Field in Fields)
                Lengths.Add(Field.Length);
            return Lengths;
        }

        public ArrayList GetFieldsTypes()
        {
            ArrayList Types = new ArrayList();
            foreach (dtSchemaField Field in Fields)
                Types.Add(Field.Type);
            return Types;
        }

        public ArrayList GetSegmentsNames(string IndexName)
        {
            ArrayList Segments = new ArrayList();
            // The index is looked up by name, and its segment names are returned in segment order.
            foreach (dtSchemaSegment Segment in Indexes[IndexName].Segments)
                Segments.Add(Segment.Name);
            return Segments;
        }


        #endregion
    }
}
