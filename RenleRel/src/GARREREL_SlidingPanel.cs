using System;
using System.Windows.Forms;

namespace RenleRel
{
    /// <summary>
    /// A side panel that folds to MinimumSize.Width and unfolds to the width it had before folding.
    /// FoldStateChanged is raised once for each change of IsFolded.
    /// </summary>
    public class GARREREL_SlidingPanel : Panel
    {
        private bool _isFolded;
        private int _unfoldedWidth;

        public event EventHandler FoldStateChanged;

        public bool IsFolded
        {
            get => _isFolded;
            set
            {
                if (value == _isFolded) return;
                _isFolded = value;
                if (value)
                {
                    _unfoldedWidth = Width;
                    Width = MinimumSize.Width;
                }
                else
                {
                    Width = _unfoldedWidth;
                }
                FoldStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
