/*
 * Collapses field type codes into a smaller set: unsigned integers fold into their signed forms,
 * and string and binary types switch to long forms when their length exceeds MaxFieldLen. The
 * form's disposal of its designer components sits alongside.
 */
using System.Windows.Forms;

using TorraTra.VeltalinDb;
using TorraTra.Helper;

namespace veltalinISAMExplorer
{
    public partial class Form1 : Form, IPlugin
    {
        private int MapType(int type, int length)
        {
            switch ((FIELD_TYPE)type)
            {
                case FIELD_TYPE.TINYINT:
                case FIELD_TYPE.UTINYINT:
                    return (int)FIELD_TYPE.TINYINT;
                case FIELD_TYPE.SMALLINT:
                case FIELD_TYPE.USMALLINT:
                    return (int)FIELD_TYPE.SMALLINT;
                case FIELD_TYPE.INTEGER:
                case FIELD_TYPE.UINTEGER:
                    return (int)FIELD_TYPE.INTEGER;
                case FIELD_TYPE.MONEY:
                case FIELD_TYPE.NUMBER:
                    return (int)FIELD_TYPE.CURRENCY;
                case FIELD_TYPE.BIGINT:
                case FIELD_TYPE.UBIGINT:
                    return (int)FIELD_TYPE.BIGINT;
                case FIELD_TYPE.CHARS:
                case FIELD_TYPE.VARCHAR:
                case FIELD_TYPE.WCHARS:
                case FIELD_TYPE.WSTRING:
                    // A zero length counts as unbounded. For example, VARCHAR with length 0 or
                    // above MaxFieldLen becomes F2STRING, while length 10 within range becomes
                    // CHARS.
                    return length != 0 && length <= MaxFieldLen ? (int)FIELD_TYPE.CHARS : (int)FIELD_TYPE.F2STRING;
                case FIELD_TYPE.F2STRING:
                case FIELD_TYPE.VARBINARY:
                    return (int)FIELD_TYPE.F2STRING;
                case FIELD_TYPE.BINARY:
                    // Unlike the string case, a zero-length BINARY stays BINARY; only lengths
                    // above MaxFieldLen become WLVC.
                    return length <= MaxFieldLen ? (int)FIELD_TYPE.BINARY : (int)FIELD_TYPE.WLVC;
                case FIELD_TYPE.WVARCHAR:
                    return length <= MaxFieldLen ? (int)FIELD_TYPE.WVARCHAR : (int)FIELD_TYPE.WLVC;
                case FIELD_TYPE.WLVC:
                    return (int)FIELD_TYPE.WLVC;
            }
            // Codes with no case, including values outside the enum, pass through unchanged.
            return type;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer;
            // the base call runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
