/*
 * Shows an account's name, a type label and an info label on a black panel. UpdateDetails and
 * UpdateColour do their work on the UI thread through Invoke, and they do nothing until the
 * control's handle exists. Once UpdateColour sets a colour other than Color.Empty, OnPaint draws a
 * 2-pixel underline in that colour below the name text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using L2.Business.AccountManagement;
using L2.CommonControls;
using System.Drawing;

namespace CALRIRIX.CommonControls.BetInput.Controls
{
    public class AccountDetailsControl : UserControl
    {
        private Label labelAccountInfo;
        private Label labelAccountType;
        private LabelWithObscuredText labelAccName;
        private IContainer components = null;

        public AccountDetailsControl()
        {
            InitializeComponent();
            DoubleBuffered = true;
        }

        bool positionsMode = false;
        public bool PositionsMode
        {
            get { return positionsMode; }
            set
            {
                // Only true changes the font, to 14-point bold; setting false keeps whatever font
                // the name label already has.
                if (value)
                {
                    labelAccName.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
                }

                positionsMode = value;

            }
        }

        /// <summary>
        /// Color.Empty means no underline is drawn. UpdateColour sets this field and the type
        /// label's colour together, so OnPaint can use either one.
        /// </summary>
        Color _colourOfUnderline = Color.Empty;
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Refresh repaints at once, so the underline is drawn again for the new size.
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (_colourOfUnderline != Color.Empty)
            {
                using (Pen p = new Pen(labelAccountType.ForeColor))
                {
                    p.Width = 2;
                    // The underline length follows the measured text width plus 5 pixels, not the
                    // label width, and it sits 3 pixels below the name label's bottom edge.
                    SizeF aSize = e.Graphics.MeasureString(labelAccName.Text, labelAccName.Font);
                    e.Graphics.DrawLine(p, new Point(labelAccName.Location.X, labelAccName.Location.Y + labelAccName.Height + 3), new Point((int)(labelAccName.Location.X + aSize.Width + 5), labelAccName.Location.Y + labelAccName.Height + 3));
                }
            }
        }

        public void UpdateColour(Color col)
        {
            // Calls made before the handle exists are dropped. Invoke waits until the UI thread
            // has run the delegate.
            if (IsHandleCreated)
            {
                Invoke(new MethodInvoker(() =>
                {
                    _colourOfUnderline = labelAccountType.ForeColor = col;
                    Refresh();
                }));
            }

        }

        public void UpdateDetails(AccountDetails details)
        {
            if (IsHandleCreated)
            {
                Invoke(new MethodInvoker(() =>
                {
                    // A null value clears all three labels, and the Color.Empty passed to
                    // UpdateColour turns the underline off.
                    if (details == null)
                    {
                        UpdateColour(Color.Empty);
                        labelAccName.Text = labelAccountType.Text = labelAccountInfo.Text = string.Empty;
                    }
                    else
                    {
                        // Only the exact string "Limited Risk" is shortened, to "LR"; every other
                        // type is shown unchanged.
                        if (details.AccountType == "Limited Risk")
                        {
                            labelAccountType.Text = "LR";
                        }
                        else
                        {
                            labelAccountType.Text = details.AccountType;
                        }
                        labelAccName.Text = details.Name;
                        // In positions mode the WebSiteID is always shown. Otherwise an account
                        // with sub-accounts shows "POA" and any other account shows its WebSiteID.
                        labelAccountInfo.Text = positionsMode ? details.WebSiteID : details.HasSubAccounts? "POA" : details.WebSiteID;
                    }

                }));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            labelAccountInfo = new Label();
            labelAccountType = new Label();
            labelAccName = new LabelWithObscuredText();
            SuspendLayout();
            // 
            // labelAccountInfo
            // 
            labelAccountInfo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelAccountInfo.BackColor = Color.Black;
            labelAccountInfo.Font = new Font("Arial", 9F, FontStyle.Bold);
            labelAccountInfo.ForeColor = Color.White;
            labelAccountInfo.Location = new Point(166, 2);
            labelAccountInfo.Margin = new Padding(1);
            labelAccountInfo.Name = "labelAccountInfo";
            labelAccountInfo.Size = new Size(69, 15);
            labelAccountInfo.TabIndex = 132;
            labelAccountInfo.Text = "accInfo";
            labelAccountInfo.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelAccountType
            // 
            labelAccountType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelAccountType.BackColor = Color.Black;
            labelAccountType.Font = new Font("Arial", 12F, FontStyle.Bold);
            labelAccountType.ForeColor = Color.White;
            labelAccountType.Location = new Point(162, 20);
            labelAccountType.Margin = new Padding(1);
            labelAccountType.Name = "labelAccountType";
            labelAccountType.RightToLeft = RightToLeft.No;
            labelAccountType.Size = new Size(73, 19);
            labelAccountType.TabIndex = 131;
            labelAccountType.Text = "accType";
            labelAccountType.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelAccName
            // 
            labelAccName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelAccName.Font = new Font("Arial", 8F, FontStyle.Bold);
            labelAccName.Location = new Point(3, 10);
            labelAccName.Name = "labelAccName";
            labelAccName.Size = new Size(158, 30);
            labelAccName.TabIndex = 133;
            // 
            // AccountDetailsControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Black;
            Controls.Add(labelAccName);
            Controls.Add(labelAccountInfo);
            Controls.Add(labelAccountType);
            Name = "AccountDetailsControl";
            Size = new Size(236, 41);
            ResumeLayout(false);
        }
    }
}
