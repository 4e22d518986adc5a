using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenleRel
{
    /// <summary>
    /// A flat button filled with NormalColor, MouseEnterColor or MouseDownColor by mouse state,
    /// with ButtonImage drawn at ImageLocation in ImageSize (no image draws none).
    /// </summary>
    public class GARREREL_FlatStyleButton : Control
    {
        private Image _buttonImage;
        private Point _imageLocation;
        private Size _imageSize;
        private Color _normalColor = Color.Transparent;
        private Color _mouseEnterColor = Color.LightGray;
        private Color _mouseDownColor = Color.Gray;
        private bool _mouseEnter;
        private bool _mouseDown;

        public GARREREL_FlatStyleButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Image ButtonImage { get => _buttonImage; set { _buttonImage = value; Invalidate(); } }

        public Point ImageLocation { get => _imageLocation; set { _imageLocation = value; Invalidate(); } }

        public Size ImageSize { get => _imageSize; set { _imageSize = value; Invalidate(); } }

        public Color NormalColor { get => _normalColor; set { _normalColor = value; Invalidate(); } }

        public Color MouseEnterColor { get => _mouseEnterColor; set { _mouseEnterColor = value; Invalidate(); } }

        public Color MouseDownColor { get => _mouseDownColor; set { _mouseDownColor = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color color = _mouseDown ? MouseDownColor : _mouseEnter ? MouseEnterColor : NormalColor;
            using (SolidBrush brush = new SolidBrush(color))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            if (ButtonImage != null)
            {
                e.Graphics.DrawImage(ButtonImage, new Rectangle(ImageLocation, ImageSize));
            }
            base.OnPaint(e);
        }

        protected override void OnMouseEnter(EventArgs e) { _mouseEnter = true; Invalidate(); base.OnMouseEnter(e); }

        protected override void OnMouseLeave(EventArgs e) { _mouseEnter = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnMouseDown(MouseEventArgs e) { _mouseDown = true; Invalidate(); base.OnMouseDown(e); }

        protected override void OnMouseUp(MouseEventArgs e) { _mouseDown = false; Invalidate(); base.OnMouseUp(e); }
    }
}
