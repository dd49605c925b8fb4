/*
 * Holds the editing settings of one data field (type, protection, length, casing, decimals, mask,
 * range and display modes) as a plain property bag that designers show through a type converter.
 * The three constructors fill the subsets that belong to date/time, string and numeric fields. Any
 * field a constructor does not set keeps its initial value of 0, "" or false. The DefaultValue
 * attributes tell the designer which values count as unchanged, so properties left at those values
 * are not serialized.
 */
using System;
using System.ComponentModel;


namespace TorraTra.Dtree
{
    #region Attributes

    [TypeConverter(typeof(TorraTra.Dtree.Design.AttributesConverter))]
    public sealed class dtAttributes
    {
        /// <summary>
        /// Stored as a plain integer rather than as the fieldType enum, so callers compare it
        /// against the enum's numeric values.
        /// </summary>
        private int m_FieldType=0;
        private string m_Mask="";
        private string m_Range="";
        private bool m_Protected=false;
        private bool m_CharAsChar=false;
        private int m_MaxChars=0;
        private int m_AutoCaps=0;
        private int m_DecPos=0;
        private int m_Special=0;
        private int m_NumMode=0;
        private int m_DateTimeMode=0;

        /// <summary>
        /// The FieldType values: the string, numeric and date/time forms of the constructors.
        /// </summary>
        public enum fieldType : int
        {
            CHAR = 0,
            NUMBER = 1,
            BOOL = 2
        }

        public dtAttributes()
        {
        }

        /// <summary>
        /// Date/time form: only the type, protection and display mode are set, and length, mask,
        /// range and decimals stay zero or empty.
        /// </summary>
        public dtAttributes(int FieldType, bool Protected, int DateTimeMode)
        {
            this.m_FieldType = FieldType;
            this.m_Protected = Protected;
            this.m_DateTimeMode = DateTimeMode;

        }

        /// <summary>
        /// String form: Caps is stored in AutoCaps, while DecPos, NumMode, Range and DateTimeMode
        /// keep their defaults.
        /// </summary>
        public dtAttributes(int FieldType, bool Protected, int MaxChars, int Caps, int Special, string Mask, bool CharAsChar)
        {
            this.m_FieldType = FieldType;
            this.m_Protected = Protected;
            this.m_MaxChars = MaxChars;
            this.m_AutoCaps = Caps;
            this.m_Mask = Mask;
            this.m_Special = Special;
            this.m_CharAsChar = CharAsChar;
        }

        /// <summary>
        /// Numeric form: DecPos and NumMode give the decimals and display mode, and Range holds the
        /// accepted values as text; Mask, AutoCaps and CharAsChar keep their defaults.
        /// </summary>
        public dtAttributes(int FieldType, bool Protected, int MaxChars, int DecPos, int NumMode, string Range, int Special)
        {
            this.m_FieldType = FieldType;
            this.m_Protected = Protected;
            this.m_MaxChars = MaxChars;
            this.m_DecPos = DecPos;
            this.m_NumMode = NumMode;
            this.m_Range = Range;
            this.m_Special = Special;
        }

        /// <summary>
        /// ReadOnly only locks the value in the property grid; code can still assign it through the
        /// setter.
        /// </summary>
        [Description("The type Of The Field : 0 = String"+
                     "\n1 = Numeric - 2 = DateTime")]
        [DefaultValue(0)]
        [ReadOnly(true)]
        public int FieldType
        {
            get{return m_FieldType;}
            set{m_FieldType=value;}
        }
        [Description("The Mask Used For String Fields Input")]
        [DefaultValue("")]
        public string Mask
        {
            get{return m_Mask;}
            set{m_Mask=value;}
        }

        [DefaultValue("")]
        [Description("The Acceptable Range For Numeric Fields")]
        public string Range
        {
            get{return m_Range;}
            set{m_Range=value;}
        }

        [DefaultValue(false)]
        [Description("If True The Field Will Not Get Focus")]
        public bool Protected
        {
            get {return m_Protected;}
            set{m_Protected=value;}
        }

        [Description("Handle CTCHAR as Char")]
        [DefaultValue(false)]
        public bool CharAsChar
        {
            get{return m_CharAsChar;}
            set{m_CharAsChar=value;}
        }

        /// <summary>
        /// Shared by string and numeric fields, where it counts characters or digits respectively.
        /// </summary>
        [DefaultValue(0)]
        [Description("The Maximun Number Of Chars / Digits Accepted"+
                     "\n0 = No Limit")]
        public int MaxChars
        {
            get {return m_MaxChars;}
            set{m_MaxChars=value;}
        }

        [DefaultValue(0)]
        [Description("The Automatic UpperCasing")]
        public int AutoCaps
        {
            get {return m_AutoCaps;}
            set{m_AutoCaps=value;}
        }

        [DefaultValue(0)]
        [Description("The Decimal Positions")]
        public int DecPos
        {
            get {return m_DecPos;}
            set{m_DecPos=value;}
        }

        /// <summary>
        /// Like FieldType, this is read-only only in the designer.
        /// </summary>
        [ReadOnly(true)]
        [Description("Special Field Behaviour")]
        [DefaultValue(false)]
        public int Special
        {
            get {return m_Special;}
            set{m_Special=value;}
        }

        [DefaultValue(0)]
        [Description("The Numeric Fields Display Mode")]
        public int NumMode
        {
            get {return m_NumMode;}
            set{m_NumMode=value;}
        }

        [DefaultValue(0)]
        [Description("The Date / Time Display Format")]
        public int DateTimeMode
        {
            get {return m_DateTimeMode;}
            set{m_DateTimeMode=value;}
        }

    }
    #endregion Attributes

}
