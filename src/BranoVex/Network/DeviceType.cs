/*
 * Device platform codes 0 to 12; only 0 to 2 name a platform, and the rest are reserved.
 */
namespace BranoVex.Network
{
  public enum DeviceType
  {
    ANDROID = 0,
    IOS = 1,
    FLASH_WEB = 2,
    RESERVED_1 = 3,
    RESERVED_2 = 4,
    RESERVED_3 = 5,
    RESERVED_4 = 6,
    RESERVED_5 = 7,
    RESERVED_6 = 8,
    RESERVED_7 = 9,
    RESERVED_8 = 10,
    RESERVED_9 = 11,
    RESERVED_10 = 12
  }
}
