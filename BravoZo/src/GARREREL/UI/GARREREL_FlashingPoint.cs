/*
 * Draws a round dot that blinks: a Windows Forms timer flips a lit flag on each tick and repaints,
 * and the paint handler fills an ellipse the size of the control only while blinking is on and the
 * flag is set. ForeColor, FlashingInterval and Enabled each feed the brush or the timer, and each
 * returns early when the new value equals the current one. The control creates the brush and timer
 * itself and releases both in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GARREREL.UI
{
    public class GARREREL_FlashingPoint : UserControl
    {
        private Color _foreColor = Color.DarkOrange;

        [Category(@"自定义属性")]
        [DefaultValue("DarkOrange")]
        [Description(@"设置控件绘制颜色")]
        public override Color ForeColor
        {
            get => _foreColor;
            set
            {
                if (value == _foreColor) return;
                _foreColor = value;
                // A new brush replaces the old one, which is disposed, and painting picks up the
                // new color right away.
                _brush.Dispose();
                _brush = new SolidBrush(value);
                Invalidate();
            }
        }
        
        /// <summary>
        /// Milliseconds between toggles, handed straight to the timer, which throws for values
        /// below 1. A full on-off blink takes twice this, so 500 gives one blink per second.
        /// </summary>
        [Category(@"自定义属性")]
        [DefaultValue(500)]
        [Description(@"设置控件绘制颜色")]
        public int FlashingInterval
        {
            get => _flashingInterval;
            set
            {
                if (value == _flashingInterval) return;
                _flashingInterval = value;
                _timerControl.Interval = value;
            }
        }

        /// <summary>
        /// Hides Control.Enabled with new rather than overriding it, so this only starts or stops
        /// blinking; code holding the control as a Control reads and writes the base property
        /// instead.
        /// </summary>
        [Category(@"自定义属性")]
        [DefaultValue(true)]
        [Description(@"启用或禁用控件闪烁")]
        public new bool Enabled
        {
            get => _enabled;
            set
            {
                if (value == _enabled) return;
                _enabled = value;
                if (value)
                {
                    _timerControl.Start();
                }
                else
                {
                    // Clearing the flag keeps the dot dark while stopped, and a later restart
                    // begins dark and lights on the first tick.
                    _isLit = false;
                    _timerControl.Stop();
                }
                Invalidate();
            }
        }

        private Brush _brush;
        private int _flashingInterval = 500;
        private bool _enabled = true;
        private bool _isLit;
        private Timer _timerControl;
        private System.ComponentModel.IContainer components;

        public GARREREL_FlashingPoint()
        {
            _timerControl = new Timer();
            _timerControl.Tick += TimerControlTick;
            // The getter returns the field default of 500 here, because the timer must exist
            // before its interval can be set.
            _timerControl.Interval = FlashingInterval;
            if (Enabled) _timerControl.Start();
            _brush = new SolidBrush(ForeColor);
            DoubleBuffered = true;
            SetStyle(ControlStyles.UserPaint , true);
            SetStyle(ControlStyles.AllPaintingInWmPaint , true);
            SetStyle(ControlStyles.DoubleBuffer , true);
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.Clear(BackColor);
            // Only the background is drawn when blinking is off or during the dark half of a
            // blink.
            if (Enabled && _isLit)
            {
                // Subtracting one keeps the right and bottom edges inside the client area; at the
                // default 30 by 30 size the ellipse spans pixels 0 through 29.
                var ellipse = new Rectangle(0 , 0 , ClientRectangle.Width - 1, ClientRectangle.Height - 1);
                graphics.FillEllipse(_brush , ellipse);
            }
        }
        private void TimerControlTick(object sender, EventArgs e)
        {
            // Windows Forms timer ticks run on the UI thread, so the flag and Invalidate need no
            // locking.
            _isLit = !_isLit;
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The timer and brush are created in the constructor rather than added to components,
            // so they are disposed here separately.
            if (disposing)
            {
                _timerControl.Dispose();
                _brush.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "GARREREL_FlashingPoint";
            Size = new Size(30, 30);
            ResumeLayout(false);
        }
    }
}
