/*
 * Notification display styles with explicit codes: NORMAL is 0 and ADMIN is 1. RESERVED_1 to
 * RESERVED_27 take 2 to 28 and name no style.
 */
namespace BranoVex.Notification
{
  public enum NotificationStyle
  {
    NORMAL = 0,
    ADMIN = 1,
    RESERVED_1 = 2,
    RESERVED_2 = 3,
    RESERVED_3 = 4,
    RESERVED_4 = 5,
    RESERVED_5 = 6,
    RESERVED_6 = 7,
    RESERVED_7 = 8,
    RESERVED_8 = 9,
    RESERVED_9 = 10,
    RESERVED_10 = 11,
    RESERVED_11 = 12,
    RESERVED_12 = 13,
    RESERVED_13 = 14,
    RESERVED_14 = 15,
    RESERVED_15 = 16,
    RESERVED_16 = 17,
    RESERVED_17 = 18,
    RESERVED_18 = 19,
    RESERVED_19 = 20,
    RESERVED_20 = 21,
    RESERVED_21 = 22,
    RESERVED_22 = 23,
    RESERVED_23 = 24,
    RESERVED_24 = 25,
    RESERVED_25 = 26,
    RESERVED_26 = 27,
    RESERVED_27 = 28
  }
}
