/*
 * Provides the design-time editor for a parameter collection. It opens as a modal dialog when the
 * designer supplies a context, and it creates only VeltalinSqlParameter items.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.CodeDom;
using System.Data.Metadata.Edm;

namespace Veltalin.Data.SqlClient
{
    internal class ParametersEditor : System.ComponentModel.Design.CollectionEditor
    {
        public ParametersEditor(System.Type type)
            : base(type)
        {
        }

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // With no context the base CollectionEditor chooses the edit style, so the editor
            // opens modally only inside a designer.
            if (context != null)
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            else
                return base.GetEditStyle(context);
        }

        /// <summary>
        /// Only VeltalinSqlParameter can be added from the dialog; no type picker offers other items.
        /// </summary>
        protected override System.Type[] CreateNewItemTypes()
        {
            return new System.Type[] { typeof(VeltalinSqlParameter) };
        }

        protected override System.Type CreateCollectionItemType()
        {
            return typeof(VeltalinSqlParameter);
        }

        protected override object CreateInstance(System.Type itemType)
        {
            // The itemType argument is not consulted, so each call returns a new
            // VeltalinSqlParameter with default settings.
            VeltalinSqlParameter p = new VeltalinSqlParameter();
            if (p != null)
                return p;
            return null;
        }
    }
}
