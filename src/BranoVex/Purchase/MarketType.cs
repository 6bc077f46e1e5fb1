/*
 * Payment market identifiers with explicit codes 0 to 14; RESERVED_3 through RESERVED_10 take 7 to
 * 14.
 */
namespace BranoVex.Purchase
{
  public enum MarketType
  {
    GOOGLE_APP_STORE = 0,
    APPLE_APP_STORE = 1,
    DIRECPAY = 2,
    BOKUPAY = 3,
    FACEBOOK = 4,
    UC_WEB = 5,
    POKKT = 6,
    RESERVED_3 = 7,
    RESERVED_4 = 8,
    RESERVED_5 = 9,
    RESERVED_6 = 10,
    RESERVED_7 = 11,
    RESERVED_8 = 12,
    RESERVED_9 = 13,
    RESERVED_10 = 14
  }
}
