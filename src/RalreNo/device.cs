/*
 * Enumerations for configuring a contactless reader: bit rates, frame sizes, ISO 14443 timing,
 * card addressing, UID and cascade levels, and key choice. Every enum here starts at zero and
 * counts up by one, so a member's integer value is an index, not the quantity its name gives.
 */
using System.Windows.Forms;
using DT100;

namespace RalreNo
{
    /// <summary>
    /// Framing synchronous reception frame format configuration
    /// </summary>
    public enum SpeedRx : int
    {
        /// <summary>
        /// 106 kb/s
        /// </summary>
        Spd_106Kb = 0,
        /// <summary>
        /// 212 kb/s
        /// </summary>
        Spd_212Kb,
        /// <summary>
        /// 424 kb/s
        /// </summary>
        Spd_424Kb,
        /// <summary>
        /// 848 kb/s
        /// </summary>
        Spd_848Kb
    };

    /// <summary>
    /// Framing synchronous transmit frame format configuration
    /// </summary>
    public enum SpeedTx : int
    {
        /// <summary>
        /// 106 kb/s
        /// </summary>
        Spd_106Kb = 0,
        /// <summary>
        /// 212 kb/s
        /// </summary>
        Spd_212Kb,
        /// <summary>
        /// 424 kb/s
        /// </summary>
        Spd_424Kb,
        /// <summary>
        /// 848 kb/s
        /// </summary>
        Spd_848Kb
    };

    /// <summary>
    /// Index into the frame-size ladder 16, 24, 32, 40, 48, 64, 96, 128, 256 bytes; Size64Bytes is
    /// 5, and Over256Bytes at 9 lies past the ladder.
    /// </summary>
    public enum FSD : int
    {
        Size16Bytes = 0,
        Size24Bytes,
        Size32Bytes,
        Size40Bytes,
        Size48Bytes,
        Size64Bytes,
        Size96Bytes,
        Size128Bytes,
        Size256Bytes,
        Over256Bytes
    };

    /// <summary>
    /// Values run 0 to 14 only, and each member's value equals the number in its name.
    /// </summary>
    public enum CID : int
    {
        ID0 = 0,
        ID1,
        ID2,
        ID3,
        ID4,
        ID5,
        ID6,
        ID7,
        ID8,
        ID9,
        ID10,
        ID11,
        ID12,
        ID13,
        ID14
    };

    /// <summary>
    /// Each step doubles the wait, so index n is about 302 us times 2^n: Wait_4832us is 4 (302 ×
    /// 16), and from Wait_154ms at 9 the names round to milliseconds.
    /// </summary>
    public enum FWT : int
    {
        Wait_302us = 0,
        Wait_604us,
        Wait_1208us,
        Wait_2416us,
        Wait_4832us,
        Wait_9664us,
        Wait_19328us,
        Wait_38656us,
        Wait_77312us,
        Wait_154ms,
        Wait_309ms,
        Wait_618ms,
        Wait_1236ms,
        Wait_2474ms,
        Wait_4949ms
    };

    /// <summary>
    /// Same doubling scale and indices as FWT, applied to the start-up frame guard time.
    /// </summary>
    public enum SFGT : int
    {
        Wait_302us = 0,
        Wait_604us,
        Wait_1208us,
        Wait_2416us,
        Wait_4832us,
        Wait_9664us,
        Wait_19328us,
        Wait_38656us,
        Wait_77312us,
        Wait_154ms,
        Wait_309ms,
        Wait_618ms,
        Wait_1236ms,
        Wait_2474ms,
        Wait_4949ms
    };

    public enum ReqMode : int
    {
        RequestCmd = 0,
        WakeupCmd
    };

    public enum SelectKey : int
    {
        KeyA = 0,
        KeyB
    };

    /// <summary>
    /// The divisor is 2 raised to the value, so DIV8 is 3.
    /// </summary>
    public enum DRI : int
    {
        DIV1 = 0,
        DIV2,
        DIV4,
        DIV8
    };

    /// <summary>
    /// Same coding as DRI.
    /// </summary>
    public enum DSI : int
    {
        DIV1 = 0,
        DIV2,
        DIV4,
        DIV8
    };

    public enum UIDSize : int
    {
        SingleLvl = 0,
        DoubleLvl,
        TripleLvl
    };

    public enum CollisionMarkValue : int
    {
        MaskZero = 0,
        MaskOne
    };

    /// <summary>
    /// Zero keeps the last timeout; values 1 to 10 mean 2^(n-1) ms, so Use8ms is 4 and Use512ms is
    /// 10, with Use1s following at 11.
    /// </summary>
    public enum TimeOutMode : int
    {
        UsePreviousTimeout = 0,
        Use1ms,
        Use2ms,
        Use4ms,
        Use8ms,
        Use16ms,
        Use32ms,
        Use64ms,
        Use128ms,
        Use256ms,
        Use512ms,
        Use1s
    };

    public enum Standard : int
    {
        ISO14443A = 0,
        ISO14443B,
        ISO15693,
        Felica
    };

    /// <summary>
    /// Both DefaultCascadeL1 (0) and CascadeL1 (1) name level 1; levels 2 and 3 sit at their own
    /// numbers.
    /// </summary>
    public enum CascadeLevel : int
    {
        DefaultCascadeL1 = 0,
        CascadeL1,
        CascadeL2,
        CascadeL3
    };

    public enum CDESMODE : int
    {
        EN = 0,
        DE
    }
}
