using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Renderers
{
    /// <summary>
    /// Tool strip renderer for the menu, tool and status strips: the professional renderer with a
    /// light vertical gradient behind the strips.
    /// </summary>
    public class WindowsVistaRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            Rectangle r = e.AffectedBounds;
            if (r.Width <= 0 || r.Height <= 0) { base.OnRenderToolStripBackground(e); return; }
            using (LinearGradientBrush b = new LinearGradientBrush(r, Color.White, Color.FromArgb(218, 227, 240), LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(b, r);
            }
        }
    }
}
