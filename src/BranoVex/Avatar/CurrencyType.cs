/*
 * Lists the two currency kinds that IAvatarData uses for avatar prices.
 */
namespace BranoVex.Avatar
{
    public enum CurrencyType
    {
        CHIPS,
        GOLD
    }
}
