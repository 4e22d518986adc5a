/*
 * Shows a row of fixed-length text boxes separated by labels that hold an interval string, for
 * typing segmented values such as MAC addresses or digit groups. Each layout property setter
 * rebuilds all boxes and labels through InitTextBoxList, and OnPaint then positions them and
 * resizes the control. Typed characters are filtered per Mode in TextBox_OnKeyPress. Focus moves
 * forward when a box fills (TextChanged) and backward on Backspace or the Left key. Pastes from
 * the inner boxes are sent as WM_PASTE to the control, whose WndProc filters the clipboard text
 * and spreads it through InsertText. The shared field currentTextBox is set when a box gains focus
 * and is read or advanced by the key, paste and insert paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace RenleRel
{
    [System.ComponentModel.DefaultEvent("TextChanged")]
    public class GARREREL_AutoTextBox : UserControl
    {
        /// <summary>
        /// Win32 index passed to GetWindowLong/SetWindowLong to read or write the window style.
        /// </summary>
        public const int GWL_STYLE = (-16);//接收窗口的风格类型  
        /// <summary>
        /// Style bit that Enabled sets or clears on this control's own window.
        /// </summary>
        public const int WS_DISABLED = (0x8000000);
        /// <summary>
        /// Win32 paste message; both this control and CustomTextBox intercept it.
        /// </summary>
        public const int WM_PASTE = 0x300;
        public const int WM_SYSKEYDOWN = 0x0104;

        /// <summary>
        /// Font given to every box and label when InitTextBoxList rebuilds them.
        /// </summary>
        private Font _font = new Font("宋体", 20);
        /// <summary>
        /// Starts at 0, so InitTextBoxList creates no boxes until TextBoxAmount is assigned.
        /// </summary>
        private int _textBoxAmount = 0;
        private int _textBoxMaxLength = 2;
        /// <summary>
        /// Only Width is taken from the TextBoxSize setter; Height comes from the first box's
        /// preferred height.
        /// </summary>
        private Size _textBoxSize = new Size();

        private string _intervalChar;
        /// <summary>
        /// Offset added to every label's position in OnPaint, in pixels.
        /// </summary>
        private Point _intervalCharLocation = new Point();

        private TextBoxInputMode _mode = TextBoxInputMode.Normal;
        private bool _enabled = false;
        /// <summary>
        /// Margin in pixels around the row of boxes, used by OnPaint for both the box positions and
        /// the control's overall size.
        /// </summary>
        private int _padding = 10;

        /// <summary>
        /// Null until the first InitTextBoxList call; each rebuild disposes the old boxes and fills
        /// the list with new, empty ones.
        /// </summary>
        private List<CustomTextBox> textBoxList;
        /// <summary>
        /// Holds one label fewer than there are boxes, one between each pair.
        /// </summary>
        private List<Label> labelList;

        /// <summary>
        /// Box that most recently gained focus (set in TextBox_OnFocus). InsertText and the key
        /// handlers also move it forward while they spread text.
        /// </summary>
        private CustomTextBox currentTextBox;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// TextBoxAmount must be set first because it creates textBoxList. The TextBoxSize and
        /// IntervalChar setters read textBoxList.Count and would throw on a null list.
        /// </summary>
        public GARREREL_AutoTextBox()
        {
            // Creates the components container and sets font-based auto scaling before any
            // property setter runs.
            InitializeComponent();
            TextBoxAmount = 6;
            TextBoxMaxLength = 2;
            // Only the width 50 is kept; the height becomes the first box's preferred height for
            // the current font, not 40.
            TextBoxSize = new Size(50, 40);
            IntervalChar = ":";
            // _mode already equals Normal here, so the Mode setter returns at its equality check
            // and nothing is cleared.
            Mode = TextBoxInputMode.Normal;
            // Reading Handle inside Enabled forces the window handle to be created at this point.
            Enabled = true;
            // Every setter above has already rebuilt the boxes; this last call rebuilds them once
            // more with the final settings.
            InitTextBoxList();
        }

        #region - 参数设置/只读 -
        /// <summary>禁用或激活控件</summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Enabled reads the current style first so that it can flip only the WS_DISABLED bit and
        /// keep the others.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Used to send WM_PASTE synchronously to this control's handle, from Ctrl+V and from each
        /// CustomTextBox.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wmsg, int wParam, int lParam);

        /// <summary>
        /// WM_PASTE never reaches the base procedure here. The clipboard text is filtered for the
        /// mode and spread across the boxes through InsertText. All other messages pass through
        /// unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_PASTE:
                    IDataObject iData = Clipboard.GetDataObject();
                    // When the clipboard holds no text, the paste is dropped and nothing is
                    // inserted.
                    if (!iData.GetDataPresent(DataFormats.Text))
                    {
                        return;
                    }
                    string text = (string)iData.GetData(DataFormats.Text);
                    // Example in MACAddress mode: "aa-bb:cc" becomes "AABBCC". In Normal mode with
                    // ":" as the interval, "12:34" becomes "1234". Other modes pass the text
                    // unchanged. InsertText applies the same filter again, which gives the same
                    // result.
                    switch (Mode)
                    {
                        case TextBoxInputMode.MACAddress:
                            text = Regex.Replace(text, "[^0-9a-fA-F]", "");
                            text = text.ToUpper();
                            break;
                        case TextBoxInputMode.MACAddress_LowercaseAllowed:
                            text = Regex.Replace(text, "[^0-9a-fA-F]", "");
                            break;
                        case TextBoxInputMode.Normal: 
                            text = text.Replace(IntervalChar, "");
                            break;
                        default:
                            break;
                    }
                    InsertText(text);
                    break;
                default: 
                    base.WndProc(ref m);
                    break;
            }
        }

        //重载ProcessCmdKey方法
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Command keys typed in an inner box are offered up the parent chain, so arrow keys
            // and Ctrl combinations in any box arrive here. Returning true consumes the key;
            // breaking hands it to the base so the box moves its caret normally.
            switch (keyData)
            {
                // With a selection, Left jumps to the previous box and selects all of it. With the
                // caret at position 0, it jumps to the previous box with the caret at its end. In
                // the first box, or mid-text, the key is left to the box.
                case Keys.Left: //左方向键
                    if (textBoxList.IndexOf(currentTextBox) != 0 && currentTextBox.SelectionLength != 0)
                    {
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) - 1];
                        currentTextBox.Focus();
                        currentTextBox.SelectAll();
                        return true;
                    }
                    else if (textBoxList.IndexOf(currentTextBox) != 0 && currentTextBox.SelectionStart == 0)
                    {
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) - 1];
                        currentTextBox.Focus();
                        currentTextBox.SelectionStart = currentTextBox.TextLength;
                        return true;
                    }
                    break;
                // Mirror of Left: a selection or a caret at the end moves to the next box (select
                // all, or caret at 0). The last box keeps normal behaviour.
                case Keys.Right: //右方向键
                    if (textBoxList.IndexOf(currentTextBox) != textBoxList.Count - 1 && currentTextBox.SelectionLength != 0)
                    {
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                        currentTextBox.Focus();
                        currentTextBox.SelectAll();
                        return true;
                    }
                    else if (textBoxList.IndexOf(currentTextBox) != textBoxList.Count - 1 && currentTextBox.SelectionStart == currentTextBox.TextLength)
                    {
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                        currentTextBox.Focus();
                        currentTextBox.SelectionStart = 0;
                        currentTextBox.SelectionLength = 0;
                        return true;
                    }
                    break;
                case Keys.Control | Keys.C: //Ctrl+C
                    // Without a selection, the whole value is copied, including interval chars,
                    // e.g. "AA:BB:CC:DD:EE:FF". With a selection, only the selected part of the
                    // current box is copied.
                    if (currentTextBox.SelectionLength == 0)
                    {
                        Clipboard.SetText(this.Text);
                    }
                    else
                    {
                        Clipboard.SetText(currentTextBox.SelectedText);
                    }
                    return true;
                case Keys.Control | Keys.V: //Ctrl+V
                    // Routes the paste through this control's WndProc so that it is filtered and
                    // spread across boxes. Returning true stops the box from pasting on its own.
                    SendMessage(this.Handle, WM_PASTE, 0, 0);
                    return true;
                default:
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        [System.ComponentModel.Description("设置文本框数量")]
        [System.ComponentModel.Category("自定公开属性")]
        public int TextBoxAmount
        {
            get
            {
                return _textBoxAmount;
            }
            set
            {
                // Values of 0 or less show a message box and keep the old count. A valid value
                // rebuilds the boxes without restoring their texts, so all entered text is lost.
                if (value > 0)
                {
                    _textBoxAmount = value;
                    InitTextBoxList();
                    Invalidate();
                }
                else
                {
                    MessageBox.Show("文本框数量应大于0");
                }
            }
        }

        [System.ComponentModel.Description("设置各个文本框最大字符长度")]
        [System.ComponentModel.Category("自定公开属性")]
        public int TextBoxMaxLength
        {
            get
            {
                return _textBoxMaxLength;
            }
            set
            {
                // Same rule as TextBoxAmount: rejected when 0 or less, otherwise every box is
                // rebuilt empty with the new MaxLength.
                if (value > 0)
                {
                    _textBoxMaxLength = value;
                    InitTextBoxList();
                    Invalidate();
                }
                else
                {
                    MessageBox.Show("文本框最大文本长度应大于0");
                }
            }
        }

        [System.ComponentModel.Description("设置各个文本框尺寸")]
        [System.ComponentModel.Category("自定公开属性")]
        public Size TextBoxSize
        {
            get
            {
                return _textBoxSize;
            }
            set
            {
                // Reads textBoxList.Count, so the list must already exist. With no boxes, the
                // height keeps its previous value.
                _textBoxSize.Width = value.Width;
                if(textBoxList.Count != 0)
                {
                    _textBoxSize.Height = textBoxList[0].GetPreferredSize(textBoxList[0].Size).Height;
                }
                // The rebuild discards the entered text; the Font, IntervalChar, Padding and
                // IntervalCharLocation setters save and restore it around this call.
                InitTextBoxList();
                Invalidate();
            }
        }

        [System.ComponentModel.Description("设置文本框字体")]
        [System.ComponentModel.Category("自定公开属性")]
        [System.ComponentModel.DefaultValue("宋体,20")]
        public new Font Font
        {
            get
            {
                return _font;
            }
            set
            {
                _font = value;

                // Snapshot of each box's text, taken before the rebuild replaces every box with an
                // empty one.
                List<string> sourceTextList = new List<string>(textBoxList.Count);
                foreach (var item in textBoxList)
                {
                    sourceTextList.Add(item.Text);
                }
                InitTextBoxList();
                Invalidate();
                // Application.DoEvents processes pending messages, including the paint queued by
                // Invalidate, before the first box's size is read.
                Application.DoEvents();
                if (textBoxList.Count != 0)
                {
                    // Feeds the new box size back through TextBoxSize, which recomputes the height
                    // for the new font and rebuilds the boxes again.
                    TextBoxSize = textBoxList[0].Size;
                }
                // Only as many texts as both lists hold are restored, matched by index.
                int copyLength = Math.Min(textBoxList.Count, sourceTextList.Count);
                for (int i = 0; i < copyLength; i++)
                {
                    // Each assignment raises TextChanged. A full box then moves focus to the next
                    // one and raises this control's TextChanged event.
                    textBoxList[i].Text = sourceTextList[i];
                }
            }
        }

        [System.ComponentModel.Description("设置文本框之间的间隔字符")]
        [System.ComponentModel.Category("自定公开属性")]
        public string IntervalChar
        {
            get
            {
                return _intervalChar;
            }
            set
            {
                // The new string becomes the text of every label at the rebuild below. The saved
                // box texts are put back afterwards in the same way as in the Font setter.
                _intervalChar = value;

                List<string> sourceTextList = new List<string>(textBoxList.Count);
                foreach (var item in textBoxList)
                {
                    sourceTextList.Add(item.Text);
                }
                InitTextBoxList();
                Invalidate();
                Application.DoEvents();
                if(textBoxList.Count != 0)
                {
                    TextBoxSize = textBoxList[0].Size;
                }
                int copyLength = Math.Min(textBoxList.Count, sourceTextList.Count);
                for (int i = 0; i < copyLength; i++)
                {
                    textBoxList[i].Text = sourceTextList[i];
                }
            }
        }

        [System.ComponentModel.Description("设置内部间距")]
        [System.ComponentModel.Category("自定公开属性")]
        [System.ComponentModel.DefaultValue(10)]
        public int Padding
        {
            get
            {
                return _padding;
            }
            set
            {
                // Changing the margin rebuilds the boxes and restores their texts, as the Font
                // setter does.
                _padding = value;

                List<string> sourceTextList = new List<string>(textBoxList.Count);
                foreach (var item in textBoxList)
                {
                    sourceTextList.Add(item.Text);
                }
                InitTextBoxList();
                Invalidate();
                Application.DoEvents();
                if (textBoxList.Count != 0)
                {
                    TextBoxSize = textBoxList[0].Size;
                }
                int copyLength = Math.Min(textBoxList.Count, sourceTextList.Count);
                for (int i = 0; i < copyLength; i++)
                {
                    textBoxList[i].Text = sourceTextList[i];
                }
            }
        }

        [System.ComponentModel.Description("微调间隔字符位置")]
        [System.ComponentModel.Category("自定公开属性")]
        public Point IntervalCharLocation 
        { 
            get
            { 
                return _intervalCharLocation; 
            } 
            set
            {
                // The offset is applied only in OnPaint, but the setter still rebuilds the boxes
                // and restores their texts, as the Font setter does.
                _intervalCharLocation = value;

                List<string> sourceTextList = new List<string>(textBoxList.Count);
                foreach (var item in textBoxList)
                {
                    sourceTextList.Add(item.Text);
                }
                InitTextBoxList();
                Invalidate();
                Application.DoEvents();
                if (textBoxList.Count != 0)
                {
                    TextBoxSize = textBoxList[0].Size;
                }
                int copyLength = Math.Min(textBoxList.Count, sourceTextList.Count);
                for (int i = 0; i < copyLength; i++)
                {
                    textBoxList[i].Text = sourceTextList[i];
                }
            }
        }

        /// <summary>
        /// Selects the key filter in TextBox_OnKeyPress and the paste filter. NumberOnly_Decimal
        /// also accepts '.', any number of times.
        /// </summary>
        public enum TextBoxInputMode
        {
            Normal,
            MACAddress,
            MACAddress_LowercaseAllowed,
            NumberOnly,
            NumberOnly_Decimal,
        }

        [System.ComponentModel.Description("设置控件输入模式，MACAddress模式强制转换为大写字母，MACAddress_LowercaseAllowed模式允许输入小写字母")]
        [System.ComponentModel.Category("自定公开属性")]
        public TextBoxInputMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                if(_mode == value)
                {
                    return;
                }
                TextBoxInputMode previousMode = _mode;
                _mode = value;
                // Switching into NumberOnly always empties every box.
                if (value == TextBoxInputMode.NumberOnly)
                {
                    Clear();
                }
                switch (previousMode)
                {
                    // Leaving Normal for any other mode empties the boxes, since free text may not
                    // fit the new filter.
                    case TextBoxInputMode.Normal: //从普通文本模式切换到其它模式
                        Clear();
                        break;
                    case TextBoxInputMode.MACAddress:  //MAC地址模式到允许小写文本模式
                        // MACAddress to MACAddress_LowercaseAllowed lowercases the existing text,
                        // e.g. "AB" becomes "ab"; the reverse switch below uppercases it. Other
                        // transitions, such as MACAddress to NumberOnly_Decimal, keep the text as
                        // it is.
                        if(value == TextBoxInputMode.MACAddress_LowercaseAllowed)
                        {
                            for (int i = 0; i < textBoxList.Count; i++)
                            {
                                textBoxList[i].Text = textBoxList[i].Text.ToLower();
                            }
                        }
                        break;
                    case TextBoxInputMode.MACAddress_LowercaseAllowed:  //允许小写文本模式到MAC地址模式
                        if (value == TextBoxInputMode.MACAddress)
                        {
                            for (int i = 0; i < textBoxList.Count; i++)
                            {
                                textBoxList[i].Text = textBoxList[i].Text.ToUpper();
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        [System.ComponentModel.Description("获取文本内容，包含间隔字符")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("自定公开属性")]
        public string Text
        {
            get
            {
                // textBoxList is null until TextBoxAmount is first set in the constructor.
                if(textBoxList == null)
                {
                    return "";
                }

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < textBoxList.Count; i++)
                {
                    sb.Append(textBoxList[i].Text);
                    if(i != textBoxList.Count - 1)
                    {
                        sb.Append(IntervalChar);
                    }
                }
                return sb.ToString();
            }
            private set
            {

            }
        }

        [System.ComponentModel.Description("获取文本内容，不含间隔字符")]
        [System.ComponentModel.Category("自定公开属性")]
        public string Text_WithoutIntervalChar
        {
            get
            {
                // Plain concatenation of the boxes, e.g. "AA", "BB", "" give "AABB".
                if(textBoxList == null)
                {
                    return "";
                }

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < textBoxList.Count; i++)
                {
                    sb.Append(textBoxList[i].Text);
                }
                return sb.ToString();
            }
            private set
            {

            }
        }

        [System.ComponentModel.Description("获取文本长度，包含间隔字符")]
        [System.ComponentModel.Category("自定公开属性")]
        public int TextLength
        {
            // Equals the length of Text without building the string. Six full boxes of length 2
            // with ":" give 12 + 1 * 5 = 17.
            get
            {
                int textLength = 0;
                foreach(var item in textBoxList)
                {
                    textLength += item.TextLength;
                }
                textLength += IntervalChar.Length * (textBoxList.Count - 1);
                return textLength;
            }
            private set
            {

            }
        }

        [System.ComponentModel.Description("获取文本长度，不含间隔字符")]
        [System.ComponentModel.Category("自定公开属性")]
        public int TextLength_WithoutIntervalChar
        {
            get
            {
                // Sum of the box lengths alone, so it equals Text_WithoutIntervalChar.Length.
                int textLength = 0;
                foreach (var item in textBoxList)
                {
                    textLength += item.TextLength;
                }
                return textLength;
            }
            private set
            {

            }
        }

        /// <summary>
        /// Hides the inherited Enabled. The setter only toggles the WS_DISABLED window style bit on
        /// this control's handle; the base Enabled value is not changed by it.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
                if (value)
                {
                    SetWindowLong(this.Handle, GWL_STYLE, ~(WS_DISABLED) & GetWindowLong(this.Handle, GWL_STYLE));
                }
                else
                {
                    SetWindowLong(this.Handle, GWL_STYLE, WS_DISABLED | GetWindowLong(this.Handle, GWL_STYLE));
                }
            }
        }
        #endregion

        #region - 外部方法 -
        public void SetText(string str, bool isIgnoreIntervalChar = true)
        {
            // Null or empty input returns at once and leaves the current text in place.
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            // With the flag set, interval chars are removed first, so "AA:BB" fills boxes with
            // "AA" and "BB". With it cleared, they are kept as ordinary content.
            if (isIgnoreIntervalChar && IntervalChar.Length > 0)
            {
                str = str.Replace(IntervalChar, "");
            }
            foreach (var item in textBoxList)
            {
                item.Clear();
            }
            // Characters beyond Count * TextBoxMaxLength are dropped. Character i goes to box i /
            // TextBoxMaxLength, so "AABBC" with length 2 gives "AA", "BB", "C". No mode filter is
            // applied here, apart from the MACAddress uppercasing done in TextChanged.
            int totalCharAmount = Math.Min(str.Length, textBoxList.Count * TextBoxMaxLength);
            for (int i = 0; i < totalCharAmount; i++)
            {
                textBoxList[i / TextBoxMaxLength].Text += str[i].ToString();
            }

            // The string is empty here only when it held nothing but interval chars, e.g. ":::".
            // The caret then goes to the end of the first box.
            if (str.Length == 0)
            {
                textBoxList[0].Focus();
                textBoxList[0].SelectionStart = textBoxList[0].TextLength;
            }
            else
            {
                // Focus goes to the box holding the last char kept: 5 chars with length 2 give box
                // (5 - 1) / 2 = 2, with the caret at its end.
                textBoxList[(totalCharAmount - 1) / TextBoxMaxLength].Focus();
                textBoxList[(totalCharAmount - 1) / TextBoxMaxLength].SelectionStart = textBoxList[(totalCharAmount - 1) / TextBoxMaxLength].TextLength;
            }
        }

        public void Clear()
        {
            // Each box raises its own TextChanged if it held text; focus is not moved.
            foreach(var item in textBoxList)
            {
                item.Clear();
            }
        }

        /// <summary>在当前文本框中插入文本</summary>
        public void InsertText(string str)
        {
            // Inserts at the current box and spills into the following boxes. currentTextBox is set
            // by the Enter handler, so a box must have had focus first.
            if(string.IsNullOrEmpty(str))
            {
                return;
            }

            // Same filter as the WM_PASTE path in WndProc, so text inserted directly is treated
            // like pasted text.
            switch (Mode)
            {
                case TextBoxInputMode.MACAddress:
                    str = Regex.Replace(str, "[^0-9a-fA-F]", "");
                    str = str.ToUpper();
                    break;
                case TextBoxInputMode.MACAddress_LowercaseAllowed:
                    str = Regex.Replace(str, "[^0-9a-fA-F]", "");
                    break;
                case TextBoxInputMode.Normal:
                    str = str.Replace(IntervalChar, "");
                    break;
                default:
                    break;
            }

            // Any selection in the current box is removed first, so the replaced chars free room
            // for the new text.
            if(currentTextBox.SelectionLength != 0)
            {
                currentTextBox.Text = currentTextBox.Text.Remove(currentTextBox.SelectionStart, currentTextBox.SelectionLength);
                currentTextBox.SelectionLength = 0;
            }

            // Room is the free room of the current box (chars are appended at its end), plus the
            // free room of the following boxes, stopping after the first box that is not empty. With
            // length 2, one char in the current box, the next box empty and the one after holding
            // one char, the room is 1 + 2 + 1 = 4.
            int leftSpace = TextBoxMaxLength - currentTextBox.TextLength;
            for(int i = textBoxList.IndexOf(currentTextBox) + 1; i < textBoxList.Count; i++)
            {
                int freeChar = TextBoxMaxLength - textBoxList[i].TextLength;
                leftSpace += freeChar;
                if(freeChar != TextBoxMaxLength)
                {
                    break;
                }
            }

            // Text beyond the room is dropped, e.g. with room 4, "ABCDEF" becomes "ABCD".
            str = str.Substring(0, Math.Min(leftSpace, str.Length));

            for(int i = 0; i < str.Length; i++)
            {
                // Each char is appended at the end of the current box, not at the caret. Filling a
                // box raises TextChanged, which can already focus the next box and advance
                // currentTextBox through Enter. This check advances it when that has not happened.
                if(currentTextBox.Text.Length == TextBoxMaxLength)
                {
                    currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                    currentTextBox.SelectionStart = 0;
                }
                else
                {
                    currentTextBox.SelectionStart = currentTextBox.TextLength;
                }
                // After a move to a new box, the char goes in at position 0, ahead of any text
                // that box already holds; otherwise it is appended.
                currentTextBox.Text = currentTextBox.Text.Insert(currentTextBox.SelectionStart, str[i].ToString());
            }
            // Leaves the caret at the end of the last box written to.
            currentTextBox.SelectionStart = currentTextBox.TextLength;
        }
        #endregion

        #region – 对外事件 –
        /// <summary>
        /// Handler type for the control's TextChanged event; the args carry a box index.
        /// </summary>
        public delegate void OnTextChanged(object sender, AutoTextBoxTextChangedEventArgs e);

        [System.ComponentModel.Browsable(true)]
        public event OnTextChanged TextChanged;

        [System.ComponentModel.Browsable(true)]
        public event KeyPressEventHandler KeyPress;
        #endregion – 对外事件 –

        #region - 内部事件 -
        /// <summary>
        /// Layout happens during painting, which is why the property setters call Invalidate. Box i
        /// is placed at x = Padding + i * (box width + label width). With Padding 10, width 50 and
        /// label width 16, box 2 sits at 10 + 100 + 32 = 142.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);

            for (int i = 0; i < textBoxList.Count; i++)
            {
                // Without labels (a single box), only the first box is placed and the loop stops.
                if(labelList.Count == 0)
                {
                    textBoxList[i].Location = new Point(Padding + TextBoxSize.Width * i, Padding);
                    break;
                }
                else
                {
                    textBoxList[i].Location = new Point(Padding + TextBoxSize.Width * i + labelList[0].Width * i, Padding);
                }
                textBoxList[i].Visible = true;
            }

            for (int i = 0; i < labelList.Count; i++)
            {
                // Label i sits right after box i: x = Padding + width * (i + 1) + labelWidth * i,
                // plus the offset. Label 0 in the example above sits at 60. SendToBack keeps
                // labels behind boxes when the offset makes them overlap.
                labelList[i].Location = new Point(Padding + TextBoxSize.Width * (i + 1) + labelList[0].Width * i + IntervalCharLocation.X, Padding + IntervalCharLocation.Y);
                labelList[i].Visible = true;
                labelList[i].SendToBack();
            }

            if (textBoxList.Count != 0)
            {
                // Sizes the control to the row: both margins, every box, every label; the height
                // is the first box's height plus both margins.
                Size = new Size(Padding * 2 + TextBoxAmount * textBoxList[0].Width + (labelList.Count == 0? 0:labelList.Count * labelList[0].Width), textBoxList[0].Height + 2 * Padding);
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Enter handler for every box; this is the only place that sets currentTextBox from focus.
        /// A full box gets all its text selected, so the next typed char replaces it instead of
        /// being stopped by MaxLength.
        /// </summary>
        private void TextBox_OnFocus(object sender, EventArgs e)
        {
            currentTextBox = sender as CustomTextBox;
            if(currentTextBox.TextLength == TextBoxMaxLength)
            {
                currentTextBox.SelectAll();
            }
        }

        private void TextBox_OnTextChanged(object sender, EventArgs e)
        {
            CustomTextBox textBox = sender as CustomTextBox;
            // In MACAddress mode, assigning the uppercased text re-enters this handler whenever it
            // changes the text.
            if (Mode == TextBoxInputMode.MACAddress)
            {
                textBox.Text = textBox.Text.ToUpper();
            }
            // A box that reaches MaxLength passes focus to the next box and selects all of its
            // text. The Enter handler then makes that box current. With length 2, typing a second
            // char into box 0 moves to box 1. The last box never passes focus on.
            if (textBox.TextLength == TextBoxMaxLength && textBoxList.IndexOf(textBox) != textBoxList.Count - 1)
            {
                textBoxList[textBoxList.IndexOf(textBox) + 1].Focus();
                textBoxList[textBoxList.IndexOf(textBox) + 1].Select(0, textBoxList[textBoxList.IndexOf(textBox) + 1].TextLength);
            }

            if (TextChanged != null)
            {
                // The index is that of currentTextBox, which the focus move above may already have
                // advanced. It can differ from the box whose text changed, and it is -1 before any
                // box has had focus.
                TextChanged(this, new AutoTextBoxTextChangedEventArgs(textBoxList.IndexOf(currentTextBox)));
            }
        }

        private void TextBox_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            CustomTextBox textBox = sender as CustomTextBox;
            // Backspace at position 0 of any box but the first moves focus to the end of the
            // previous box. The early return skips the control's KeyPress event for Backspace.
            if (e.KeyChar == (char)Keys.Back)
            {
                if (textBoxList.IndexOf(textBox) > 0 && textBox.SelectionStart == 0)
                {
                    textBoxList[textBoxList.IndexOf(textBox) - 1].Focus();
                    textBoxList[textBoxList.IndexOf(textBox) - 1].SelectionStart = textBoxList[textBoxList.IndexOf(textBox) - 1].TextLength;
                }
                return;
            }
            else if(Mode == TextBoxInputMode.MACAddress)  //MAC地址模式禁用文本补齐
            {
                // Digits '0'–'9' and 'A'–'F' are accepted, lowercase 'a'–'f' is turned into
                // uppercase by subtracting 32 ('a' 97 becomes 'A' 65), and every other char,
                // including control chars other than Backspace, is marked Handled so the box drops
                // it.
                int keyValue = e.KeyChar;
                if(keyValue >= 48 && keyValue <= 57) //按键为数字
                {
                    if (currentTextBox.TextLength == TextBoxMaxLength && currentTextBox.SelectedText.Length == 0
                        && textBoxList.IndexOf(currentTextBox) != textBoxList.Count - 1 && textBoxList[textBoxList.IndexOf(currentTextBox) + 1].TextLength != TextBoxMaxLength)
                    {//当前文本框已满，选中为空字符串(实现满文本最后一个字符替换为输入字符)，不是最后一个文本框，后续文本框未满(消除换框时的闪烁机制)
                        // Example with length 2: box 0 holds "AB" and box 1 holds "C"; typing "D"
                        // makes box 1 "DC" with the caret at its end. If that fills box 1,
                        // TextChanged moves focus on again.
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                        currentTextBox.Focus();
                        currentTextBox.Text = e.KeyChar + currentTextBox.Text;
                        currentTextBox.SelectionStart = currentTextBox.TextLength;
                    }
                }
                else if (keyValue >= 65 && keyValue <= 70)  //大写字母
                {
                    if (currentTextBox.TextLength == TextBoxMaxLength && currentTextBox.SelectedText.Length == 0
                        && textBoxList.IndexOf(currentTextBox) != textBoxList.Count - 1 && textBoxList[textBoxList.IndexOf(currentTextBox) + 1].TextLength != TextBoxMaxLength)
                    {//当前文本框已满，选中为空字符串(实现满文本最后一个字符替换为输入字符)，不是最后一个文本框，后续文本框未满(消除换框时的闪烁机制)
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                        currentTextBox.Focus();
                        currentTextBox.Text = e.KeyChar + currentTextBox.Text;
                        currentTextBox.SelectionStart = currentTextBox.TextLength;
                    }
                }
                else if (keyValue >= 97 && keyValue <= 102) //小写输入则转为大写字母
                {
                    // KeyChar is rewritten before the overflow check, so the uppercase char is the
                    // one prepended and the one shown to KeyPress subscribers.
                    e.KeyChar = (char)(keyValue - 32);
                    if (currentTextBox.TextLength == TextBoxMaxLength && currentTextBox.SelectedText.Length == 0
                        && textBoxList.IndexOf(currentTextBox) != textBoxList.Count - 1 && textBoxList[textBoxList.IndexOf(currentTextBox) + 1].TextLength != TextBoxMaxLength)
                    {//当前文本框已满，选中为空字符串(实现满文本最后一个字符替换为输入字符)，不是最后一个文本框，后续文本框未满(消除换框时的闪烁机制)
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                        currentTextBox.Focus();
                        currentTextBox.Text = e.KeyChar + currentTextBox.Text;
                        currentTextBox.SelectionStart = currentTextBox.TextLength;
                    }
                }
                else //其它
                {
                    e.Handled = true;
                }
            }
            else if (Mode == TextBoxInputMode.MACAddress_LowercaseAllowed)  //MAC地址模式允许小写和禁用文本补齐
            {
                // Same accepted set as MACAddress, but 'a'–'f' are kept as typed.
                int keyValue = e.KeyChar;
                if (keyValue >= 48 && keyValue <= 57) //按键为数字
                {
                    if (currentTextBox.TextLength == TextBoxMaxLength && currentTextBox.SelectedText.Length == 0
                        && textBoxList.IndexOf(currentTextBox) != textBoxList.Count - 1 && textBoxList[textBoxList.IndexOf(currentTextBox) + 1].TextLength != TextBoxMaxLength)
                    {//当前文本框已满，选中为空字符串(实现满文本最后一个字符替换为输入字符)，不是最后一个文本框，后续文本框未满(消除换框时的闪烁机制)
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                        currentTextBox.Focus();
                        currentTextBox.Text = e.KeyChar + currentTextBox.Text;
                        currentTextBox.SelectionStart = currentTextBox.TextLength;
                    }
                }
                else if (keyValue >= 65 && keyValue <= 70)  //大写字母
                {
                    if (currentTextBox.TextLength == TextBoxMaxLength && currentTextBox.SelectedText.Length == 0
                        && textBoxList.IndexOf(currentTextBox) != textBoxList.Count - 1 && textBoxList[textBoxList.IndexOf(currentTextBox) + 1].TextLength != TextBoxMaxLength)
                    {//当前文本框已满，选中为空字符串(实现满文本最后一个字符替换为输入字符)，不是最后一个文本框，后续文本框未满(消除换框时的闪烁机制)
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                        currentTextBox.Focus();
                        currentTextBox.Text = e.KeyChar + currentTextBox.Text;
                        currentTextBox.SelectionStart = currentTextBox.TextLength;
                    }
                }
                else if (keyValue >= 97 && keyValue <= 102) //小写字母
                {
                    if (currentTextBox.TextLength == TextBoxMaxLength && currentTextBox.SelectedText.Length == 0
                        && textBoxList.IndexOf(currentTextBox) != textBoxList.Count - 1 && textBoxList[textBoxList.IndexOf(currentTextBox) + 1].TextLength != TextBoxMaxLength)
                    {//当前文本框已满，选中为空字符串(实现满文本最后一个字符替换为输入字符)，不是最后一个文本框，后续文本框未满(消除换框时的闪烁机制)
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                        currentTextBox.Focus();
                        currentTextBox.Text = e.KeyChar + currentTextBox.Text;
                        currentTextBox.SelectionStart = currentTextBox.TextLength;
                    }
                }
                else //其它
                {
                    e.Handled = true;
                }
            }
            else if (Mode == TextBoxInputMode.Normal)  //普通文本模式禁用文本补齐
            {
                // Any char is accepted in Normal mode; only the overflow move into the next box
                // applies.
                if (currentTextBox.TextLength == TextBoxMaxLength && currentTextBox.SelectedText.Length == 0
                    && textBoxList.IndexOf(currentTextBox) != textBoxList.Count - 1 && textBoxList[textBoxList.IndexOf(currentTextBox) + 1].TextLength != TextBoxMaxLength)
                {//当前文本框已满，选中为空字符串(实现满文本最后一个字符替换为输入字符)，不是最后一个文本框，后续文本框未满(消除换框时的闪烁机制)
                    currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                    currentTextBox.Focus();
                    currentTextBox.Text = e.KeyChar + currentTextBox.Text;
                    currentTextBox.SelectionStart = currentTextBox.TextLength;
                }
            }
            else if (Mode == TextBoxInputMode.NumberOnly)  //仅整数模式
            {
                // Only '0'–'9' pass; everything else is marked Handled.
                int keyValue = e.KeyChar;
                if (keyValue >= 48 && keyValue <= 57) //按键为数字
                {
                    if (currentTextBox.TextLength == TextBoxMaxLength && currentTextBox.SelectedText.Length == 0
                        && textBoxList.IndexOf(currentTextBox) != textBoxList.Count - 1 && textBoxList[textBoxList.IndexOf(currentTextBox) + 1].TextLength != TextBoxMaxLength)
                    {//当前文本框已满，选中为空字符串(实现满文本最后一个字符替换为输入字符)，不是最后一个文本框，后续文本框未满(消除换框时的闪烁机制)
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                        currentTextBox.Focus();
                        currentTextBox.Text = e.KeyChar + currentTextBox.Text;
                        currentTextBox.SelectionStart = currentTextBox.TextLength;
                    }
                }
                else //其它
                {
                    e.Handled = true;
                }
            }
            else if (Mode == TextBoxInputMode.NumberOnly_Decimal)  //包含小数点模式
            {
                // Digits and '.' (code 46) pass; a '.' can also overflow into the next box like a
                // digit.
                int keyValue = e.KeyChar;
                if (keyValue >= 48 && keyValue <= 57) //按键为数字
                {
                    if (currentTextBox.TextLength == TextBoxMaxLength && currentTextBox.SelectedText.Length == 0
                        && textBoxList.IndexOf(currentTextBox) != textBoxList.Count - 1 && textBoxList[textBoxList.IndexOf(currentTextBox) + 1].TextLength != TextBoxMaxLength)
                    {//当前文本框已满，选中为空字符串(实现满文本最后一个字符替换为输入字符)，不是最后一个文本框，后续文本框未满(消除换框时的闪烁机制)
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                        currentTextBox.Focus();
                        currentTextBox.Text = e.KeyChar + currentTextBox.Text;
                        currentTextBox.SelectionStart = currentTextBox.TextLength;
                    }
                }
                else if (keyValue == 46) //小数点
                {
                    if (currentTextBox.TextLength == TextBoxMaxLength && currentTextBox.SelectedText.Length == 0
                        && textBoxList.IndexOf(currentTextBox) != textBoxList.Count - 1 && textBoxList[textBoxList.IndexOf(currentTextBox) + 1].TextLength != TextBoxMaxLength)
                    {//当前文本框已满，选中为空字符串(实现满文本最后一个字符替换为输入字符)，不是最后一个文本框，后续文本框未满(消除换框时的闪烁机制)
                        currentTextBox = textBoxList[textBoxList.IndexOf(currentTextBox) + 1];
                        currentTextBox.Focus();
                        currentTextBox.Text = e.KeyChar + currentTextBox.Text;
                        currentTextBox.SelectionStart = currentTextBox.TextLength;
                    }
                }
                else //其它
                {
                    e.Handled = true;
                }
            }

            // Raised for every non-Backspace key after filtering, even when Handled was set.
            if (KeyPress != null)
            {
                KeyPress(this, e);
            }
        }
        #endregion

        #region – 内部方法 –
        /// <summary>
        /// Rebuilds the whole row from the current TextBoxAmount, Font, TextBoxSize,
        /// TextBoxMaxLength and IntervalChar. Old boxes and labels are removed from Controls and
        /// disposed, and the new boxes start empty. Positions are left for OnPaint.
        /// </summary>
        private void InitTextBoxList()
        {
            if (textBoxList == null)
            {
                textBoxList = new List<CustomTextBox>();
            }
            else
            {
                for (int i = 0; i < textBoxList.Count; i++)
                {
                    this.Controls.Remove(textBoxList[i]);
                    textBoxList[i].Dispose();
                }
                textBoxList.Clear();
            }
            for (int i = 0; i < TextBoxAmount; i++)
            {
                CustomTextBox textBox = new CustomTextBox();
                textBox.Name = this.Name + "_txb_" + i.ToString();
                textBox.Font = Font;
                textBox.Size = TextBoxSize;
                // MaxLength makes the box itself refuse typing past the segment length; the
                // overflow logic in TextBox_OnKeyPress works around this limit.
                textBox.MaxLength = TextBoxMaxLength;
                textBox.TextAlign = HorizontalAlignment.Center;
                // Setting Parent adds the box to this control's Controls. CustomTextBox sends
                // pastes to this parent.
                textBox.Parent = this;
                textBox.TabStop = true;
                // Tab order follows the left-to-right order of the boxes.
                textBox.TabIndex = i;
                // All three handlers are attached to each new box; the disposed boxes took their
                // subscriptions with them.
                textBox.Enter += new EventHandler(TextBox_OnFocus);
                textBox.TextChanged += new EventHandler(TextBox_OnTextChanged);
                textBox.KeyPress += new KeyPressEventHandler(TextBox_OnKeyPress);

                textBoxList.Add(textBox);
            }

            if (labelList == null)
            {
                labelList = new List<Label>();
            }
            else
            {
                for (int i = 0; i < labelList.Count; i++)
                {
                    this.Controls.Remove(labelList[i]);
                    labelList[i].Dispose();
                }
                labelList.Clear();
            }
            // One label between each pair of boxes, sized to the preferred size of IntervalChar in
            // the current font. Every label therefore has the same width, which OnPaint takes from
            // label 0.
            for (int i = 0; i < TextBoxAmount - 1; i++)
            {
                Label label = new Label();
                label.Name = this.Name + "_label_" + i.ToString();
                label.Font = Font;
                label.Text = IntervalChar;
                label.Size = label.GetPreferredSize(label.ClientSize);
                label.Parent = this;

                labelList.Add(label);
            }
        }
        #endregion

        /// <summary>
        /// base.Dispose also disposes the child controls, including the current boxes and labels.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container disposed in Dispose and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// Carries the index of currentTextBox at the moment the event is raised, or -1 when it is
        /// not in the list.
        /// </summary>
        public class AutoTextBoxTextChangedEventArgs
        {
            public AutoTextBoxTextChangedEventArgs(int index)
            {
                TextBoxIndex = index;
            }

            public int TextBoxIndex { get; set; }
        }

        /// <summary>
        /// Text box that never pastes by itself: every WM_PASTE, from any source, is forwarded to
        /// the parent control, whose WndProc filters it and spreads it over the boxes.
        /// </summary>
        private class CustomTextBox : TextBox
        {
            protected override void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    case WM_PASTE:
                        SendMessage(Parent.Handle, WM_PASTE, 0, 0);
                        break;
                    default:
                        base.WndProc(ref m);
                        break;
                }
            }
        }
    }
}
