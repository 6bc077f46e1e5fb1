namespace BranoVex.Util
{
    /// <summary>
    /// Countries by their ISO 3166 letters, valued by the ISO numeric code. Unknown countries fall
    /// back to IN.
    /// </summary>
    public enum CountryCode : short
    {
        IN = 356
    }
}
