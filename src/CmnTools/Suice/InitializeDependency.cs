namespace CmnTools.Suice
{
    /// <summary>
    /// Initialize is called once the object and its injected fields are set, after the objects it
    /// depends on are initialized.
    /// </summary>
    public interface InitializeDependency
    {
        void Initialize();
    }
}
