using System;
using System.Text;

namespace TorraTra.VeltalinDb
{
    /// <summary>
    /// Class representing a table/file field providing access to the fields attributes.
    /// </summary>
    public class CTField : CTBase
    {
        /// <summary>
        /// Never assigned, so every exception from this class reports zero for file and line.
        /// </summary>
        static int __FILE__;
        static int __LINE__;

        public CTField()
        {
        }

        /// <summary>
        /// Shares the native handle; both objects then refer to the same engine field.
        /// </summary>
        public CTField(CTField Field)
        {
            m_handle = Field.m_handle;
        }

        /// <summary>
        /// The empty finalizer frees nothing, because the field handle is not owned by this object.
        /// </summary>
        ~CTField()
        {
        }

        /// <summary>
        /// Gets the field name
        /// </summary>
        /// <returns>the String object containing the field name.</returns>
        public virtual string GetName()
        {
            return ctdb.GetFieldName(m_handle);
        }

        /// <summary>
        /// This method overload simply returns the actual return type of getType() as FIELD_TYPE.
        /// </summary>
        /// <returns>the FIELD_TYPE for the field.</returns>
        public virtual FIELD_TYPE GetType()
        {
            // Hides object.GetType(), so calls through an object reference still return the
            // runtime Type.
            return ctdb.GetFieldType(m_handle);
        }

        /// <summary>
        /// This method overload simply returns the actual return type of getType() as FIELD_TYPE.
        /// </summary>
        /// <returns>the FIELD_TYPE for the field.</returns>
        public virtual FIELD_TYPE GetCTType()
        {
            return ctdb.GetFieldType(m_handle);
        }

        /// <summary>
        /// Gets the field length.
        /// </summary>
        /// <returns>the field length</returns>
        public virtual int GetLength()
        {
            return ctdb.GetFieldLength(m_handle);
        }

        /// <summary>
        /// Sets the field name.
        /// </summary>
        /// <param name="FieldName">the new name for the field.</param>
        public virtual void SetName(String FieldName)
        {
            CTDBRET retval = ctdb.SetFieldName(m_handle, FieldName);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set field name", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Sets the field type and length. 
        /// </summary>
        /// <param name="FieldType">The type of the field</param>
        /// <param name="FieldLength">The length for the field</param>
        public virtual void SetType(FIELD_TYPE FieldType, int FieldLength)
        {
            // If setting the type fails, the length is never applied.
            CTDBRET retval = ctdb.SetFieldType(m_handle, FieldType);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set field type", __FILE__, __LINE__);
            }

            // Zero or negative means the length is left as the engine set it for the type.
            if (FieldLength > 0)
            {
                SetLength(FieldLength);
            }
        }

        /// <summary>
        /// Sets the field length
        /// </summary>
        /// <param name="FieldLength">The length for the field</param>
        public virtual void SetLength(int FieldLength)
        {
            CTDBRET retval = ctdb.SetFieldLength(m_handle, FieldLength);
            if (retval != CTDBRET.OK)
            {
                // Shares its message with SetType, so a failure here reads as a type error.
                throw new CTException((int)retval, "Can't set field type", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Returns the field's position in the row, based on the minimized start
        /// of nullable fields
        /// </summary>
        /// <returns>Field position number</returns>
        public virtual int GetNumber()
        {
            int number = ctdb.GetFieldNbr(m_handle);
            // A negative result from the engine is turned into wrapper code 4014.
            if (number < 0)
                throw new CTException(4014, "Can't retrieve the field position number", __FILE__, __LINE__);
            return number;
        }

        /// <summary>
        /// Gets the field null status
        /// </summary>
        /// <returns>true if the field is null</returns>
        public virtual bool GetNullFlag()
        {
            return ctdb.GetFieldNullFlag(m_handle);
        }

        /// <summary>
        /// Get the precision of the field
        /// </summary>
        /// <returns>the field precision value</returns>
        public virtual int GetPrecision()
        {
            return ctdb.GetFieldPrecision(m_handle);
        }
      
        /// <summary>
        /// Gets the field scale
        /// </summary>
        /// <returns>the field scale value</returns>
        public virtual int GetScale()
        {
            return ctdb.GetFieldScale(m_handle);
        }


        /// <summary>
        /// Set the field null status
        /// </summary>
        /// <param name="flag">true makes the field null</param>
        public virtual void SetNullFlag(bool flag)
        {
            CTDBRET retval = ctdb.SetFieldNullFlag(m_handle, flag);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the field nul flag", __FILE__, __LINE__);
            }
        }
       
        /// <summary>
        /// Sets the field precision
        /// </summary>
        /// <param name="precision">The precision for the field</param>
        public virtual void SetPrecision(int precision)
        {
            CTDBRET retval = ctdb.SetFieldPrecision(m_handle, precision);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the field precision", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Sets the field scale
        /// </summary>
        /// <param name="scale">The scale for the field</param>
        public virtual void SetScale(int scale)
        {
            CTDBRET retval = ctdb.SetFieldScale(m_handle, scale);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set the field scale", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Returns if a field is numeric based on its type
        /// </summary>
        /// <returns>true if the field type is a numeric type</returns>
        public virtual bool IsNumeric()
        {
            return ctdb.IsFieldNumeric(m_handle);
        }
         
        /// <summary>
        /// Sets the fields default value
        /// </summary>
        /// <param name="Value">The value setting for the field</param>
        public virtual void SetFieldDefaultValue(string Value)
        {
            // Value.Length is passed as the length, so a null Value throws NullReferenceException
            // before the engine is called.
            CTDBRET retval = ctdb.SetFieldDefaultValue(m_handle, Value, Value.Length);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't set field default value", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Gets the fields default value
        /// </summary>
        /// <param name="Value">buffer to hold default value</param>
        /// <returns>the length of the default value, or 0 if there is none</returns>
        public virtual int GetFieldDefaultValue(StringBuilder Value)
        {
            int length=0;
            string result = ctdb.GetFieldDefaultValue(m_handle, out length);
            // The buffer is cleared first, so stale content never survives a missing default.
            Value.Length = 0;
            if (result != null)
            {
                Value.Insert(0, result);
            }
            else
            {
                // A null result counts as no default, whatever length the engine reported.
                length = 0;
            }
            return length;

        }

        /// <summary>
        /// Clears the fields default value
        /// </summary>
        public virtual void ClearFieldDefaultValue()
        {
            CTDBRET retval = ctdb.ClearFieldDefaultValue(m_handle);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't clear field default value", __FILE__, __LINE__);
            }
        }

        /// <summary>
        /// Sets the fields default date time type, using the default values DATE_TYPE.DMCY_DATE and  TIME_TYPE.HMS_TIME
        /// </summary>
        public virtual void CTFieldSetFieldDefaultDateTimeType()
         {
             // Shorthand that applies DMCY_DATE and HMS_TIME.
             SetFieldDefaultDateTimeType(DATE_TYPE.DMCY_DATE, TIME_TYPE.HMS_TIME);
         }
       
        /// <summary>
        /// Sets the fields default date time type
        /// </summary>
        /// <param name="DateType">Date type</param>
        /// <param name="TimeType">Time type</param>
        public virtual void SetFieldDefaultDateTimeType(DATE_TYPE DateType, TIME_TYPE TimeType)
                 
        {
            CTDBRET retval = ctdb.SetFieldDefaultDateTimeType(m_handle, DateType, TimeType);
            if (retval != CTDBRET.OK)
            {
                throw new CTException((int)retval, "Can't field field default date time type", __FILE__, __LINE__);
            }
        }
       
        /// <summary>
        /// Returns if the field default value is set
        /// </summary>
        /// <returns>true if a default value is set</returns>
        public virtual bool IsFieldDefaultValueSet()
        {
            return ctdb.IsFieldDefaultValueSet(m_handle);
        }

        /// <summary>
        /// Gets the default value date type
        /// </summary>
        /// <returns>DATE_TYPE Enumeration</returns>
        public virtual DATE_TYPE GetFieldDefaultDateType()
        {
            return ctdb.GetFieldDefaultDateType(m_handle);
        }

        /// <summary>
        /// Gets the field default value time type
        /// </summary>
        /// <returns>TIME_TYPE Enumeartion</returns>
        public virtual TIME_TYPE GetFieldDefaultTimeType()
        {
            return ctdb.GetFieldDefaultTimeType(m_handle);
        }

        /// <summary>
        /// Returns the value of the field status flags
        /// </summary>
        /// <returns>Bitmasked status values</returns>
        public virtual FIELD_STATUS GetStatus()
        {
            return ctdb.GetFieldStatus(m_handle);
        }
        public virtual BINARY_FLAG GetFieldBinaryFlag()
        {
            return ctdb.GetFieldBinaryFlag(m_handle);
        }

        /// <summary>
        /// Unlike the other setters, this returns the engine code and does not throw.
        /// </summary>
        public virtual CTDBRET SetFieldBinaryFlag(BINARY_FLAG flag)
        {
            return ctdb.SetFieldBinaryFlag(m_handle, flag);
        }
    }
}
