/*
 * A plain enum, not Flags: codes run from 0 through 62 with no gaps or duplicates, so values are
 * compared rather than combined.
 */
namespace TorraTra.Isam
{
    public enum ENCRYPTION
    {
        /// <summary>
        /// The AES entries take 60 to 62, directly after ENCRV at 59.
        /// </summary>
        AES16 = 60,
        AES24 = 0x3d,
        AES32 = 0x3e,
        /// <summary>
        /// Each BLF code equals its suffix plus two, from BLF8 = 10 to BLF56 = 58; for example,
        /// BLF20 = 0x16 = 22.
        /// </summary>
        BLF10 = 12,
        BLF11 = 13,
        BLF12 = 14,
        BLF13 = 15,
        BLF14 = 0x10,
        BLF15 = 0x11,
        BLF16 = 0x12,
        BLF17 = 0x13,
        BLF18 = 20,
        BLF19 = 0x15,
        BLF20 = 0x16,
        BLF21 = 0x17,
        BLF22 = 0x18,
        BLF23 = 0x19,
        BLF24 = 0x1a,
        BLF25 = 0x1b,
        BLF26 = 0x1c,
        BLF27 = 0x1d,
        BLF28 = 30,
        BLF29 = 0x1f,
        BLF30 = 0x20,
        BLF31 = 0x21,
        BLF32 = 0x22,
        BLF33 = 0x23,
        BLF34 = 0x24,
        BLF35 = 0x25,
        BLF36 = 0x26,
        BLF37 = 0x27,
        BLF38 = 40,
        BLF39 = 0x29,
        BLF40 = 0x2a,
        BLF41 = 0x2b,
        BLF42 = 0x2c,
        BLF43 = 0x2d,
        BLF44 = 0x2e,
        BLF45 = 0x2f,
        BLF46 = 0x30,
        BLF47 = 0x31,
        BLF48 = 50,
        BLF49 = 0x33,
        BLF50 = 0x34,
        BLF51 = 0x35,
        BLF52 = 0x36,
        BLF53 = 0x37,
        BLF54 = 0x38,
        BLF55 = 0x39,
        BLF56 = 0x3a,
        BLF8 = 10,
        BLF9 = 11,
        DES16 = 2,
        DES24 = 3,
        DES8 = 1,
        /// <summary>
        /// ENCR is zero, so default(ENCRYPTION) and an unset field both read as ENCR.
        /// </summary>
        ENCR = 0,
        ENCRV = 0x3b,
        RIJ16 = 7,
        RIJ24 = 8,
        RIJ32 = 9,
        TWF16 = 4,
        TWF24 = 5,
        TWF32 = 6
    }
}
