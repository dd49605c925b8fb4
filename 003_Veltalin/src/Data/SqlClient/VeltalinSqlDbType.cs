using System.Data.SqlClient;
using System.Reflection;
using System.Security.Permissions;

[assembly: AssemblyVersion("11.5.1.0")]
[assembly: AssemblyFileVersion("9.4.3.0")]


namespace Veltalin.Data.SqlClient
{
    using System.Resources;

    using System;

    using System.Data.Common;
    using System.Reflection;

    using System.Security.Permissions;
    using Veltalin.SqlClient;
    using Veltalin.SqlClient.Common;



    /// <summary>
    /// Raised with informational messages from the server.
    /// </summary>
    public delegate void VeltalinSqlInfoMessageEventHandler(object sender,
        VeltalinSqlInfoMessageEventArgs e);

    /// <summary>
    /// Raised after a row update by a data adapter.
    /// </summary>
    public delegate void VeltalinSqlRowUpdatedEventHandler(
        object sender, VeltalinSqlRowUpdatedEventArgs e);

    /// <summary>
    /// Raised before a row update by a data adapter.
    /// </summary>
    public delegate void VeltalinSqlRowUpdatingEventHandler(object sender,
        VeltalinSqlRowUpdatingEventArgs e);
    /// <summary>
    /// Internal notification that a connection pool has been emptied.
    /// </summary>
    internal delegate void EmptyPoolEventHandler(object sender, EventArgs e);


    /// <summary>
    /// The numbers match those of FcSqlType member for member, so a value can be cast between the
    /// two; keep both enums in step.
    /// </summary>
    public enum VeltalinSqlDbType
    {
        /// <summary>
        /// A Fairly positive non-existant enum.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Supports character data.  No case sensitivity is 
        /// enforced.  The length of the <c>CHAR</c> is fixed.
        /// </summary>
        /// <remarks>
        /// <para>The data type  <c>CHAR</c>  represents fixed-length 
        /// Unicode character data.  
        /// </para>
        /// <para><c>Char</c> serves to pad the string with spaces up to 
        /// it's fixed length.  Char ignores the Fixed State Registry key. </para>
        /// <para> The length of the character string is defined within a range
        /// of 1 through 2000 characters.</para>
        /// <para>The <c>CHAR</c> data type is appropriate for use under the
        /// following circumstances:
        /// </para>
        /// <list type="bullet">
        /// <item><description>The sizes of the column data entries are
        /// consistent.</description></item>
        /// <item><description>The sizes of the column data entries
        /// are smaller than 8000 characters.
        /// </description></item>
        /// <item><description>The number of bytes being stored is not 
        /// greater than 4004 bytes.
        /// </description></item>
        /// </list>
        /// </remarks>
        /// <seealso cref="NChar"/>
        Char = 1,


        /// <summary>
        /// Supports fixed-point data, with precision and scale.  
        /// </summary>
        /// <remarks>
        /// <para> The smallest allowed value is .00000000000000000000001.</para>
        /// <para>The largest allowed value is 99999999999999999999999.</para>
        /// </remarks>
        Numeric = 2,

        SmallInt = 3,

        Integer = 4,


        SmallFloat = 5,

        /// <summary>
        /// Real is an alias of SmallFloat; converting the value 5 to text gives either name, so
        /// compare by value, not by name.
        /// </summary>
        Real = SmallFloat,

        Float = 6,

        /// <summary>
        /// Double sits at 99, outside the running sequence 1 to 26.
        /// </summary>
        Double = 99,

        /// <summary>
        /// Supports an 8-digit signed integer in the form
        /// <em>CCYYMMDD</em> where CC and YY can optionally be
        /// specified.
        /// </summary>
        Date = 7,


        /// <summary>
        /// Money has its own code here, but the schema mapping reports money columns as Numeric.
        /// </summary>
        Money = 8,

        Time = 9,

        TimeStamp = 10,


        TinyInt = 11,

        /// <summary>
        /// Supports fixed-length data of a length L between 1 and 255.
        /// The compiler automatically adds an extra byte which by default is
        /// used to hold a count of the number of characters in the string. 
        /// If the user specifies a fixed slot length change through the
        /// Fixed Slot State Registry key, the strings are all padded to the
        /// specified length.  Strings longer than the length fixed in the
        /// registry or in the downloaded file will have their first
        /// 253 bytes sent to the server. <c>BINARY</c> columns do not use
        /// the extra byte mentioned above since all strings are being
        /// padded at the end. 
        /// </summary>
        Binary = 12,

        /// <summary>
        /// Supports yes/no data and can accept 1 as true, 0 as false and
        /// NULL as unknown.
        /// </summary>
        Bit = 13,

        LVarChar = 14,

        LVarBinary = 15,

        /// <summary>
        /// Supports a 19-digit signed integer.
        /// </summary>
        BigInt = 16,


        /// <summary>
        /// Supports fixed-length Unicode data.  The length of the <c>NCHAR</c>
        /// string is defined within the range  of 1 through 2000 characters.
        /// NChar pads the string with blank spaces up to the specified length.
        /// NChar ignores the Fixed State Registry key.
        /// </summary>
        /// <seealso cref="Char"/>
        NChar = 17,

        NVarChar = 18,

        NCharCS = 19,

        NVarCharCS = 20,


        /// <summary>
        /// Supports variable length Unicode data.
        /// </summary>
        VarChar = 21,


        /// <summary>
        /// Supports BLOB.  Blob need to be returned using a
        /// <c>DataReader</c>, and additionally they must be returned
        /// through <c>VbBlob</c> object.
        /// </summary>
        Blob = 22,

        Clob = 23,

        NLVC = 24,


        NClob = 25,

        /// <summary>
        /// VarBinary is 26, the highest code in the main sequence.
        /// </summary>
        VarBinary = 26
    }
}
