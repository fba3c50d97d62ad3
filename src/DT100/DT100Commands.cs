/*
 * Defines byte codes for a reader's command protocol, grouped into structs that hold only
 * constants. A category constant picks a command family and a constant from the matching struct
 * picks the operation, so a command byte has no meaning without its category. Values overlap
 * freely between groups: 0x01, for example, is SET_MODULE, CET632_FUNCTION, CET5577,
 * MODULE_TRANSFER, LF_Module and READ. Because the members are const, each use is compiled into
 * the caller as a literal.
 */
namespace DT100
{
    /// <summary>
    /// Operations under the board-control category, numbered 0x01 to 0x04 with no gap.
    /// </summary>
    public struct BOARD_CONTROL_CMD
    {
        public const byte SET_MODULE = 0x01;
        public const byte GET_MODULE = 0x02;
        public const byte LED_CONTROL = 0x03;
        public const byte BUZZER_CONTROL = 0x04;
    }

    /// <summary>
    /// Top-level CET632 categories; ISO14443A at 0x0A and ISO15693 at 0x0D echo the A_ and D_
    /// prefixes on the names in ISO14443A_CMD and ISO15693_Cmd.
    /// </summary>
    public struct CET632_Cmd_Category
    {
        public const byte GENERNAL_READER_FUNCTION = 0x00;
        public const byte CET632_FUNCTION = 0x01;
        public const byte ISO14443A = 0x0A;
        public const byte ISO14443B = 0x0B;
        public const byte ISO15693 = 0x0D;
        public const byte NFC_FUNCTION = 0xFC;
        public const byte LICENSE_CATEGORY = 0x30;
    }

    public struct CET632_FUNCTION_CMD
    {
        public const byte READ_REG_CET632 = 0x21;
        public const byte WRITE_REG_CET632 = 0x22;
        public const byte TURN_RF_FIELD_ON = 0x30;
        public const byte TURN_RF_FIELD_OFF = 0x31;
    }

    /// <summary>
    /// Card-family categories numbered 0x00 to 0x0A in sequence; BOARDCONTROL here is 0x00 while
    /// DT100_Cmd_Category uses 0x02, so the two category tables cannot stand in for each other.
    /// </summary>
    public struct D10_Cmd_Category
    {
        public const byte BOARDCONTROL = 0x00;
        public const byte CET5577 = 0x01;
        public const byte CET5580 = 0x02;
        public const byte EM4305 = 0x03;
        public const byte ID = 0x04;
        public const byte EL8265 = 0x05;
        public const byte HITAGU = 0x06;
        public const byte ALLCARDID = 0x07;
        public const byte NC = 0x08;
        public const byte NOVOIDSERIES = 0x09;
        public const byte KERI = 0x0A;
    }

    public struct DT100_Cmd_Category
    {
        public const byte MODULE_TRANSFER = 0x01;
        public const byte BOARD_CONTROL = 0x02;
    }

    public struct GENERAL_READER_FUNCTION_CMD
    {
        public const byte GetFirewareVersion = 0xEA;
        public const byte CHANGE_DISPLAY = 0xCD;
    }

    /// <summary>
    /// Codes are banded by kind: 0x00-0x02 reader configuration, 0x10-0x16 single activation steps,
    /// 0x30-0x38 key, block and value operations, 0xA0-0xA5 combined sequences, 0xB0 request
    /// through select, and 0xC0-0xC2 transparent exchanges.
    /// </summary>
    public struct ISO14443A_CMD
    {
        public const byte A_Config_ISO14443A = 0x00;
        public const byte A_Config_Speed_Reader = 0x01;
        public const byte A_Get_Speed_Reader = 0x02;
        public const byte A_Request = 0x10;
        public const byte A_WakeUp = 0x11;
        public const byte A_Anticoll = 0x12;
        public const byte A_Select = 0x13;
        public const byte A_Halt = 0x14;
        public const byte A_RATS = 0x15;
        public const byte A_PPS = 0x16;
        public const byte A_Loadkey = 0x30;
        public const byte A_LoadkeyE2 = 0x31;
        public const byte A_Authentication = 0x32;
        public const byte A_Read_Block = 0x33;
        public const byte A_Write_Block = 0x34;
        public const byte A_Increment = 0x35;
        public const byte A_Decrement = 0x36;
        public const byte A_Restore = 0x37;
        public const byte A_Transfer = 0x38;
        public const byte A_Req_Anti_Sel_Loadkey_Authen = 0xA0;
        public const byte A_Req_Anti_Sel_Loadkey_Authen_Read = 0xA1;
        public const byte A_Req_Anti_Sel_Loadkey_Authen_Write = 0xA2;
        public const byte A_Increment_Transfer = 0xA3;
        public const byte A_Decrement_Transfer = 0xA4;
        public const byte A_Restore_Transfer = 0xA5;
        public const byte A_Req_Anti_Sel = 0xB0;
        public const byte A_Transparent_With_CRC = 0xC0;
        public const byte A_Transparent_Without_CRC = 0xC1;
        public const byte Transparent_With_TXCRC_formifare = 0xC2;
    }

    /// <summary>
    /// A subset of ISO14443A_CMD under other names; each value equals the code of the matching
    /// ISO14443A_CMD member, so either struct yields the same byte.
    /// </summary>
    public struct ISO14443A_MIFARE_Cmd
    {
        public const byte A_Config_Reader_43A = 0x00;
        public const byte A_Halt = 0x14;
        public const byte A_Req_Anti_Sel_LoadKey_Authent_Rd = 0xA1;
        public const byte A_Req_Anti_Sel_LoadKey_Authent_Wr = 0xA2;
        public const byte A_Req_Anti_Sel = 0xB0;
        public const byte A_Transparent_With_CRC = 0xC0;
    }

    /// <summary>
    /// ISO15693 codes; 0x3E and 0x3F form a write and read pair for the same OTP area.
    /// </summary>
    public struct ISO15693_Cmd
    {
        public const byte D_Config_ISO15693 = 0x00;
        public const byte D_Inventory_1_Slot = 0x10;
        public const byte Read_Single_Block = 0x13;
        public const byte Write_Single_Block = 0x14;
        public const byte D_Write_OTP_UID_SIC = 0x3E;
        public const byte D_Read_OTP_UID_SIC = 0x3F;
    }

    /// <summary>
    /// License operations numbered 0x00 to 0x05 without gaps.
    /// </summary>
    public struct LICENSE_CMD
    {
        public const byte GET_REMAIN = 0x00;
        public const byte GENERATE_KEY = 0x01;
        public const byte UPDATE_PURCHASE = 0x02;
        public const byte CLEAR_ALL_LICENSE = 0x03;
        public const byte GENERATE_LICENSE = 0x04;
        public const byte CHANGE_KEY_0 = 0x05;
    }

    /// <summary>
    /// Chooses the low-frequency or high-frequency module as the target of a module transfer.
    /// </summary>
    public struct Module_Transfer_Cmd
    {
        public const byte LF_Module = 0x01;
        public const byte HF_Module = 0x02;
    }

    public struct NFC_FUNCTION
    {
        public const byte READ = 0x01;
        public const byte WRITE = 0x02;
        public const byte NFC_FORMAT = 0x03;
        public const byte NFC_LOCK = 0x04;
    }
}
