using System;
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

        /// <summary>
        /// The wizard's workers ask controls of pages not yet shown whether a call needs the UI
        /// thread. Under Mono a control knows that only once its window exists, so every page's
        /// controls get their windows with the tab control's.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (TabPage page in TabPages)
            {
                CreateHandles(page);
            }
        }

        private static void CreateHandles(Control control)
        {
            IntPtr handle = control.Handle;
            foreach (Control child in control.Controls)
            {
                CreateHandles(child);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, e.Bounds, e.Index == SelectedIndex ? Color.Black : Color.Gray,
                TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }
    }
}
