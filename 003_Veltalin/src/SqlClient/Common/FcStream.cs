using System;
using System.IO;

namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// The marshalling stream of the wire protocol. Values are written big-endian, XDR style: every
    /// int, short and float takes 4 bytes (a short is sent as an int), a double 8, and strings and
    /// byte blocks are padded with zeros to a multiple of 4. A bool is a single byte, padded by the
    /// caller. Built with no argument or over a byte array (or a string's bytes) it is a memory
    /// buffer; built over another stream it reads and writes through that stream.
    /// </summary>
    internal class FcStream : Stream
    {
        private Stream m_stream;
        private bool m_output;

        public FcStream()
        {
            m_stream = new MemoryStream();
            m_output = true;
        }

        public FcStream(byte[] buffer)
        {
            m_stream = new MemoryStream(buffer, 0, buffer.Length, false, true);
        }

        /// <summary>
        /// A memory buffer holding the string's bytes in the default charset.
        /// </summary>
        public FcStream(string data)
            : this(FcCharset.DefaultCharset.GetBytes(data))
        {
        }

        public FcStream(Stream stream)
        {
            m_stream = stream;
        }

        public override bool CanRead { get { return m_stream.CanRead; } }
        public override bool CanSeek { get { return m_stream.CanSeek; } }
        public override bool CanWrite { get { return m_stream.CanWrite; } }
        public override long Length { get { return m_stream.Length; } }

        public override long Position
        {
            get { return m_stream.Position; }
            set { m_stream.Position = value; }
        }

        public override void Flush()
        {
            m_stream.Flush();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return m_stream.Read(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return m_stream.Seek(offset, origin);
        }

        /// <summary>
        /// SetLength(0) empties a memory buffer and puts the position back to its start.
        /// </summary>
        public override void SetLength(long value)
        {
            m_stream.SetLength(value);
            if (m_stream.Position > value)
                m_stream.Position = value;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            m_stream.Write(buffer, offset, count);
        }

        public override void WriteByte(byte value)
        {
            m_stream.WriteByte(value);
        }

        public override void Close()
        {
            m_stream.Close();
            base.Close();
        }

        /// <summary>
        /// The bytes written so far (memory buffer only).
        /// </summary>
        public byte[] ToArray()
        {
            return ((MemoryStream)m_stream).ToArray();
        }

        public void Write(int value)
        {
            WriteByte((byte)(value >> 24));
            WriteByte((byte)(value >> 16));
            WriteByte((byte)(value >> 8));
            WriteByte((byte)value);
        }

        public void Write(short value)
        {
            Write((int)value);
        }

        public void Write(bool value)
        {
            WriteByte(value ? (byte)1 : (byte)0);
        }

        public void Write(float value)
        {
            Write(BitConverter.ToInt32(BitConverter.GetBytes(value), 0));
        }

        public void Write(double value)
        {
            long bits = BitConverter.DoubleToInt64Bits(value);
            Write((int)(bits >> 32));
            Write((int)bits);
        }

        /// <summary>
        /// Length, the bytes in the default charset, then the padding.
        /// </summary>
        public void Write(string value)
        {
            WritePadded(FcCharset.DefaultCharset.GetBytes(value ?? ""));
        }

        /// <summary>
        /// Length, the UTF-8 bytes, then the padding; returns the byte length.
        /// </summary>
        public int WriteUTF(string value)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value ?? "");
            WritePadded(bytes);
            return bytes.Length;
        }

        private void WritePadded(byte[] bytes)
        {
            Write(bytes.Length);
            Write(bytes, 0, bytes.Length);
            if (bytes.Length % 4 != 0)
                SkipBytes(4 - bytes.Length % 4);
        }

        /// <summary>
        /// On an output buffer writes count zero bytes; on input passes over count bytes.
        /// </summary>
        public void SkipBytes(int count)
        {
            if (m_output)
                Write(new byte[count], 0, count);
            else
                ReadBytes(count);
        }

        public byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            int pos = 0;
            while (pos < count)
            {
                int n = m_stream.Read(buffer, pos, count - pos);
                if (n <= 0)
                    throw new EndOfStreamException();
                pos += n;
            }
            return buffer;
        }

        public int ReadInt32()
        {
            byte[] b = ReadBytes(4);
            return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
        }

        public short ReadInt16()
        {
            return (short)ReadInt32();
        }

        public bool ReadBoolean()
        {
            return ReadBytes(1)[0] != 0;
        }

        public float ReadSingle()
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(ReadInt32()), 0);
        }

        public double ReadDouble()
        {
            long high = ReadInt32();
            long low = ReadInt32() & 0xFFFFFFFFL;
            return BitConverter.Int64BitsToDouble((high << 32) | low);
        }

        /// <summary>
        /// A length-prefixed string with its padding.
        /// </summary>
        public string ReadString()
        {
            return ReadString(ReadInt32());
        }

        /// <summary>
        /// length bytes in the default charset, then the padding to a multiple of 4.
        /// </summary>
        public string ReadString(int length)
        {
            string s = FcCharset.DefaultCharset.GetString(ReadBytes(length));
            if (length % 4 != 0)
                ReadBytes(4 - length % 4);
            return s;
        }
    }
}
