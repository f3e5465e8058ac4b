using System.Drawing;
using System.Windows.Forms;

namespace vMailO365BackupMigration.TabControls
{
    /// <summary>
    /// The wizard's tab control: one page a step, the step names written across the tabs at its
    /// left.
    /// </summary>
    public class DotNetBarTabControl : TabControl
    {
        public DotNetBarTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, e.Bounds, e.Index == SelectedIndex ? Color.Black : Color.Gray,
                TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }
    }
}
