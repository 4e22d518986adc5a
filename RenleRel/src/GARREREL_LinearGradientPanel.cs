using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RenleRel
{
    /// <summary>A panel whose background runs from Color1 to Color2 in GradientMode.</summary>
    public class GARREREL_LinearGradientPanel : Panel
    {
        private Color _color1 = Color.White;
        private Color _color2 = Color.White;
        private LinearGradientMode _gradientMode = LinearGradientMode.Horizontal;

        public GARREREL_LinearGradientPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public Color Color1 { get => _color1; set { _color1 = value; Invalidate(); } }

        public Color Color2 { get => _color2; set { _color2 = value; Invalidate(); } }

        public LinearGradientMode GradientMode { get => _gradientMode; set { _gradientMode = value; Invalidate(); } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // A gradient brush cannot be built on an empty rectangle, so a panel not yet laid out
            // paints nothing.
            if (ClientRectangle.Width == 0 || ClientRectangle.Height == 0) return;
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, Color1, Color2, GradientMode))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }
}
