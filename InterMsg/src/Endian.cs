/*
 * The two byte orders: little endian and big endian.
 */
namespace InterMsg
{
    //字节序
    public enum Endian
    {
        LITTLE_ENDIAN,
        BIG_ENDIAN
    }
}
