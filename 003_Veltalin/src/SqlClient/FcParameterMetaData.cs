using System;
using Veltalin.SqlClient.Common;
namespace Veltalin.SqlClient
{
    /// <summary>
    /// This class is used to get the parameters sent to the
    /// prepared statements.
    /// </summary>
    internal class FcParameterMetaData
    {
        private const int parameterNoNulls = 0;
        private const int parameterNullable = 1;
        private const int parameterNullableUnknown = 2;

        private const int parameterModeUnknown = 0;
        private const int parameterModeIn = 1;
        private const int parameterModeOut = 2;
        private const int parameterModeInOut = 3;

        private FcSqlDA m_paramDA;

        public FcParameterMetaData(FcSqlDA paramDA)
        {
            m_paramDA = paramDA;
        }

        /// <summary>
        /// To get the parameters count
        /// </summary> 
        public int GetParameterCount()
        {
            return m_paramDA.NColumns;
        }

        /// <summary>
        /// To check if the parameter is nullable or not
        /// Return : parameterNoNulls | parameterNullable | parameterNullableUnknown
        /// </summary>
        public int IsNullable(int param)
        {
            // Flag values 0, 1 and 2 map one-to-one onto the nullability constants. Any other
            // value is an internal error.
            switch (m_paramDA.GetFlag(param))
            {
                case 0:
                    return parameterNoNulls;
                case 1:
                    return parameterNullable;
                case 2:
                    return parameterNullableUnknown;
                default:
                    throw new FcSqlException(FcError.JDBC_ERR_INTERNAL);
            }
        }

        /// <summary>
        /// To check if the parameter is singned 
        /// </summary>
        public bool IsSigned(int param)
        {
            return m_paramDA.IsSigned(param);
        }

        /// <summary>
        /// To get the parameter precision value
        /// </summary>
        public int GetPrecision(int param)
        {
            return m_paramDA.GetPrecision(param);
        }

        /// <summary>
        /// To get the parameter scale
        /// </summary>
        public int GetScale(int param)
        {
            return m_paramDA.GetScale(param);
        }

        /// <summary>
        /// To get the parameter Host type
        /// </summary>
        public FcSqlType GetParameterType(int param)
        {
            // Only the type, type-name and class-name getters call CheckFieldRange. The others
            // pass param straight to FcSqlDA.
            m_paramDA.CheckFieldRange(param);
            return m_paramDA.GetHostType(param);
        }

        /// <summary>
        /// To get the parameter type name
        /// </summary>
        public String GetParameterTypeName(int param)
        {
            m_paramDA.CheckFieldRange(param);
            return m_paramDA.GetTypeName(param);
        }

        /// <summary>
        /// To get the class name
        /// </summary>
        public String GetParameterClassName(int param)
        {
            m_paramDA.CheckFieldRange(param);
            return m_paramDA.GetColumnClassName(param);
        }
        
        /// <summary>
        /// To get the parameter mode 
        /// Return : parameterModeUnknown | parameterModeIn | parameterModeOut | parameterModeInOut 
        /// </summary>
        public int GetParameterMode(int param)
        {
            // The server's codes do not match the returned constants. Server 2 becomes InOut (3)
            // and server 4 becomes Out (2). Server 3 is not accepted and raises an internal error.
            switch (m_paramDA.GetParamType(param))
            {
                case 0:
                    return parameterModeUnknown;
                case 1:
                    return parameterModeIn;
                case 2:
                    return parameterModeInOut;
                case 4:
                    return parameterModeOut;
                default:
                    throw new FcSqlException(FcError.JDBC_ERR_INTERNAL);
            }
        }

        /// <summary> 
        /// To get the param name.
        /// </summary> 
        public String GetParameterName(int param)
        {
            return m_paramDA.GetParamName(param);
        }
    }
}
