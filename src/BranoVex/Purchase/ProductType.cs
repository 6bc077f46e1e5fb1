/*
 * Kinds of purchasable product: chips (0) or premium currency (1).
 */
namespace BranoVex.Purchase
{
  public enum ProductType
  {
    CHIPS = 0,
    PREMIUM_CURRENCY = 1
  }
}
