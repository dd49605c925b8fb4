/*
 * Turns a VeltalinSqlParameterCollection into designer-generated code and reads it back. Reading
 * is handed to the serializer registered for the collection's base class. Writing first takes that
 * same base serializer's output, or an empty statement list if it returns null. It then appends
 * one statement per parameter that constructs the parameter from its current property values and
 * adds it to the owning command's Parameters collection. The owner comes from the
 * ExpressionContext on top of the manager's context stack, so Serialize needs the caller to have
 * pushed that context before calling it.
 */
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.CodeDom;
using System.Data;

namespace Veltalin.Data.SqlClient
{
    internal class ParametersSerializer : CodeDomSerializer
    {
        public override object Deserialize(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager, object codeDomObject)
        {
            // The lookup uses the base class of VeltalinSqlParameterCollection, so the collection
            // is read back with that type's rules.
            CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(VeltalinSqlParameterCollection).BaseType, typeof(CodeDomSerializer));
            return baseSerializer.Deserialize(manager, codeDomObject);
        }

        public override object Serialize(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager, object value)
        {
            CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(VeltalinSqlParameterCollection).BaseType, typeof(CodeDomSerializer));
            // Whatever the base serializer writes comes first, and the Add statements below are
            // appended after it.
            object codeObject = baseSerializer.Serialize(manager, value);
            if (codeObject == null)
                codeObject = new CodeStatementCollection();
            // If the base serializer returns some other kind of code object, such as a single
            // expression, that object is returned unchanged and no Add statements are written.
            if (codeObject is CodeStatementCollection)
            {
                // The root of each generated call, which becomes this.<command site
                // name>.Parameters.Add(...).
                CodeThisReferenceExpression ctrl = new CodeThisReferenceExpression();
                CodeStatementCollection statements = (CodeStatementCollection)codeObject;
                // A null value casts to null and skips the loop, so only the base output is
                // returned.
                VeltalinSqlParameterCollection parameters = (VeltalinSqlParameterCollection)value;
                if (parameters != null)
                {
                    foreach (VeltalinSqlParameter parameter in parameters)
                    {
                        // The argument order must match a VeltalinSqlParameter constructor taking
                        // name, type, size, source column, version, direction, precision, scale
                        // and value, or the generated code will not compile. Enum values are
                        // written by member name.
                        CodeExpression[] parms = new CodeExpression[] {
					new CodePrimitiveExpression(parameter.ParameterName), 
					new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(VeltalinSqlDbType)), parameter.VeltalinSqlDbType.ToString()),
					new CodePrimitiveExpression(parameter.Size),
					new CodePrimitiveExpression(parameter.SourceColumn),
					new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(DataRowVersion)), parameter.SourceVersion.ToString()),
					new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(ParameterDirection)), parameter.Direction.ToString()),
					new CodePrimitiveExpression(parameter.Precision),
					new CodePrimitiveExpression(parameter.Scale),
					new CodePrimitiveExpression(parameter.Value)
				};

                        CodeObjectCreateExpression createExp = new CodeObjectCreateExpression(typeof(VeltalinSqlParameter), parms);
                        // The cast throws if the current context is some other type. Statements
                        // are only added when the owner is a VeltalinSqlCommand, which gives
                        // this.<site name>.Parameters.Add(new VeltalinSqlParameter(...)).
                        ExpressionContext ec = (ExpressionContext)manager.Context.Current;
                        object owner = ec.Owner;
                        if (owner is VeltalinSqlCommand)
                        {
                            VeltalinSqlCommand cmd = (VeltalinSqlCommand)owner;
                            // The site name is the member name written after this. in the
                            // generated code, so the command must be sited.
                            string name = cmd.Site.Name;
                            CodePropertyReferenceExpression cmdExp = new CodePropertyReferenceExpression(ctrl, name);
                            CodePropertyReferenceExpression parmsExp = new CodePropertyReferenceExpression(cmdExp, "Parameters");
                            CodeMethodInvokeExpression invoker = new CodeMethodInvokeExpression(parmsExp, "Add", new CodeExpression[] { createExp });
                            // Adding an expression to a CodeStatementCollection wraps it in an
                            // expression statement. The Add calls therefore come out in the same
                            // order as the parameters in the collection.
                            statements.Add(invoker);
                        }
                    }
                }
            }
            return codeObject;
        }
    }
}
