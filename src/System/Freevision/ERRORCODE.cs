/*
 * Byte-sized result codes where Error_No (0) means success and nonzero values name failures.
 */
namespace System.Freevision
{
    public enum ERRORCODE : byte
    {
        Error_No = 0x00,
        Error_CRC = 0x01,
        Error_Flash = 0x02,
        Error_Param = 0x03,
        Error_TimeOut = 0x04,
        Error_All = 0xFF
    }
}
