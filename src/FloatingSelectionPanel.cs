/*
 * Borderless pop-up form that lists linked accounts under a fixed title and reports which one the
 * user clicks. SetData turns the account names into display strings in Data, and the Data setter
 * runs FitDataIn to size the form into equal-height rows, with row 0 as the title and one row per
 * item, then repaints. OnPaint draws from the positions and brushes cached by that layout, and
 * mouse moves track which row is hovered. A click on a hovered row raises ItemSelected with the
 * raw account at the same index. The form fades in when shown, then fades out and closes on mouse
 * leave or loss of focus.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls
{
    public class FloatingSelectionPanel : Form
    {
        /// <summary>
        /// Title text, measured at handle creation. Its size feeds the width and row-height
        /// calculation together with the widest data item.
        /// </summary>
        readonly string PANEL_TITLE = "Linked Accounts";

        bool _outGoing;
        Timer _animTimerFadeIn = null;
        Timer _animTimerFadeOut = null;

        /// <summary>
        /// Padding factors: the form width is the widest text times 1.1, and each row is the
        /// tallest text times 1.6.
        /// </summary>
        const float _scaleW = 1.1f;
        const float _scaleH = 1.6f;

        SizeF _sizeOfPanelTitle;
        PointF _posOfPanelTitle;

        SizeF _sizeOfPanelData1;
        private List<string> _data = new List<string>();

        List<PointF> _posOfPanelData;

        /// <summary>
        /// Index into Data of the row under the cursor, or -1 when none. FitDataIn resets it to -1
        /// so it never points past a new, shorter list.
        /// </summary>
        int _dataHoverIndex = -1;
        /// <summary>
        /// One hit rectangle per data item, where element i covers form row i + 1. Each is inset
        /// one pixel at the top and left and shrunk so neighbouring rows do not touch.
        /// </summary>
        List<RectangleF> _dataMouseOverAreas;

        Font _dataAreaFont;
        /// <summary>
        /// Height of every row, title included: the integer form height divided by the row count.
        /// </summary>
        float _itemHeight;

        List<PointF> _leftOfMiddleLines;
        List<PointF> _rightOfMiddleLines;

        /// <summary>
        /// Set once the handle-time layout, brushes and data font exist. If painting comes first,
        /// OnPaint runs that layout itself.
        /// </summary>
        bool _screenElementPositionsCalculated;
        RectangleF _titleArea1;
        RectangleF _titleArea2;

        System.Drawing.Drawing2D.LinearGradientBrush _linearBrushTopHalfOfTitle;
        private SolidBrush _solidBrushBottomHalfOfTitle;
        private SolidBrush _highlitItemBrush;

        Color _bottomHalfColour = Color.FromArgb(34, 34, 34);
        Color _topHalfTopOfGradiantColour = Color.FromArgb(34, 34, 34);
        Color _topHalfBottomOfGradientColour = Color.FromArgb(78, 78, 78);

        readonly Color _l2Orange = Color.FromArgb(224, 128, 64);

        private GraphicsManager _graphicsManager;

        /// <summary>
        /// Raw account names passed to SetData. A click looks up the selected account here by the
        /// hovered row index, not in Data.
        /// </summary>
        private List<string> _accounts;

        private System.ComponentModel.IContainer components = null;

        public event FloatingSelectionPanelSelectedDelegate ItemSelected;

        /// <summary>
        /// Opacity starts at 0, so nothing shows until the fade-in timer starts in OnShown. Reading
        /// Handle at the end creates the window now, which runs OnHandleCreated: the title is
        /// measured with the designer font, rows are laid out for the still-empty Data, and the
        /// brushes and data font are made. SetData can therefore follow construction directly.
        /// </summary>
        public FloatingSelectionPanel()
        {
            InitializeComponent();
            _graphicsManager = GraphicsManager.Instance;

            DoubleBuffered = true;
            Opacity = 0;

            // Ctor for animation timer that fades control in.
            _animTimerFadeIn = new Timer();
            _animTimerFadeIn.Tick += new EventHandler(animTimerFadeIn_Tick);

            // Ctor for animation timer that fades control between
            // new state and un-loading of this form.
            _animTimerFadeOut = new Timer();
            _animTimerFadeOut.Tick += new EventHandler(animTimerFadeOut_Tick);

            _highlitItemBrush = new SolidBrush(_l2Orange);

            // Force handle creation during Ctor to apply patch that allows us to have rounded corners
            IntPtr h = Handle;
        }

        private List<string> Data
        {
            get
            {
                return _data;
            }

            // Replacing the list recomputes the whole layout, which can resize the form, and
            // repaints synchronously.
            set
            {
                _data = value;
                FitDataIn();
                Refresh();
            }
            
        }

        /// <summary>
        /// Measures every item with the data font and keeps the largest width and the largest
        /// height separately, so the result can mix two different items. An empty list gives 0 by
        /// 0. This needs _dataAreaFont, which exists only after handle creation.
        /// </summary>
        private void CalcSizeOfPanelData()
        {
            using (Graphics g = Graphics.FromHwnd(Handle))
            {
                float width = 0;
                float height = 0;

                foreach (string tmp in Data)
                {
                    SizeF tmpSz = MeasureTextItem(g, tmp, _dataAreaFont);
                    if (tmpSz.Width > width)
                        width = tmpSz.Width;
                    if (tmpSz.Height > height)
                        height = tmpSz.Height;
                }

                _sizeOfPanelData1 = new SizeF(width, height);
            }
        }

        /// <summary>
        /// Order matters here: SetCtrlDimensions sets Width and _itemHeight, and every later step
        /// reads them. The title size is not measured again here and still comes from handle
        /// creation.
        /// </summary>
        private void FitDataIn()
        {
            if (Data == null)
                return;

            CalcSizeOfPanelData();
            SetCtrlDimensions();
            CalcPosOfTitle();
            CalculateAreasForGradientTitleSection();
            CalculatePointsOfMiddleLines();
            CalcPosOfData();

            _dataHoverIndex = -1;
            _dataMouseOverAreas = new List<RectangleF>(Data.Count);
            for (int i = 1; i <= Data.Count; i++)
            {
                // Row 0 is the title, so the areas start at row 1. With _itemHeight 24 and Width
                // 132, the first item's area is (1, 25, 129, 21).
                _dataMouseOverAreas.Add(new RectangleF(1, (_itemHeight * i) + 1, Width - 3, _itemHeight - 3));
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Repaints only when the hovered row changes, not on every move. Moving over the title
            // or a gap between rows clears the highlight.
            int orginalHoverIndex = _dataHoverIndex;
            _dataHoverIndex = -1;
            for (int i = 0; i < _dataMouseOverAreas.Count; i++)
            {
                if (_dataMouseOverAreas[i].Contains(e.Location))
                {
                    _dataHoverIndex = i;
                    break;
                }
            }
            if (orginalHoverIndex != _dataHoverIndex)
            {
                Refresh();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // A click outside every data row does nothing.
            if (_dataHoverIndex >= 0)
            {
                // Inform interested parties (inc controller selected item is cached within this class)
                // that control has been clicked on. Any event handlers must be registered
                // before hand.
                FloatingSelectionPanelSelectedDelegate th = ItemSelected;
                // A row with no matching account, such as the "None" row shown for null or empty
                // accounts, raises nothing.
                if (th != null && _accounts != null && _dataHoverIndex < _accounts.Count)
                {
                    th(_accounts[_dataHoverIndex]);
                }
            }
        }

        /// <summary>
        /// Text measurement needs a window, so the first layout runs once the handle exists.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            
            using (Graphics g = Graphics.FromHwnd(Handle))
            {
                CalcPositionsOfScreenElements(g);
            }
        }

        private void CalcPosOfTitleAndSetControlDimensions(Graphics gfx)
        {
            _sizeOfPanelTitle = MeasureTextItem(gfx, PANEL_TITLE, Font);
            SetCtrlDimensions();
            CalcPosOfTitle();
        }

        private void SetCtrlDimensions()
        {
            // Width is the widest text times 1.1 and Height is the tallest times (items + 1) times
            // 1.6, both truncated. _itemHeight then divides the integer height. Example: title
            // 100x15, data 120x14 and two items give Width 132, Height (int)(15 x 3 x 1.6) = 72
            // and _itemHeight 24.
            Width = (int)(Math.Max(_sizeOfPanelTitle.Width, _sizeOfPanelData1.Width) * _scaleW);
            Height = (int)(Math.Max(_sizeOfPanelTitle.Height, _sizeOfPanelData1.Height) * (1 + Data.Count) * _scaleH);

            _itemHeight = (float)Height / (1 + Data.Count);
        }

        private void CalcPosOfTitle()
        {
            // Centres the title across the form and vertically within row 0.
            _posOfPanelTitle.X = (Width * 0.5f) - (_sizeOfPanelTitle.Width * 0.5f);
            _posOfPanelTitle.Y = (_itemHeight * 0.5f) - (_sizeOfPanelTitle.Height * 0.5f);
        }

        private void CalcPosOfData()
        {
            _posOfPanelData = new List<PointF>(Data.Count);
            // Every item gets the same x, which centres the widest item. Item i is centred in row
            // i + 1 using the tallest height: with _itemHeight 24 and data height 14, item 0 sits
            // at y = 24 + 12 - 7 = 29.
            float x = (Width * 0.5f) - (_sizeOfPanelData1.Width * 0.5f);
            for (int i = 0; i < Data.Count; i++)
            {
                float y = (_itemHeight * (1 + i)) + (_itemHeight * 0.5f) - (_sizeOfPanelData1.Height * 0.5f);
                _posOfPanelData.Add(new PointF(x, y));
            }
        }

        private void CalculatePointsOfMiddleLines()
        {
            // No. of separators is always no of data items.
            _leftOfMiddleLines = new List<PointF>(Data.Count);
            _rightOfMiddleLines = new List<PointF>(Data.Count);

            // Separator i runs the full width along the top edge of form row i, which is the first
            // line of each data row.
            for (int i = 1; i <= Data.Count; i++)
            {
                _leftOfMiddleLines.Add(new PointF(0, i * _itemHeight));
                _rightOfMiddleLines.Add(new PointF(Width - 1, i * _itemHeight));
            }
        }

        /// <summary>
        /// Measures the title, sizes the form and places the title and separators. It then builds
        /// the title brushes and the data font. Data positions and hit areas are left to FitDataIn,
        /// which runs when data is set.
        /// </summary>
        private void CalcPositionsOfScreenElements(Graphics gfx)
        {
            CalcPosOfTitleAndSetControlDimensions(gfx);
            CalculatePointsOfMiddleLines();
            CalculateAreasForGradientTitleSection();

            CreateBrushes();
            CreateFontForDataArea();
            _screenElementPositionsCalculated = true;
        }

        private void CreateFontForDataArea()
        {
            // Regular-weight copy of the form font, which the designer sets to bold. Dispose
            // releases it.
            _dataAreaFont = new Font(Font, FontStyle.Regular);
        }

        private void CreateBrushes()
        {
            // -> Create a Drawing2D_LinearGradientBrush to fill the top half of the pnl title.
            _linearBrushTopHalfOfTitle = new System.Drawing.Drawing2D.LinearGradientBrush(_titleArea1,
                                                                                          _topHalfTopOfGradiantColour,
                                                                                          _topHalfBottomOfGradientColour,
                                                                                          System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            // -> Create a SolidBrush to fill the bottom half of the pnl title.
            _solidBrushBottomHalfOfTitle = new SolidBrush(_bottomHalfColour);
        }

        private void CalculateAreasForGradientTitleSection()
        {
            // Splits the title row into halves: the top half takes the gradient brush and the
            // bottom half the solid brush.
            float halfItemHeight = _itemHeight * 0.5f;
            _titleArea1 = new RectangleF(1, 1, Width - 1, halfItemHeight);
            _titleArea2 = new RectangleF(0, halfItemHeight, Width - 1, halfItemHeight);
        }

        private SizeF MeasureTextItem(Graphics gfx, string item, Font font)
        {
            return gfx.MeasureString(item, font);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Covers a paint that arrives before the handle-time layout, using the paint's own
            // Graphics.
            if (!_screenElementPositionsCalculated)
            {
                CalcPositionsOfScreenElements(e.Graphics);
            }
            
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // Draw coloured background.
            _graphicsManager.RenderBackground(e.Graphics, _linearBrushTopHalfOfTitle, _titleArea1);
            _graphicsManager.RenderBackground(e.Graphics, _solidBrushBottomHalfOfTitle, _titleArea2);

            // Draw the panel title.
            _graphicsManager.DrawString(e.Graphics, PANEL_TITLE, Font, Color.White,_posOfPanelTitle.X, _posOfPanelTitle.Y);

            // Draw highlite.
            if (_dataHoverIndex >= 0)
            {
                // The highlight is filled before the text and separators so they stay visible over
                // it.
                e.Graphics.FillRectangle(Brushes.Gray, _dataMouseOverAreas[_dataHoverIndex]);
            }

            // Draw left and right separators and data items.
            for (int i = 0; i < Data.Count; i++)
            {
                e.Graphics.DrawString(Data[i], _dataAreaFont, Brushes.White, _posOfPanelData[i]);
                e.Graphics.DrawLine(Pens.Gray, _leftOfMiddleLines[i], _rightOfMiddleLines[i]);
            }

            // The border is drawn last so nothing covers it. The -1 keeps its right and bottom
            // edges inside the client area.
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
        }

        private void animTimerFadeIn_Tick(object sender, EventArgs e)
        {
            // Each tick raises opacity by 0.06, so it takes about 17 ticks from 0 to opaque. Once
            // a fade-out has begun, this timer stops at its next tick so the two timers do not
            // both change Opacity.
            if (!IsHandleCreated)
                return;

            if (this.IsDisposed)
            {
                // ERROR: cannot proceed further!
                return;
            }

            if (_outGoing)
            {
                // Stop receiveing events.
                _animTimerFadeIn.Stop();
            }
            else
            {
                Opacity += 0.06;
                if (Opacity >= 1)
                {
                    _animTimerFadeIn.Stop();
                }
            }
        }

        private void animTimerFadeOut_Tick(object sender, EventArgs e)
        {
            try
            {
                // Lowers opacity by 0.06 per tick and closes the form on reaching 0. Any exception
                // thrown during a tick is swallowed and the tick ends.
                if (!IsHandleCreated)
                    return;

                if (this.IsDisposed)
                {
                    // ERROR: cannot proceed further!
                    return;
                }

                Opacity -= 0.06;
                if (Opacity <= 0)
                {
                    _animTimerFadeOut.Stop();
                    Close();
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (_animTimerFadeIn != null)
            {
                // The fade-in begins only once the form is shown, with a nominal 10 ms interval.
                _animTimerFadeIn.Interval = 10;
                _animTimerFadeIn.Start();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            FadeOut();
        }

        private void FadeOut()
        {
            // Mouse leave and lost focus both come here. Setting the flag halts the fade-in, and
            // calling Start on a running timer leaves it running.
            _outGoing = true;
            if (_animTimerFadeOut != null)
            {
                _animTimerFadeOut.Interval = 10;
                _animTimerFadeOut.Start();
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            FadeOut();
        }

        /// <param name="accounts">If isMaster == false then Data item ending with "None" will be added when accounts is null or empty</param>
        internal void SetData(List<string> accounts, bool isMaster)
        {
            // _accounts keeps the raw names, while Data gets display strings with a role suffix
            // appended.
            _accounts = accounts;

            // Decorate list for insert into list box.
            if (isMaster)
            {
                // A master panel needs exactly one account. Null, empty or several throws
                // ArgumentException, after _accounts has already been replaced.
                if (accounts == null || accounts.Count != 1)
                    throw new ArgumentException("Exactly 1 master account allowed.");

                List<string> tmp = new List<string>();

                tmp.Add(accounts[0] + " - Master");
                Data = tmp;
            }
            else
            {
                List<string> tmp;
                if (accounts != null && accounts.Count > 0)
                {
                    tmp = new List<string>();
                    foreach (string sub in accounts)
                    {
                        tmp.Add(sub + " - Sub");
                    }
                }
                else
                {
                    tmp = new List<string>();
                    tmp.Add("None");
                }

                Data = tmp;
            }
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                // Each brush and timer is nulled after disposal, so a repeated call skips it.
                // Disposing the timers also ends any fade in progress.
                if (_linearBrushTopHalfOfTitle != null)
                {
                    _linearBrushTopHalfOfTitle.Dispose();
                    _linearBrushTopHalfOfTitle = null;
                }

                if (_solidBrushBottomHalfOfTitle != null)
                {
                    _solidBrushBottomHalfOfTitle.Dispose();
                    _solidBrushBottomHalfOfTitle = null;
                }

                if (_highlitItemBrush != null)
                {
                    _highlitItemBrush.Dispose();
                    _highlitItemBrush = null;
                }

                if (_dataAreaFont != null)
                    _dataAreaFont.Dispose();

                // dispose timers
                if (_animTimerFadeIn != null)
                {
                    _animTimerFadeIn.Dispose();
                    _animTimerFadeIn = null;
                }
                if (_animTimerFadeOut != null)
                {
                    _animTimerFadeOut.Dispose();
                    _animTimerFadeOut = null;
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The bold Font set here is the title font. SetCtrlDimensions replaces this ClientSize at
        /// handle creation.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // FloatingSelectionPanel
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Black;
            ClientSize = new Size(159, 42);
            DoubleBuffered = true;
            Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FloatingSelectionPanel";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.Manual;
            Text = "FloatingSelectionPanel";
            ResumeLayout(false);
        }
        #endregion

    }
}
