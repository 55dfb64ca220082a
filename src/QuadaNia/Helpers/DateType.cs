namespace QuadaNia.Helpers
{
    /// <summary>
    /// The unit TimeHelper counts in.
    /// </summary>
    public enum DateType
    {
        Second
    }
}
