/*
 * Builds request payloads and parses reply payloads for the network layer. An instance holds an
 * output FcStream that callers append to and that Rsvp sends through GetPacketData and
 * GetMessageLength, plus the input that Rsvp attaches with SetPacketData. The static helpers
 * define the wire formats: length-prefixed strings padded to four-byte boundaries, big-endian
 * two-byte characters, UTF-8 text, and a packed decimal of up to 17 bytes (an exponent byte then
 * base-100 digit bytes) that WriteNum produces, ReadNum reads back and ConvNumToString turns into
 * text.
 */
using System;
using System.IO;

namespace Veltalin.SqlClient.Common
{
    internal sealed class FcSqlPacket
    {
        /// <summary>
        /// Created once per instance; Reset flushes it but the same stream keeps serving.
        /// </summary>
        FcStream m_dout;
        /// <summary>
        /// Set from a byte array by SetPacketData; once set it is never replaced by the stream
        /// form, and GetInputStream prefers it over m_inputStream.
        /// </summary>
        FcStream m_din;

        /// <summary>
        /// Set by the stream form of SetPacketData, which Rsvp uses when input caching is off.
        /// </summary>
        FcStream m_inputStream;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FcSqlPacket()
        {
            // Create output stream
            m_dout = new FcStream();
        }

        /// <summary>
        /// Flush the streams before reuse of another response
        /// </summary>
        public void Reset()
        {
            // Reset does not replace m_din or m_inputStream, so GetInputStream keeps returning the
            // last input until new data is set.
            m_dout.Flush();
            if (m_din != null)
                m_din.Flush();
        }

        /// <summary>
        /// Get output stream.
        /// </summary>
        /// <returns></returns>
        public FcStream GetOutputStream()
        {
            return m_dout;
        }

        /// <summary>
        /// Returns the byte-array input when one was set, otherwise the stream input; null when
        /// neither SetPacketData form has run.
        /// </summary>
        public FcStream GetInputStream()
        {
            if (m_din == null)
            {
                return m_inputStream;
            }
            return m_din;
        }

        /// <summary>
        /// Sets the input buffer
        /// </summary>
        /// <param name="ibuf">Array of bytes with data.</param>
        public void SetPacketData(byte[] ibuf)
        {
            // Set input buffer and reset its position.
            m_din = new FcStream(ibuf);
        }

        public void SetPacketData(FcStream isSt)
        {
            // The given stream is wrapped in a BufferedStream, so bytes come from the underlying
            // stream only as the packet is read.
            m_inputStream = new FcStream(new BufferedStream(isSt));
        }

        public byte[] GetPacketData()
        {
            // Everything written so far; Rsvp sends it right after the header.
            return m_dout.ToArray();
        }

        /// <summary>
        /// Appends int to output stream.
        /// </summary>
        /// <param name="i"></param>
        public void WriteInt(int i)
        {
            m_dout.Write(i);
        }

        /// <summary>
        /// Appends string to output stream.
        /// </summary>
        /// <param name="s"></param>
        public void WriteString(string s)
        {
            if (s == null)
                s = "";		// Treat as empty string per DAP

            m_dout.Write(s);
        }

        /// <summary>
        /// Returs length of message already written into buffer(starting from SOM).
        /// </summary>
        /// <returns></returns>
        public int GetMessageLength()
        {
            // Counts payload bytes only; Rsvp adds 68 to get the header's MessageLength.
            return (int)m_dout.Length;
        }

        /// <summary>
        /// Writes String into DataOutputStream
        /// </summary>
        /// <param name="dos"></param>
        /// <param name="s"></param>
        public static void WriteString(FcStream dos, string s)
        {
            if (s == null)
                s = "";		// Treat as empty string per DAP

            dos.Write(s);
        }

        /// <summary>
        /// Reads String from stream
        /// </summary>
        /// <param name="inSt"></param>
        /// <returns></returns>
        public static string ReadString(FcStream inSt)
        {
            // String is represented as bytes.
            int len = inSt.ReadInt32();

            object line;
            string str;

            // Wire form: an int byte count, the text, then 0 to 3 pad bytes up to a four-byte
            // boundary. With UnicodeCompatibility 1, len / c_CHAR_SZ characters are built from
            // byte pairs by ReadCharsUnicode and the pad is computed from len (len 6 gives 6 % 4 =
            // 2, so 2 bytes are skipped); otherwise FcStream.ReadString consumes the string.
            if (FcSqlControlPacket.UnicodeCompatibility == 1)
            {
                line = ReadCharsUnicode(inSt, len / c_CHAR_SZ);
                str = new string((Char[])line);
                int remainder = len % 4;
                //make multiple of 4.
                if (remainder > 0)
                {
                    inSt.SkipBytes(4 - remainder);
                }
            }
            else
            {
                str = inSt.ReadString(len);
            }
            return str;
        }

        /// <summary>
        /// Reads String from stream but returns the raw bytes.
        /// </summary>
        /// <param name="dis"></param>
        /// <returns></returns>
        public static byte[] ReadStringAsBytes(FcStream dis)
        {
            // String is represented as bytes.
            int len = dis.ReadInt32();

            byte[] buf = ReadBytes(dis, len);

            // Example: len 5 reads five bytes and then skips 3 pad bytes; len 8 skips none.
            // ReadBytes throws IOException if the stream ends first.
            int remainder = len % 4;
            //make multiple of 4.
            if (remainder > 0)
            {
                dis.SkipBytes(4 - remainder);
            }
            return buf;
        }

        /// <summary>
        /// Reads String from stream but returns the characters.
        /// </summary>
        /// <param name="dis"></param>
        /// <returns></returns>
        public static char[] ReadStringAsChars(FcStream dis)
        {
            // String is represented as bytes.
            int len = dis.ReadInt32();

            // The character count is len / c_CHAR_SZ, and ReadCharsUnicode takes two bytes per
            // character, high byte first.
            char[] charArray = ReadCharsUnicode(dis, len / c_CHAR_SZ);

            int remainder = len % 4;
            //make multiple of 4.
            if (remainder > 0)
            {
                dis.SkipBytes(4 - remainder);
            }
            return charArray;
        }

        /// <summary>
        /// Reads specified number of bytes from the stream.
        /// </summary>
        /// <param name="isSt"></param>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static byte[] ReadBytes(FcStream isSt, int bytes)
        {
            // Loops because a single Read may return fewer bytes than asked; a return of zero or
            // less before the buffer is full throws IOException. A count of 0 returns an empty
            // array.
            byte[] buffer = new byte[bytes];
            int pos = 0;
            while (pos < bytes)
            {
                int read = isSt.Read(buffer, pos, bytes - pos);
                if (read <= 0)
                {
                    throw new IOException("EOF while reading bytes");
                }
                pos += read;
            }
            return buffer;
        }

        /// <summary>
        /// Reads specified number of chars from the stream.
        /// </summary>
        /// <param name="isSt"></param>
        /// <param name="chars"></param>
        /// <returns></returns>
        public static char[] ReadChars(FcStream isSt, int chars)
        {
            char[] charArray = new char[chars];
            int pos = 0;

            while (pos < chars)
            {
                int b1 = isSt.ReadByte();
                int b2 = isSt.ReadByte();
                // If either ReadByte returns a negative value, the OR is negative and the read
                // fails with IOException.
                if ((b1 | b2) < 0)
                {
                    throw new IOException("EOF while reading chars");
                }
                // Big-endian pair: bytes 0x01 then 0x02 give the character 0x0102.
                charArray[pos++] = (char)((b1 << 8) + b2);
            }
            return charArray;

        }

        /// <summary>
        /// Reads specified number of chars from the stream.
        /// </summary>
        /// <param name="isSt"></param>
        /// <param name="chars"></param>
        /// <returns></returns>
        public static char[] ReadCharsUnicode(FcStream isSt, int chars)
        {
            // Same big-endian decoding and end-of-stream check as ReadChars.
            char[] charArray = new char[chars];
            int pos = 0;

            while (pos < chars)
            {
                int b1 = isSt.ReadByte();
                int b2 = isSt.ReadByte();
                if ((b1 | b2) < 0)
                {
                    throw new IOException("EOF while reading chars");
                }
                charArray[pos++] = (char)((b1 << 8) + b2);
            }

            return charArray;
        }

        public static void WriteChars(FcStream outSt, char[] charArray)
        {
            // Inverse of ReadChars: two bytes per character, high byte first, with no length
            // prefix or padding, so callers write those themselves.
            int len = charArray.Length;
            for (int i = 0; i < len; ++i)
            {
                int v = charArray[i];
                outSt.WriteByte((byte)((v >> 8) & 0xFF));
                outSt.WriteByte((byte)((v >> 0) & 0xFF));
            }
        }

        /// <summary>
        ///  Represent multiple characters (string) as bytes in UTF8 format
        ///  on Primitive structure.  Appends stream with this organization.
        /// </summary>
        /// <param name="outSt"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int FcWriteUTF(FcStream outSt, string str)
        {
            // Encoding and return value are whatever FcStream.WriteUTF gives.
            return outSt.WriteUTF(str);
        }

        /// <summary>
        /// utflen is a byte count, not a character count; GetUTFLen gives it for a string. The
        /// bytes are read in full first, so a short stream fails in ReadBytes with IOException
        /// before any decoding.
        /// </summary>
        public static string FcReadUTF(FcStream inSt, int utflen)
        {
            // Read into a buffer thereby eliminate eof on a stream read...
            byte[] bytes = ReadBytes(inSt, utflen);

            string decodedString = System.Text.Encoding.UTF8.GetString(bytes);
            return decodedString;
        }

        /// <summary>
        /// Calculates byte length of string in UTF encoding.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetUTFLen(string str)
        {
            // Counts one byte for U+0001 to U+007F, two for U+0000 and U+0080 to U+07FF, three for
            // anything higher; each half of a surrogate pair counts three. Example: "aé€" gives 1
            // + 2 + 3 = 6.
            int strln = str.Length;
            int utflen = 0;

            char[] charArray = new Char[strln];
            charArray = str.ToCharArray();
            for (int i = 0; i < strln; ++i)
            {
                int v = charArray[i];

                if (v >= 0x0001 && v <= 0x007F)
                    utflen++;
                else if (v > 0x07FF)
                    utflen += 3;
                else
                    utflen += 2;
            }
            return utflen;
        }

        /// <summary>
        /// Write the string into the stream as FCNUM
        /// </summary>
        /// <param name="strNum"></param>
        /// <param name="dout"></param>
        public static void WriteNum(string strNum, FcStream dout)
        {
            // Encodes a decimal string into at most 17 bytes: byte 0 holds sign and exponent, the
            // rest hold base-100 digits, two decimal digits per byte. Positive numbers keep digits
            // as 0 to 99; negative ones store 99 minus each digit, add one to the last byte and
            // clear the exponent's top bit. Output is an int length, the bytes, then zero padding
            // to a four-byte boundary. Example: "123.45" gives length 4 and bytes 194, 1, 23, 45.
            short length;
            byte[] decDigits = new byte[17];
            int isNeg = 0;
            int predec = 0;
            int postdec = 0;
            int scale = 0;
            int i;
            int decNum = 0;
            short k = 1;

            // An empty or all-blank input makes str[0] throw IndexOutOfRangeException; a leading
            // sign is stripped and remembered in isNeg.
            String num = strNum.Trim();
            String str = num;
            if (str[0] == '-')
            {
                isNeg = 1;
                str = str.Substring(1);
            }
            else if (num[0] == '+')
            {
                isNeg = 0;
                str = str.Substring(1);
            }

            /* determine number of digits before decimal point */
            for (i = 0; i < str.Length; i++)
            {
                // predec counts characters up to the first '.', or the whole string when there is
                // none, an exponent suffix included until it is corrected below.
                if (str[i] == '.')
                    break;
                predec++;
            }


            /* determine number of digits after decimal point */

            if (i < str.Length)
                postdec = str.Substring(i + 1).Length;
            else
                postdec = 0;


            {
                /* determine if mantissa contains scientific notation */
                int idx;
                // An exponent suffix is removed and folded into scale, which counts base-100
                // places: an odd exponent is made even by moving the decimal point one digit
                // (appending '0' when needed) and is then halved, so exponent 4 gives scale 2.
                if (((idx = str.IndexOf('e')) != -1) || ((idx = str.IndexOf('E')) != -1))
                {
                    /* get mantissa */
                    String mantissa = str.Substring(idx + 1);

                    /* convert mantissa to number */
                    int exp;

                    try
                    {
                        exp = Convert.ToInt32(mantissa);
                    }
                    catch (System.FormatException)
                    {

                        // An exponent that is not an integer is reported as JDBC_ERR_INVNUMSTR.
                        throw new FcSqlException(FcError.JDBC_ERR_INVNUMSTR);
                    }

                    /* get length of mantissa (count '-' too...)*/
                    i = (mantissa.Length + 1);

                    /* adjust post-decimal digit count */
                    if (postdec > 0)
                        postdec -= i;

                    /* clean mantissa from original string */
                    str = str.Substring(0, idx);

                    /* adjust pre-decimal digit count */
                    if (str.IndexOf('.') == -1)
                        predec -= i;


                    /* adjust scale */
                    scale += exp;
                    if ((scale % 2) != 0)
                    {
                        char[] changeStr = str.ToCharArray();
                        /* % 2 instead of MOD2 */
                        scale--;
                        i = str.Length;
                        if (predec == i)
                        {
                            str = str + '0';
                        }
                        else if (predec == (i - 1))
                        {
                            changeStr[predec] = '0';
                            str = new String(changeStr);
                        }
                        else
                        {
                            int tmp = str[predec + 1];
                            changeStr[predec + 1] = '.';
                            changeStr[predec] = (char)tmp;
                            str = new String(changeStr);
                            postdec--;
                        }
                        predec++;
                    }
                    scale /= 2;


                }
            }

            /* check to see if number can range is within -128 to +126 */
            if (predec + (scale * 2) < -128 || predec + (scale * 2) > 126)
            {

                // predec + 2 * scale is the count of decimal digits before the point; values
                // outside -128 to 126 are rejected as overflow.
                throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
            }

            /* truncate the predec/postdec to allowed length */
            if (predec >= 32)
            {
                // Only the first 32 integer digits are kept, or 31 when the count is odd, and both
                // fill 16 digit bytes; the dropped digits move into scale and all fraction digits
                // are dropped. Example: 35 digits keep 31 and add (35 + 1 - 32) / 2 = 2 to scale.
                if ((predec % 2) > 0)
                {
                    /* % 2 instead of MOD2 */
                    scale += (predec + 1 - 32) / 2;
                    predec = 31;
                    str = str.Substring(0, predec);
                }
                else
                {
                    scale += (predec - 32) / 2;
                    predec = 32;
                    str = str.Substring(0, predec);
                }

                postdec = 0; /* truncate post decimal - we don't
														    need rest after we have 32 pre 
														    decimal digits */
            }
            else if ((predec + postdec) > 32)
            {
                // Otherwise fraction digits are cut so at most 32 digits remain; the + 1 keeps the
                // '.' inside the substring. Example: predec 10 and postdec 30 become postdec 22.
                postdec = 32 - predec;
                str = str.Substring(0, (predec + postdec + 1));
            }


            /* Convert the pre-decimal portion of the number */
            int dummy;
            // Integer digits are paired from the left, and with an odd count the first byte holds
            // a single digit, so "12345" gives 1, 23, 45. The body advances i itself, so each pass
            // consumes one or two characters.
            for (i = 0; i < predec; i++)
            {
                dummy = str[i++] - '0';


                if (i == 1 && (predec % 2) > 0)
                {  // % 2 instead of MOD2
                    if (isNeg == 1)
                        decDigits[k++] = (byte)(99 - dummy);
                    else
                        decDigits[k++] = (byte)dummy;

                    i--;		// adjust for using half digit
                }
                else
                {
                    if (i < predec)
                        dummy = 10 * dummy + (str[i] - '0');
                    if (isNeg == 1)
                        decDigits[k++] = (byte)(99 - dummy);
                    else
                        decDigits[k++] = (byte)dummy;
                }
            }

            /* Convert the post-decimal portion of the number */
            int dummy1;
            // decNum is 1 plus the number of integer digit bytes and fixes the exponent byte
            // below.
            decNum = k;
            // Fraction digits are paired from just after the '.'; an odd last digit is multiplied
            // by 10, so ".5" gives the byte 50. The k < 17 test caps the output at 16 digit bytes.
            for (i = predec + 1; (i < predec + postdec + 1) && k < 17; i++)
            {
                if (i >= str.Length)
                    break;

                dummy1 = str[i++] - '0';

                if (i < predec + postdec + 1 && i < str.Length)
                {
                    dummy1 = 10 * dummy1 + (str[i] - '0');
                }
                else if ((postdec % 2) > 0)
                {
                    dummy1 *= 10;
                }


                if (isNeg == 1)
                    decDigits[k++] = (byte)(99 - dummy1);
                else
                    decDigits[k++] = (byte)dummy1;
            }


            /* convert into digit format */
            if (isNeg == 1)
            {
                // Negative form: the last byte becomes 100 minus its digit, and the exponent byte
                // is 64 - decNum - scale with the top bit clear. Example: "-5" becomes 62, 95.
                decDigits[k - 1]++;
                decDigits[0] = (byte)(64 - (decNum + scale));
            }
            else
            {
                // Positive form: top bit set, 64 + decNum + scale - 1 below it; "123.45" has
                // decNum 3, so 64 + 3 - 1 + 128 = 194.
                decDigits[0] = (byte)(64 + (decNum + scale) - 1 + 128);
            }

            if (k > 17)
                k = 17;
            length = k;


            /* truncate */
            if (length > 17)
                length = 17;

            // Unused slots are zeroed so the normalization below sees trailing zeros.
            for (i = length; i < 17; i++)
            {
                decDigits[i] = 0;
            }

            /* now, normalize the bcd string - that is, remove extra leading
				   zeros and adjust exponent byte appropriately.  There's a special
				   case for a negative one... */

            /* check for presence of leading zeros */
            if (length > 0)
            {
                if (decDigits[0] == 0)	/* special case - leading zero in sign.
									digit.  The decimal exponent bias makes
									this otherwise invalid */
                    decDigits[0] += 128;

                int condition;
                // From here isNeg is recomputed from the exponent byte and means the opposite of
                // before: 1 when the top bit is set, which is a positive number.
                if ((decDigits[0] & 0x80) == 0)
                {
                    condition = 0;
                }
                else
                {
                    condition = 1;
                }
                isNeg = condition;
            }
            else
            {
                isNeg = 1; /* sign is zero - number is zero, therefore positive */
            }



            /* for positive numbers, remove extra padding */
            if (isNeg == 1)
            {
                // Positive normalization: trailing zero bytes are dropped, keeping at least the
                // exponent and one digit, and each leading zero byte is removed by shifting digits
                // left and lowering the exponent by one. Example: "0.05" starts as 193, 0, 5 and
                // becomes 192, 5.
                do
                {
                    while (decDigits[length - 1] == 0)
                    {
                        if (length <= 2)
                        {
                            break;
                        }
                        length--;
                    }

                    if (length > 2 && decDigits[1] == 0)
                    {   /* remove leading zero */
                        for (i = 1; i <= length - 2; i++)
                        {
                            decDigits[i] = decDigits[i + 1];
                        }
                        scale = decDigits[0] & 0x7f;
                        scale--;
                        // An exponent that would fall to 0 this way is rejected as overflow.
                        if (scale <= 0)
                        {
                            throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
                        }
                        decDigits[0] = (byte)(scale | 0x80);
                        length--;
                        decDigits[length] = 0;
                    }
                } while (length > 2 && decDigits[1] == 0);
            }
            else
            { /* remove extra padding */

                // Negative normalization: a trailing 100 preceded by 99, which is how trailing
                // zero digits look after the +1, collapses into one 100; then leading 99 bytes,
                // the negated leading zeros, are shifted out and the exponent adjusted, with -64
                // as the limit.
                while (decDigits[length - 1] == 100 && decDigits[length - 2] == 99)
                {
                    if (length <= 2)
                        break;
                    decDigits[length - 2] = 100;
                    length--;
                }

                do
                {
                    if (length <= 2 || 0 != decDigits[1] - 99)
                        break;

                    for (i = 1; i <= length - 2; i++)
                    {
                        decDigits[i] = decDigits[i + 1];
                    }
                    scale = 64 - (decDigits[0] & 0x7f) - 1;
                    scale--;
                    if (scale < -64)
                    {

                        throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
                    }
                    decDigits[0] = (byte)(64 - scale - 1);
                    length--;
                } while (length > 2);
            }
            /* now, if the digit string is all zeros, then the number is
				   zero and is therefore POSITIVE, according to the Internal
				   Structures Manual */

            int i1 = 1;
            // Detects zero: all digit bytes 0 for a positive value, or all 99 ending in 100 for a
            // negative one.
            for (i = 1; i < length; i++)
            {
                if ((isNeg == 1 && decDigits[i] != 0) ||
                    (isNeg == 0 && ((i < (length - 1) && decDigits[i] != 99) ||
                     (i == (length - 1) && decDigits[i] != 100))))
                {
                    i1 = 0;
                    break;
                }
            }

            /* adjustments for 0 value and negative leading zeros */
            if (i1 == 1)
            {
                // Zero is always written as the two bytes 193, 0, whatever sign the input had.
                length = 2;
                decDigits[0] = (byte)193;
                decDigits[1] = 0;
            }
            else
                if (isNeg == 0)
            {
                // A negative number still ending in 100 has that byte folded into the one before
                // it, shortening the encoding.
                while (decDigits[length - 1] == 100)
                {
                    if (length <= 2)
                        break;
                    decDigits[length - 2]++;
                    length--;
                }
            }

            // Example: length 2 is followed by two zero pad bytes, length 4 by none.
            dout.Write((int)length);
            dout.Write(decDigits, 0, length);
            byte[] obuf;
            int remainder;

            byte[] buf = new byte[4];
            obuf = buf;
            remainder = length % 4;
            if (remainder > 0)
            {
                dout.Write(obuf, 0, 4 - remainder);
            }
        }


        /// <summary>
        /// Reads the form WriteNum writes: int length, that many bytes as sbyte, then padding to a
        /// four-byte boundary. A length above 17 returns length 0 and an all-zero array without
        /// reading the digit bytes or padding, which stay in the stream.
        /// </summary>
        public static sbyte[] ReadNum(FcStream din, out int length)
        {
            short len;
            sbyte[] digits = new sbyte[17];

            len = (short)din.ReadInt32();
            if (len > 17)
            {
                length = 0;
                return digits;
            }

            length = len;
            for (int i = 0; i < len; i++)
            {
                // Bytes of 128 and above come back negative: the exponent byte 194 reads as -62,
                // and its top bit is still set when ConvNumToString masks it.
                digits[i] = (sbyte)din.ReadByte();
            }

            int excess = len % 4;
            if (excess > 0)
            {
                din.SkipBytes(4 - excess);
            }

            return digits;
        }


        /// <summary>
        /// Turns ReadNum's bytes back into text: decNum is the byte count, scale the number of
        /// fraction digits wanted, with 0 or less meaning strip trailing zeros. It overwrites
        /// decDigits from decNum to 16 in place, 100 for negatives and 0 for positives, so the
        /// caller's array changes. Example: 194, 1, 23, 45 with decNum 4 gives "123.45".
        /// </summary>
        public static string ConvNumToString(sbyte[] decDigits, int decNum, int scale)
        {
            byte[] stringVal = new byte[1024];
            int posStr = 0;
            int digitScale;
            int cnt;
            int isNeg = 0;

            // decNum must lie from 1 to 17, otherwise JDBC_ERR_OVERFLOW.
            if (decNum <= 0 || decNum > 17 || decDigits[0] > 126 || decDigits[0] < -128)
            {
                throw new FcSqlException(FcError.JDBC_ERR_OVERFLOW);
            }

            // Top bit clear means negative, as in WriteNum. digitScale is the number of integer
            // digit bytes: 66 - 64 = 2 for the exponent byte 194, and 64 - 63 = 1 for 62.
            if ((decDigits[0] & 0x80) == 0)  /* negative number */
            {
                digitScale = 64 - ((decDigits[0] & 0x7F) + 1);
                stringVal[posStr++] = (byte)'-';
                isNeg = 1;
                for (cnt = decNum; cnt < 17; cnt++)
                {
                    decDigits[cnt] = 100;
                }

            }
            else
            {/* positive number */

                digitScale = (decDigits[0] & 0x7F) - 64;

                for (cnt = decNum; cnt < 17; cnt++)
                    decDigits[cnt] = 0;

            }

            /*
             ** Put the pre-decimal portion of the number into the string
             */

            if (digitScale <= 0)
            {
                // No integer digits: the text starts "0." followed by two zeros per missing byte
                // of magnitude, and digitScale is reset to 0 so fraction bytes start at byte 1.
                stringVal[posStr++] = (byte)'0';
                stringVal[posStr++] = (byte)'.';

                while (digitScale++ < 0)
                {
                    stringVal[posStr++] = (byte)'0';
                    stringVal[posStr++] = (byte)'0';
                }

                digitScale = 0; /* leading zeros cleared out, when it encounters other digits */
            }

            else
            {

                // setdigit drops a leading zero from the first byte only, so byte 1 prints as "1"
                // rather than "01"; bytes past decNum print "00", and a '.' follows the last
                // integer byte.
                char setdigit = (char)1;
                for (cnt = 1; cnt < digitScale + 1; cnt++)
                {
                    if ((cnt) >= decNum)
                    {
                        stringVal[posStr++] = (byte)'0';
                        stringVal[posStr++] = (byte)'0';
                    }
                    else if (isNeg == 1)
                    {
                        int ii;
                        // For negatives each byte is subtracted from 99, except the final digit
                        // byte, which is subtracted from 100 to undo WriteNum's +1.
                        ii = (cnt + 1 < decNum) ? 99 : 100;

                        stringVal[posStr++] = (byte)((ii - decDigits[cnt]) / 10 + '0');
                        if (setdigit != 0)
                        {
                            if (stringVal[posStr - 1] == '0')
                                posStr--;
                            setdigit = (char)0;
                        }

                        stringVal[posStr++] = (byte)((ii - decDigits[cnt]) % 10 + '0');
                    }
                    else
                    {
                        stringVal[posStr++] = (byte)(decDigits[cnt] / 10 + '0');

                        if (setdigit != 0)
                        {
                            if (stringVal[posStr - 1] == '0')
                                posStr--;
                            setdigit = (char)0;
                        }

                        stringVal[posStr++] = (byte)(decDigits[cnt] % 10 + '0');
                    }

                    if ((cnt + 1) == (digitScale + 1))
                    {
                        stringVal[posStr++] = (byte)'.';
                    }
                }
            }

            /*
             ** Put the post-decimal portion of the number into the string
             */

            if (digitScale < decNum - 1)
            {
                // Fraction bytes print as two digits each, with the same 99 and 100 subtraction
                // for negatives.
                for (cnt = digitScale + 1; cnt < decNum; cnt++)
                {
                    if (isNeg == 1)
                    {
                        if (cnt + 1 < decNum)
                        {
                            stringVal[posStr++] = (byte)((99 - decDigits[cnt]) / 10 + '0');
                            stringVal[posStr++] = (byte)((99 - decDigits[cnt]) % 10 + '0');
                        }
                        else
                        {
                            stringVal[posStr++] = (byte)((100 - decDigits[cnt]) / 10 + '0');
                            stringVal[posStr++] = (byte)((100 - decDigits[cnt]) % 10 + '0');
                        }
                    }
                    else
                    { /* normal path */

                        stringVal[posStr++] = (byte)((ushort)(decDigits[cnt] / 10) + '0');
                        stringVal[posStr++] = (byte)((ushort)(decDigits[cnt] % 10) + '0');
                    }
                }
            }

            /*
             ** Trailing Zeros, null terminate and strip off excess zeros
             */
            stringVal[posStr++] = (byte)'0';
            // A trailing '0' and a zero terminator are appended so the scans below always find a
            // stopping byte.
            stringVal[posStr] = (byte)0;

            // With scale above 0 the text is cut to exactly scale digits after the '.', and a
            // terminator met on the way becomes '0'. Example: "123.450" with scale 2 gives
            // "123.45", with scale 4 "123.4500".
            if (scale > 0)
            {
                int j;
                for (j = posStr - 1; stringVal[j] != '.'; j--)
                {
                    // Do nothing
                }

                if (stringVal[j] == '.')
                {
                    posStr = j;
                    while (scale >= 0)
                    {
                        scale--;
                        posStr++;
                        if (stringVal[posStr] == 0)
                            stringVal[posStr] = (byte)'0';
                    }
                }
            }
            else
            {
                // Otherwise trailing zeros are stripped and a bare '.' is dropped too, so "-5.0"
                // becomes "-5".
                int j;
                for (j = posStr - 1; stringVal[j] == '0'; j--)
                {
                    // Do nothing
                }

                if (stringVal[j] == '.')
                    posStr = j;
                else
                    posStr = j + 1;
            }

            return System.Text.Encoding.ASCII.GetString(stringVal, 0, posStr);
        }


        /// <summary>
        /// Divisor that ReadString and ReadStringAsChars apply to the byte count to get a character
        /// count; it is public and writable, so changing it affects all later string reads.
        /// </summary>
        public static int c_CHAR_SZ = 1;
        static System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
    } // class FcSqlPacket


} // namespace
