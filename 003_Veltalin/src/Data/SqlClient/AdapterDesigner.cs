using System;
using System.ComponentModel.Design;

namespace Veltalin.Data.SqlClient
{
    /// <summary>
    /// Design-time support of the data adapter: the standard component designer.
    /// </summary>
    internal class AdapterDesigner : ComponentDesigner
    {
    }

    /// <summary>
    /// Edits the adapter's table mappings in the standard collection dialog.
    /// </summary>
    internal class MappingsEditor : CollectionEditor
    {
        public MappingsEditor(Type type)
            : base(type)
        {
        }

        protected override Type CreateCollectionItemType()
        {
            return typeof(System.Data.Common.DataTableMapping);
        }
    }
}
