namespace Velnolix
{
    /// <summary>
    /// Filter on whether documents carry tags.
    /// </summary>
    public enum TagFilter
    {
        None,
        WithKeywords,
        WithoutKeywords
    }
}
