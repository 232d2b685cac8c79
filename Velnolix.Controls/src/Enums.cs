/// <summary>
/// Whether a part of a control is shown.
/// </summary>
public enum Visibility
{
    Hide,
    Show
}

/// <summary>
/// Whether one or several items can be chosen.
/// </summary>
public enum Cardinality
{
    Single,
    Multiple
}
