/*
 * Languages accepted by SetLocalization; en is the only member, with value zero.
 */
namespace BranoVex.Localization
{
  public enum LocalizationType
  {
    en,
  }
}
