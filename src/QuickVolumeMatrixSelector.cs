/*
 * Turns clicks on a 3x3 grid of image buttons into quantities written to a NumericUpDown supplied
 * by the host. Each button's Tag holds a number that the click handler multiplies by the volume
 * multiplier. Clicking the same quantity again adds to the selector instead of replacing it. The
 * last clicked quantity and a countdown are shared by the click handler and the two reset methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using L2.GeneralFunctionLibrary.Logger;


namespace L2.CommonControls
{
    public class QuickVolumeMatrixSelector : UserControl
    {
        private NumericUpDown m_volumeSelector;
        public PanelWithBorder BorderQuickBuy;
        protected L2.CommonControls.GraphicsButton graphicsButtonBottomRight;
        protected L2.CommonControls.GraphicsButton graphicsButtonBottom;
        protected L2.CommonControls.GraphicsButton graphicsButtonBottomLeft;
        protected L2.CommonControls.GraphicsButton graphicsButtonRight;
        protected L2.CommonControls.GraphicsButton graphicsButtonMiddle;
        protected L2.CommonControls.GraphicsButton graphicsButtonLeft;
        protected L2.CommonControls.GraphicsButton graphicsButtonTopRight;
        protected L2.CommonControls.GraphicsButton graphicsButtonTop;
        protected L2.CommonControls.GraphicsButton graphicsButtonTopLeft;

        #region Resource stuff

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (BorderQuickBuy != null)
            {
                BorderQuickBuy.Dispose();
                BorderQuickBuy = null;
            }
            base.Dispose(disposing);
        }
        #endregion



        /// <summary>
        /// Must be set before any grid click, because the click handler reads
        /// m_volumeSelector.Enabled outside its try block. Setting it also hooks the selector's own
        /// MouseDown, which clears the repeat state.
        /// </summary>
        public NumericUpDown VolumeSelector
        {
            set
            {
                m_volumeSelector = value;
                m_volumeSelector.MouseDown += new MouseEventHandler(m_volumeSelector_MouseDown);
            }
        }


        private void m_volumeSelector_MouseDown(object sender, MouseEventArgs e)
        {
            if (!m_volumeSelector.Enabled)
                return;
            m_lastQtyClicked = 0;
        }

        // set to an arry of 9 
        public double[,] ValuesForButtons
        {
            // Needs at least a 3x3 array indexed [row, column]; a smaller one throws after the
            // earlier tags are already set. The click handler reads each Tag back through
            // ToString.
            set
            {
                graphicsButtonTopLeft.Tag = value[0, 0];
                graphicsButtonTop.Tag = value[0, 1];
                graphicsButtonTopRight.Tag = value[0, 2];
                graphicsButtonLeft.Tag = value[1, 0];
                graphicsButtonMiddle.Tag = value[1, 1];
                graphicsButtonRight.Tag = value[1, 2];
                graphicsButtonBottomLeft.Tag = value[2, 0];
                graphicsButtonBottom.Tag = value[2, 1];
                graphicsButtonBottomRight.Tag = value[2, 2];
            }
        }

        // set to an arry of 9 
        public string[,] DisplayValuesForButtons
        {
            set
            {
                graphicsButtonTopLeft.LabelText = value[0, 0];
                graphicsButtonTop.LabelText = value[0, 1];
                graphicsButtonTopRight.LabelText = value[0, 2];
                graphicsButtonLeft.LabelText = value[1, 0];
                graphicsButtonMiddle.LabelText = value[1, 1];
                graphicsButtonRight.LabelText = value[1, 2];
                graphicsButtonBottomLeft.LabelText = value[2, 0];
                graphicsButtonBottom.LabelText = value[2, 1];
                graphicsButtonBottomRight.LabelText = value[2, 2];
            }
        }

        /// <summary>
        /// Scales every button value: a Tag of 2.5 with a multiplier of 10 gives a quantity of 25.
        /// </summary>
        int m_volumeMultiplier = 1;
        public int VolumeMultiplier
        {
            set
            {
                m_volumeMultiplier = value;
            }
        }

        public QuickVolumeMatrixSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set to 2 by each grid click and counted down by ResetLastClickedVol, so a reset that
        /// comes right after a click does not undo the repeat state.
        /// </summary>
        int _volumeSelectionWorkaroundCount = 0;


        // This event needs to called when any of the 9 buttons were clicked
        private void graphicsButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (!m_volumeSelector.Enabled)
                return;

            GraphicsButton btn = sender as GraphicsButton;
            int qty = 0;

            try
            {
                // The cast truncates toward zero, so 2.5 times 3 gives 7. A null or non-numeric
                // Tag throws into the catch with qty still 0.
                qty = (int)(Convert.ToDouble(btn.Tag.ToString()) * m_volumeMultiplier);

                // Clicking 25 three times from an unrelated value gives 25, 50, 75, because the
                // second and third clicks match m_lastQtyClicked. A result outside the selector's
                // Minimum or Maximum throws and is only logged.
                if ((m_lastQtyClicked == qty) || (m_volumeSelector.Value == qty))
                {
                    m_volumeSelector.Value += qty;
                }
                else
                {
                    m_volumeSelector.Value = qty;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("graphicsButton_MouseDown error: " + ex.Message);
            }
            finally
            {
                // Runs even after an error, so a failed conversion records 0 and the next click
                // sets the value instead of adding to it.
                m_lastQtyClicked = qty;
                _volumeSelectionWorkaroundCount = 2;
            }

        }


        int m_lastQtyClicked = 0;
        public void ResetLastClickedVol()
        {
            // The post-decrement tests the old count. After a click sets it to 2, the first two
            // calls only decrement and the third clears the last quantity. Later calls keep
            // decrementing below zero and still clear it.
            if (!(_volumeSelectionWorkaroundCount-- > 0))
            {
                m_lastQtyClicked = 0;
            }
        }
        public void ResetLastClickedVolume()
        { // Do not reset _volumeSelectionWorkaroundCount here 
            m_lastQtyClicked = 0;
        }


        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickVolumeMatrixSelector));
            this.BorderQuickBuy = new PanelWithBorder();
            this.graphicsButtonBottomRight = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonBottom = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonBottomLeft = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonRight = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonMiddle = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonLeft = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonTopRight = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonTop = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonTopLeft = new L2.CommonControls.GraphicsButton();
            this.BorderQuickBuy.SuspendLayout();
            this.SuspendLayout();
            // 
            // BorderQuickBuy
            // 
            this.BorderQuickBuy.BackColor = System.Drawing.Color.Black;
            this.BorderQuickBuy.BorderColor = System.Drawing.Color.Gray;
            this.BorderQuickBuy.BordersToPaint = PanelWithBorder.EBorders.ALL;
            this.BorderQuickBuy.BorderThickness = ((uint)(1u));
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonBottomRight);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonBottom);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonBottomLeft);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonRight);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonMiddle);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonLeft);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonTopRight);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonTop);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonTopLeft);
            this.BorderQuickBuy.GradientBackground = false;
            this.BorderQuickBuy.Location = new System.Drawing.Point(0, 0);
            this.BorderQuickBuy.Margin = new System.Windows.Forms.Padding(0);
            this.BorderQuickBuy.Name = "panelWithBorderQuickBuy";
            this.BorderQuickBuy.Size = new System.Drawing.Size(75, 71);
            this.BorderQuickBuy.TabIndex = 97;
            // 
            // graphicsButtonBottomRight
            // 
            this.graphicsButtonBottomRight.AllowKeyboard = true;
            this.graphicsButtonBottomRight.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottomRight.Depressed")));
            this.graphicsButtonBottomRight.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonBottomRight.DrawDropDownArrow = false;
            this.graphicsButtonBottomRight.DrawFocusRectangle = false;
            this.graphicsButtonBottomRight.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottomRight.Highlit")));
            this.graphicsButtonBottomRight.Icon = null;
            this.graphicsButtonBottomRight.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonBottomRight.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonBottomRight.LabelText = "";
            this.graphicsButtonBottomRight.Location = new System.Drawing.Point(50, 47);
            this.graphicsButtonBottomRight.Name = "graphicsButtonBottomRight";
            this.graphicsButtonBottomRight.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottomRight.Normal")));
            this.graphicsButtonBottomRight.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonBottomRight.TabIndex = 88;
            this.graphicsButtonBottomRight.MouseDown += new MouseEventHandler(this.graphicsButton_MouseDown);
            // 
            // graphicsButtonBottom
            // 
            this.graphicsButtonBottom.AllowKeyboard = true;
            this.graphicsButtonBottom.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottom.Depressed")));
            this.graphicsButtonBottom.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonBottom.DrawDropDownArrow = false;
            this.graphicsButtonBottom.DrawFocusRectangle = false;
            this.graphicsButtonBottom.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottom.Highlit")));
            this.graphicsButtonBottom.Icon = null;
            this.graphicsButtonBottom.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonBottom.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonBottom.LabelText = "";
            this.graphicsButtonBottom.Location = new System.Drawing.Point(26, 47);
            this.graphicsButtonBottom.Name = "graphicsButtonBottom";
            this.graphicsButtonBottom.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottom.Normal")));
            this.graphicsButtonBottom.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonBottom.TabIndex = 87;
            this.graphicsButtonBottom.MouseDown += new MouseEventHandler(this.graphicsButton_MouseDown);
            // 
            // graphicsButtonBottomLeft
            // 
            this.graphicsButtonBottomLeft.AllowKeyboard = true;
            this.graphicsButtonBottomLeft.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottomLeft.Depressed")));
            this.graphicsButtonBottomLeft.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonBottomLeft.DrawDropDownArrow = false;
            this.graphicsButtonBottomLeft.DrawFocusRectangle = false;
            this.graphicsButtonBottomLeft.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottomLeft.Highlit")));
            this.graphicsButtonBottomLeft.Icon = null;
            this.graphicsButtonBottomLeft.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonBottomLeft.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonBottomLeft.LabelText = "";
            this.graphicsButtonBottomLeft.Location = new System.Drawing.Point(1, 47);
            this.graphicsButtonBottomLeft.Name = "graphicsButtonBottomLeft";
            this.graphicsButtonBottomLeft.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottomLeft.Normal")));
            this.graphicsButtonBottomLeft.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonBottomLeft.TabIndex = 86;
            this.graphicsButtonBottomLeft.MouseDown += new MouseEventHandler(this.graphicsButton_MouseDown);
            // 
            // graphicsButtonRight
            // 
            this.graphicsButtonRight.AllowKeyboard = true;
            this.graphicsButtonRight.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonRight.Depressed")));
            this.graphicsButtonRight.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonRight.DrawDropDownArrow = false;
            this.graphicsButtonRight.DrawFocusRectangle = false;
            this.graphicsButtonRight.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonRight.Highlit")));
            this.graphicsButtonRight.Icon = null;
            this.graphicsButtonRight.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonRight.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonRight.LabelText = "";
            this.graphicsButtonRight.Location = new System.Drawing.Point(50, 24);
            this.graphicsButtonRight.Name = "graphicsButtonRight";
            this.graphicsButtonRight.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonRight.Normal")));
            this.graphicsButtonRight.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonRight.TabIndex = 85;
            this.graphicsButtonRight.MouseDown += new MouseEventHandler(this.graphicsButton_MouseDown);
            // 
            // graphicsButtonMiddle
            // 
            this.graphicsButtonMiddle.AllowKeyboard = true;
            this.graphicsButtonMiddle.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonMiddle.Depressed")));
            this.graphicsButtonMiddle.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonMiddle.DrawDropDownArrow = false;
            this.graphicsButtonMiddle.DrawFocusRectangle = false;
            this.graphicsButtonMiddle.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonMiddle.Highlit")));
            this.graphicsButtonMiddle.Icon = null;
            this.graphicsButtonMiddle.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonMiddle.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonMiddle.LabelText = "";
            this.graphicsButtonMiddle.Location = new System.Drawing.Point(26, 24);
            this.graphicsButtonMiddle.Name = "graphicsButtonMiddle";
            this.graphicsButtonMiddle.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonMiddle.Normal")));
            this.graphicsButtonMiddle.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonMiddle.TabIndex = 84;
            this.graphicsButtonMiddle.MouseDown += new MouseEventHandler(this.graphicsButton_MouseDown);
            // 
            // graphicsButtonLeft
            // 
            this.graphicsButtonLeft.AllowKeyboard = true;
            this.graphicsButtonLeft.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonLeft.Depressed")));
            this.graphicsButtonLeft.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonLeft.DrawDropDownArrow = false;
            this.graphicsButtonLeft.DrawFocusRectangle = false;
            this.graphicsButtonLeft.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonLeft.Highlit")));
            this.graphicsButtonLeft.Icon = null;
            this.graphicsButtonLeft.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonLeft.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonLeft.LabelText = "";
            this.graphicsButtonLeft.Location = new System.Drawing.Point(1, 24);
            this.graphicsButtonLeft.Name = "graphicsButtonLeft";
            this.graphicsButtonLeft.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonLeft.Normal")));
            this.graphicsButtonLeft.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonLeft.TabIndex = 83;
            this.graphicsButtonLeft.MouseDown += new MouseEventHandler(this.graphicsButton_MouseDown);
            // 
            // graphicsButtonTopRight
            // 
            this.graphicsButtonTopRight.AllowKeyboard = true;
            this.graphicsButtonTopRight.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonTopRight.Depressed")));
            this.graphicsButtonTopRight.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonTopRight.DrawDropDownArrow = false;
            this.graphicsButtonTopRight.DrawFocusRectangle = false;
            this.graphicsButtonTopRight.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonTopRight.Highlit")));
            this.graphicsButtonTopRight.Icon = null;
            this.graphicsButtonTopRight.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonTopRight.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonTopRight.LabelText = "";
            this.graphicsButtonTopRight.Location = new System.Drawing.Point(50, 1);
            this.graphicsButtonTopRight.Name = "graphicsButtonTopRight";
            this.graphicsButtonTopRight.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonTopRight.Normal")));
            this.graphicsButtonTopRight.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonTopRight.TabIndex = 82;
            this.graphicsButtonTopRight.MouseDown += new MouseEventHandler(this.graphicsButton_MouseDown);
            // 
            // graphicsButtonTop
            // 
            this.graphicsButtonTop.AllowKeyboard = true;
            this.graphicsButtonTop.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonTop.Depressed")));
            this.graphicsButtonTop.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonTop.DrawDropDownArrow = false;
            this.graphicsButtonTop.DrawFocusRectangle = false;
            this.graphicsButtonTop.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonTop.Highlit")));
            this.graphicsButtonTop.Icon = null;
            this.graphicsButtonTop.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonTop.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonTop.LabelText = "";
            this.graphicsButtonTop.Location = new System.Drawing.Point(26, 1);
            this.graphicsButtonTop.Name = "graphicsButtonTop";
            this.graphicsButtonTop.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonTop.Normal")));
            this.graphicsButtonTop.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonTop.TabIndex = 81;
            this.graphicsButtonTop.MouseDown += new MouseEventHandler(this.graphicsButton_MouseDown);
            // 
            // graphicsButtonTopLeft
            // 
            this.graphicsButtonTopLeft.AllowKeyboard = true;
            this.graphicsButtonTopLeft.Depressed = global::L2.CommonControls.Properties.Resources.Quick_Vol_Button___Down;
            this.graphicsButtonTopLeft.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonTopLeft.DrawDropDownArrow = false;
            this.graphicsButtonTopLeft.DrawFocusRectangle = false;
            this.graphicsButtonTopLeft.Highlit = global::L2.CommonControls.Properties.Resources.Quick_Vol_Button___Up_Lit;
            this.graphicsButtonTopLeft.Icon = null;
            this.graphicsButtonTopLeft.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonTopLeft.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonTopLeft.LabelText = "";
            this.graphicsButtonTopLeft.Location = new System.Drawing.Point(1, 1);
            this.graphicsButtonTopLeft.Name = "graphicsButtonTopLeft";
            this.graphicsButtonTopLeft.Normal = global::L2.CommonControls.Properties.Resources.Quick_Vol_Button___Up;
            this.graphicsButtonTopLeft.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonTopLeft.TabIndex = 80;
            this.graphicsButtonTopLeft.MouseDown += new MouseEventHandler(this.graphicsButton_MouseDown);
            // 
            // QuickVolumeMatrixSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.BorderQuickBuy);
            this.Name = "QuickVolumeMatrixSelector";
            this.Size = new System.Drawing.Size(75, 71);
            this.BorderQuickBuy.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
