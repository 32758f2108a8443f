/*
 * Keeps a growable byte buffer that appends typed values at its end and reads them back from a
 * separate cursor. It has a switchable byte order and can zlib-compress its whole content in
 * place. Every write ends in AddRange, which reallocates the array to fit the new bytes, and no
 * write moves position. Reads start at position and advance it past what they consumed. The shared
 * _endian field drives both directions: when it is not little-endian, integer reads reverse the
 * value's bytes, and writes and strings are swapped in four-byte groups by EndianData.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ComponentAce.Compression.Libs.zlib;

namespace InterMsg
{
    //数据封装与解封工具
    public class ByteArray
    {
        // 储存字节数据
        public byte[] bytes;

        //索引
        public int position = 0;

        /// <summary>
        /// 字节序字段
        /// </summary>
        private Endian _endian = Endian.LITTLE_ENDIAN;

        /// <summary>
        /// Starts empty, little-endian and at position 0; an existing array is wrapped through the
        /// implicit conversion instead.
        /// </summary>
        public ByteArray()
        {
            bytes = new byte[0];
        }

        /// <summary>
        /// Byte access that ignores position and byte order. Reads outside 0..length-1 return 0.
        /// Writing past the end first grows the buffer and zero-fills the gap, so setting index 5
        /// on a 2-byte buffer makes it 6 bytes long with bytes 2 to 4 left at 0. Writes to negative
        /// indexes are ignored.
        /// </summary>
        public byte this[int index]
        {
            get
            {
                return index >= 0 && index < length ? bytes[index] : (byte)0;
            }
            set
            {
                if (index >= length)
                    length = index + 1;

                if (index >= 0)
                    bytes[index] = value; 
            }
        }

        /// <summary>
        /// Wraps the given array itself, not a copy, so indexer writes land in the caller's array
        /// until a resize swaps in a new one; the result starts at position 0 and little-endian.
        /// </summary>
        public static implicit operator ByteArray(byte[] bytes)
        {
            ByteArray array = new ByteArray();
            array.bytes = bytes;
            return array;
        }

        /// <summary>
        /// Reads a signed 16-bit integer from the byte stream.
        /// </summary>
        public int readShort()
        {
            // The offset argument is the index of the value's last byte relative to position, one
            // less than its size, so this reads two bytes and sign-extends them from 16 bits.
            return ReadData(1, ValueType.SHORT);
        }

        /// <summary>
        /// 从字节流中读取带符号的 32 位整数。
        /// </summary>
        public int readInt()
        {
            // Offset 3 means four bytes, read the same way as readShort.
            return ReadData(3, ValueType.INT);
        }

        /// <summary>
        /// 从字节流中读取带符号的字节
        /// </summary>
        public int readByte()
        {
            // Returns the raw byte as a value from 0 to 255, with no sign extension.
            return ReadData(0, ValueType.BYTE);
        }

        /// <summary>
        /// 从字节数组对象中读取 length 参数指定的数据字节数。
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="length">要读取的字节数。默认值 0 导致从当前位置读取所有可用的数据。</param>
        public void readBytes(out ByteArray _bytes, int length)
        {
            // Offset 0 reads from the current position; a length of 0 or less takes every
            // remaining byte.
            readBytes(out _bytes, 0, length);
        }

        /// <summary>
        /// 
        /// 从字节流中读取数据字节序列，并将这些字节写入参数指定的字节数组中，指定要开始读取的 offset，并指定读取的长度
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offset"></param>
        /// <param name="length">要读取的字节数。默认值 0 导致从当前位置读取所有可用的数据。</param>
        public void readBytes(out ByteArray _bytes, int offset, int length)
        {
            // A non-positive length means everything after position plus offset, and any request
            // is then clamped so it stops at the buffer's end.
            length = length <= 0 ? this.length - position - offset : length;
            length = ((length + position + offset) > this.length) ? (this.length - offset - position) : length;
            byte[] temp = new byte[length];

            // offset grows with each copied byte, so after the loop it equals the original offset
            // plus the copied count, and the position update skips both. Example: position 2,
            // offset 1 and length 3 on a 10-byte buffer copies bytes 3, 4 and 5 and leaves
            // position at 6.
            while (length > 0)
            {
                byte byteValue = bytes[position + offset];
                temp[temp.Length - length] = byteValue;
                ++offset;
                --length;
            }

            position += offset;
            _bytes = temp;
        }

        /// <summary>
        /// 从字节流中读取一个指定编码的字符串
        /// </summary>
        /// <param name="length">要读取的字节数/length-position of</param>
        /// <param name="charSet">采用的编码</param>
        public string readMultiByte(int length, string charSet)
        {
            byte[] byteArray = bytes;
            #region 不超过自身读的长度
            // Clamps the request so it never reads past the last byte.
            length = ((length + position) > this.length) ? this.length - position : length;
            #endregion

            // With a non-little-endian order the string is decoded from a copy of the entire
            // buffer swapped in four-byte groups counted from index 0, not from position; position
            // then indexes into that copy.
            byteArray = (_endian != Endian.LITTLE_ENDIAN) ? EndianData(this.length, bytes) : bytes;

            // Encoding.GetEncoding throws for an unknown charset name, and position is then left
            // unchanged.
            string stringValue = Encoding.GetEncoding(charSet).GetString(byteArray, position, length);

            position += length;

            return stringValue;
        }

        /// <summary>
        /// 从字节流中读取一个无符号的 16 位整数
        /// </summary>
        public uint readUnsignedShort()
        {
            // Same bytes as readShort but without sign extension, so two 0xFF bytes come back as
            // 65535.
            return UReadData(1, ValueType.SHORT);
        }

        /// <summary>
        /// 从字节流中读取一个无符号的 32 位整数
        /// </summary>
        public uint readUnsignedInt()
        {
            // Same bytes as readInt but converted as unsigned.
            return UReadData(3, ValueType.INT);
        }
        /// <summary>
        /// Keeps only the low 8 bits of num, so 300 is stored as 44.
        /// </summary>
        public void writeByte(int num)
        {
            byte[] byteValue = new byte[1];
            byteValue[0] = (byte)num;
            WriteData(byteValue, 1);
        }

        /// <summary>
        /// 在字节流中写入一个带符号的 16 位整数
        /// </summary>
        /// <param name="num"></param>
        public void writeShort(int num)
        {
            // The cast keeps the low 16 bits; BitConverter emits the machine's native order, and
            // WriteData reverses the two bytes when the order is not little-endian.
            WriteData(BitConverter.GetBytes((short)num), 2);
        }

        /// <summary>
        /// 在字节流中写入一个带符号的 32 位整数 
        /// </summary>
        /// <param name="num"></param>
        public void writeInt(int num)
        {
            // Four bytes from BitConverter, reversed as one group by WriteData when the order is
            // not little-endian.
            WriteData(BitConverter.GetBytes(num), 4);
        }
        
        /// <summary>
        /// 在字节流中写入一个无符号的 32 位整数
        /// </summary>
        /// <param name="num"></param>
        public void writeUnsignedInt(UInt32 num)
        {
            WriteData(BitConverter.GetBytes(num), 4);
        }

        /// <summary>
        /// 将指定 byte 数组中的字节序列写入字节流
        /// </summary>
        /// <param name="data"></param>
        public void writeBytes(ByteArray data)
        {
            // Appends every byte of data.
            writeBytes(data, 0, 0);
        }

        /// <summary>
        /// 将指定 byte 数组中的字节序列写入字节流
        /// </summary>
        /// <param name="data"></param>
        /// <param name="offset">从零开始的索引，表示在 byte 数组中开始写入的位置。默认为数组的前字节。</param>
        public void writeBytes(ByteArray data, int offset)
        {
            writeBytes(data, offset, 0);
        }

        /// <summary>
        /// 将指定 byte 数组中的字节序列写入字节流中
        /// </summary>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        public void writeBytes(ByteArray data, int offset, int length)
        {
            // A non-positive length copies from offset to the end of data, and longer requests are
            // clamped to data's end. Bytes come through data's indexer, so indexes outside data
            // yield 0.
            length = (length <= 0) ? data.length - offset : length;
            length = ((length + offset) > data.length) ? data.length - offset : length;

            byte[] bytestr = new byte[length];
            for (int i = offset; i < offset + length; i++)
            {
                bytestr[i - offset] = data[i];
            }

            // Appended as-is: unlike WriteData, no byte-order conversion is applied, and position
            // does not move.
            AddRange(bytestr);
        }

        /// <summary>
        /// 在字节流中写入指定编码的字符串
        /// </summary>
        /// <param name="value"></param>
        /// <param name="charSet">采用的编码</param>
        public void writeMultiByte(string value, string charSet)
        {
            // The encoded bytes pass through WriteData, so with a non-little-endian order they are
            // stored swapped in four-byte groups; six bytes a b c d e f are stored as d c b a f e.
            byte[] bytestr = Encoding.GetEncoding(charSet).GetBytes(value);
            WriteData(bytestr, bytestr.Length);
        }

        /// <summary>
        /// 使用 zlib 压缩算法将整个字节数组压缩
        /// </summary>
        public void compress()
        {
            // Compresses the whole buffer regardless of position and leaves position on the last
            // byte.
            CompressAndUncompress(true);
        }

        /// <summary>
        /// 使用 zlib 解压缩算法对压缩的字节数组进行解压缩
        /// </summary>
        public void uncompress()
        {
            // Replaces the buffer with its inflated form and resets position to 0.
            CompressAndUncompress(false);
        }

        /// <summary>
        /// 用来修改或读取数据的字节顺序
        /// </summary>
        public Endian endian
        {
            get
            {
                return _endian;
            }
            set
            {
                // Changing the order rewrites every stored byte through EndianData. Since that
                // only swaps fixed groups, switching back restores the original layout. Assigning
                // the current value leaves the bytes alone.
                bytes = (_endian != value) ? EndianData(length, bytes) : bytes;
                _endian = value;
            }
        }

        /// <summary>
        /// 字节流的长度
        /// </summary>
        public int length
        {
            get
            {
                return bytes.Length;
            }
            set
            {
                // Resizing keeps the leading bytes, zero-fills any growth and drops the tail when
                // shrinking. Position is not adjusted, so it can end up past the end.
                if (bytes.Length != value)
                {
                    NewBytes(value);
                }
            }
        }

        //#####################################################################################
        /// <summary>
        /// 覆盖数据流
        /// </summary>
        /// <param name="length"></param>
        private void NewBytes(int length)
        {
            // Allocates a fresh array and copies as much of the old content as fits, so every
            // resize costs a full copy.
            byte[] newBytes = new byte[length];
            if (length > 0)
                Array.Copy(bytes, newBytes, Math.Min(length, bytes.Length));
            bytes = newBytes;
        }

        /// <summary>
        /// 追加数据数组
        /// </summary>
        /// <param name="byteValue"></param>
        private void AddRange(byte[] byteValue)
        {
            // The old length is captured before resizing because the new bytes go right after it.
            // Each call reallocates, so the buffer is copied once per appended value.
            int length = this.length;

            NewBytes(length + byteValue.Length);

            for (int i = 0; i < byteValue.Length; i++)
            {
                bytes[i + length] = byteValue[i];
            }
        }

        /// <summary>
        /// 写入一个数据
        /// </summary>
        /// <param name="byteValue">写入值数据</param>
        /// <param name="length">写入值的长度</param>
        private void WriteData(byte[] byteValue, int length)
        {
            // length limits how many bytes EndianData returns; every caller passes the full size
            // of byteValue.
            byteValue = (_endian != Endian.LITTLE_ENDIAN) ? EndianData(length, byteValue) : byteValue;

            AddRange(byteValue);
        }

        /// <summary>
        /// 读取一个整数的数据
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private int ReadData(int offset, ValueType type)
        {
            byte[] byteValue = bytes;
            int intValue = 0;

            // The value's last byte sits at position plus offset, so all offset+1 bytes must be
            // present; otherwise the result is 0 and position stays put.
            if (position + offset < byteValue.Length)
            {
                int index = 0;
                // For a non-little-endian order, Reversal copies just this value's bytes in
                // reverse so BitConverter reads from index 0. Example: bytes 00 01 at position 0
                // read as a short become 01 00, which is 1 on a little-endian machine.
                byteValue = (_endian != Endian.LITTLE_ENDIAN) ? Reversal(position, offset, bytes).ToArray() : bytes;
                
                index = (_endian != Endian.LITTLE_ENDIAN) ? 0 : position;

                switch (type)
                {
                    case ValueType.BYTE:
                        intValue = System.Convert.ToByte(byteValue[index]);
                        break;
                    case ValueType.SHORT:
                        intValue = BitConverter.ToInt16(byteValue, index);
                        break;
                    case ValueType.INT:
                        intValue = BitConverter.ToInt32(byteValue, index);
                        break;
                    // Any other type returns 0 without advancing.
                    default:
                        return intValue;
                }

                // Advances by the value's size, offset plus one.
                position += (offset + 1);
            }

            return intValue;
        }

        /// <summary>
        /// 读取一个无符号整数的数据
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private UInt32 UReadData(int offset, ValueType type)
        {
            byte[] byteValue = bytes;
            UInt32 intValue = 0;

            // Same bounds check, reversal and advance as ReadData; only the conversion is
            // unsigned.
            if (position + offset < byteValue.Length)
            {
                int index = 0;
                byteValue = (_endian != Endian.LITTLE_ENDIAN) ? Reversal(position, offset, bytes).ToArray() : bytes;
                
                index = (_endian != Endian.LITTLE_ENDIAN) ? 0 : position;

                switch (type)
                {

                    case ValueType.SHORT:
                        intValue = BitConverter.ToUInt16(byteValue, index);
                        break;
                    case ValueType.INT:
                        intValue = BitConverter.ToUInt32(byteValue, index);
                        break;
                    case ValueType.BYTE:
                        intValue = System.Convert.ToByte(byteValue[index]);
                        break;
                    default:
                        return intValue;
                }

                position += (offset + 1);
            }
            return intValue;
        }

        /// <summary>
        /// 按四字节分组反转字节序
        /// </summary>
        /// <param name="length">转换数据的长度</param>
        /// <param name="bytes">要转换的字节序</param>
        /// <returns>转换后的字节序</returns>
        private byte[] EndianData(int length, byte[] bytes)
        {
            List<byte> tmpArray = new List<byte>();
            // Each full group of four bytes is reversed, then the remaining one to three bytes are
            // reversed as one group; for length 6, indexes 0 to 5 come out in the order 3 2 1 0 5
            // 4.
            int groupCount = length / 4;
            int remain = length % 4;
            for (int i = 0; i < groupCount; ++i)
            {
                tmpArray.Add(bytes[i * 4 + 3]);
                tmpArray.Add(bytes[i * 4 + 2]);
                tmpArray.Add(bytes[i * 4 + 1]);
                tmpArray.Add(bytes[i * 4]);
            }

            for (int i = 0; i < remain; ++i)
            {
                tmpArray.Add(bytes[groupCount * 4 + remain - i - 1]);
            }

            return tmpArray.ToArray();
        }

        /// <summary>
        /// 分割数据并反转
        /// </summary>
        /// <param name="position">据的起始位置</param>
        /// <param name="length">分割数据符合大端的数据长度</param>
        /// <param name="bytes">分割前的字节序</param>
        /// <returns>分割后的字节序</returns>
        public List<byte> Reversal(int position, int length, byte[] bytes)
        {
            // Returns length+1 bytes, from position+length down to position; position 4 and length
            // 3 yield bytes 7, 6, 5, 4.
            List<byte> tmpArray = new List<byte>();

            for (int i = position + length; i >= position; i--)
            {
                byte byteValue = bytes[i];
                tmpArray.Add(byteValue);
            }

            return tmpArray;
        }

        void CopyStream(Stream input, Stream output)
        {
            // Copies in 1024-byte chunks until Read returns 0, then flushes the output.
            byte[] bytes = new byte[1024];
            int len;
            while ((len = input.Read(bytes, 0, bytes.Length)) > 0)
            {
                output.Write(bytes, 0, len);
            }
            output.Flush();
        }

        void CompressAndUncompress(bool compress)
        {
            try
            {
                using (System.IO.MemoryStream inStream = new System.IO.MemoryStream(bytes))
                {
                    MemoryStream outStream = new MemoryStream();
                    ZOutputStream outZStream;
                    // A ZOutputStream built without a level inflates what is written to it; with
                    // Z_DEFAULT_COMPRESSION it deflates.
                    if (!compress)
                    {
                        outZStream = new ZOutputStream(outStream);
                    }
                    else
                    {
                        outZStream = new ZOutputStream(outStream, zlibConst.Z_DEFAULT_COMPRESSION);
                    }

                    CopyStream(inStream, outZStream);
                    // Closing the zlib stream first finishes its output into outStream, whose
                    // ToArray still works after outStream is closed.
                    outZStream.Close();
                    outStream.Close();

                    bytes = outStream.ToArray();
                }
            }
            catch (Exception)
            {
                // On any failure the buffer keeps its previous content and only a debug message is
                // emitted; the position reset below still runs.
                InterClientEvent.debug("Error");
            }

            if (compress)
            {
                // If the buffer is empty here, position becomes -1.
                position = length - 1;
            }
            else
            {
                position = 0;
            }
        }
        //#####################################################################################
    }
}
