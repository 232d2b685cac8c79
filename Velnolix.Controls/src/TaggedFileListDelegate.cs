/*
 * Signature of ITaggedFileList.SelectionChanged, carrying the newly selected Document.
 */
namespace Velnolix.Controls
{
    public delegate void TaggedFileListDelegate(object sender, DocumentEventArgs e);
}
