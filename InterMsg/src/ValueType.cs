/*
 * Integer widths that ByteArray can read: byte, short and int.
 */
namespace InterMsg
{
    //ByteArray 读取的整数类型
    enum ValueType
    {
        BYTE,
        SHORT,
        INT
    }
}
