namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// The cost figures a statement's SQLCA carries: the estimated cost and the estimated number of
    /// rows, two ints on the wire.
    /// </summary>
    internal sealed class FcCostInfo
    {
        private int m_cost;
        private int m_rows;

        public void Write(FcStream outSt)
        {
            outSt.Write(m_cost);
            outSt.Write(m_rows);
        }

        public void Read(FcStream inSt)
        {
            m_cost = inSt.ReadInt32();
            m_rows = inSt.ReadInt32();
        }
    }
}
