namespace Velnolix.Controls
{
    /// <summary>
    /// A list of documents whose selection other controls follow.
    /// </summary>
    public interface ITaggedFileList
    {
        event TaggedFileListDelegate SelectionChanged;
    }
}
