using System.Windows.Forms;

namespace RenleRel
{
    /// <summary>
    /// A form without the system border; the forms deriving from it draw their own title bar and
    /// buttons. The window class carries CS_DROPSHADOW so the borderless window still casts a shadow.
    /// </summary>
    public class Form_BorderlessWithDropShadow : Form
    {
        private const int CS_DROPSHADOW = 0x20000;

        public Form_BorderlessWithDropShadow()
        {
            FormBorderStyle = FormBorderStyle.None;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }
    }
}
