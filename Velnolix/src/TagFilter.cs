namespace Velnolix
{
    /// <summary>
    /// Filter on whether documents carry tags. All, IsTagged and IsUntagged are the same three
    /// filters under the names the controls use.
    /// </summary>
    public enum TagFilter
    {
        None,
        WithKeywords,
        WithoutKeywords,
        All = None,
        IsTagged = WithKeywords,
        IsUntagged = WithoutKeywords
    }
}
