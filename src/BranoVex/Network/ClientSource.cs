/*
 * Client origin identifiers with explicit codes 0 to 23, so each value stays fixed on the wire.
 * RESERVED_10 through RESERVED_20 take 13 to 23 and name no channel.
 */
namespace BranoVex.Network
{
  public enum ClientSource
  {
    APPLE_STORE = 0,
    GOOGLE_PLAY = 1,
    SAMSUNG_STORE = 2,
    AMAZON = 3,
    MICROMAX = 4,
    FLASH = 5,
    FINESSE = 6,
    KARBONN = 7,
    IBALL = 8,
    INTEX = 9,
    UC_WEB = 10,
    GOOGLE_PLAY_TP_STAR = 11,
    ZAPAK = 12,
    RESERVED_10 = 13,
    RESERVED_11 = 14,
    RESERVED_12 = 15,
    RESERVED_13 = 16,
    RESERVED_14 = 17,
    RESERVED_15 = 18,
    RESERVED_16 = 19,
    RESERVED_17 = 20,
    RESERVED_18 = 21,
    RESERVED_19 = 22,
    RESERVED_20 = 23
  }
}
