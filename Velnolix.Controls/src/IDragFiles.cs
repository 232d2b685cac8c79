using System.Windows.Forms;

namespace Velnolix.Controls
{
    /// <summary>
    /// A control that takes dropped or pasted files.
    /// </summary>
    public interface IDragFiles
    {
        void DoDragDrop(object sender, DragEventArgs e);

        void DoDragEnter(object sender, DragEventArgs e);

        void DoKeyUp(object sender, KeyEventArgs e);
    }
}
