namespace CmnTools.Suice
{
    /// <summary>
    /// NO_SCOPE builds a new object for every request; SINGLETON builds one, eagerly at start.
    /// </summary>
    public enum Scope
    {
        NO_SCOPE,
        SINGLETON
    }
}
