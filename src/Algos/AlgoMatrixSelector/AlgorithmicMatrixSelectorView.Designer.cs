namespace L2.CommonControls.Algos.AlgoMatrixSelector
{
    partial class AlgorithmicMatrixSelectorView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlgorithmicMatrixSelectorView));
            this.BorderQuickBuy = new L2.CommonControls.PanelWithBorder();
            this.graphicsButtonBottomRight = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonBottom = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonBottomLeft = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonRight = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonMiddle = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonLeft = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonTopRight = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonTop = new L2.CommonControls.GraphicsButton();
            this.graphicsButtonTopLeft = new L2.CommonControls.GraphicsButton();
            this.TimerHide = new System.Windows.Forms.Timer(this.components);
            this.BorderQuickBuy.SuspendLayout();
            this.SuspendLayout();
            // 
            // BorderQuickBuy
            // 
            this.BorderQuickBuy.AutoSize = true;
            this.BorderQuickBuy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderQuickBuy.BackColor = System.Drawing.Color.DarkOrange;
            this.BorderQuickBuy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BorderQuickBuy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(128)))), ((int)(((byte)(64)))));
            this.BorderQuickBuy.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
            this.BorderQuickBuy.BorderThickness = ((uint)(5u));
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonBottomRight);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonBottom);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonBottomLeft);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonRight);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonMiddle);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonLeft);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonTopRight);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonTop);
            this.BorderQuickBuy.Controls.Add(this.graphicsButtonTopLeft);
            this.BorderQuickBuy.GradientBackground = true;
            this.BorderQuickBuy.Location = new System.Drawing.Point(1, 1);
            this.BorderQuickBuy.Margin = new System.Windows.Forms.Padding(1);
            this.BorderQuickBuy.Name = "BorderQuickBuy";
            this.BorderQuickBuy.Size = new System.Drawing.Size(79, 74);
            this.BorderQuickBuy.TabIndex = 97;
            // 
            // graphicsButtonBottomRight
            // 
            this.graphicsButtonBottomRight.AllowKeyboard = true;
            this.graphicsButtonBottomRight.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottomRight.Depressed")));
            this.graphicsButtonBottomRight.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonBottomRight.Disabled = null;
            this.graphicsButtonBottomRight.DrawDropDownArrow = false;
            this.graphicsButtonBottomRight.DrawFocusRectangle = false;
            this.graphicsButtonBottomRight.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottomRight.Highlit")));
            this.graphicsButtonBottomRight.Icon = null;
            this.graphicsButtonBottomRight.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonBottomRight.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonBottomRight.LabelText = "";
            this.graphicsButtonBottomRight.Location = new System.Drawing.Point(52, 49);
            this.graphicsButtonBottomRight.Name = "graphicsButtonBottomRight";
            this.graphicsButtonBottomRight.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottomRight.Normal")));
            this.graphicsButtonBottomRight.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonBottomRight.TabIndex = 88;
            this.graphicsButtonBottomRight.MouseDown += new System.Windows.Forms.MouseEventHandler(GraphicsButtonOnMouseDown);
            // 
            // graphicsButtonBottom
            // 
            this.graphicsButtonBottom.AllowKeyboard = true;
            this.graphicsButtonBottom.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottom.Depressed")));
            this.graphicsButtonBottom.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonBottom.Disabled = null;
            this.graphicsButtonBottom.DrawDropDownArrow = false;
            this.graphicsButtonBottom.DrawFocusRectangle = false;
            this.graphicsButtonBottom.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottom.Highlit")));
            this.graphicsButtonBottom.Icon = null;
            this.graphicsButtonBottom.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonBottom.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonBottom.LabelText = "";
            this.graphicsButtonBottom.Location = new System.Drawing.Point(28, 49);
            this.graphicsButtonBottom.Name = "graphicsButtonBottom";
            this.graphicsButtonBottom.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottom.Normal")));
            this.graphicsButtonBottom.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonBottom.TabIndex = 87;
            this.graphicsButtonBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(GraphicsButtonOnMouseDown);
            // 
            // graphicsButtonBottomLeft
            // 
            this.graphicsButtonBottomLeft.AllowKeyboard = true;
            this.graphicsButtonBottomLeft.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottomLeft.Depressed")));
            this.graphicsButtonBottomLeft.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonBottomLeft.Disabled = null;
            this.graphicsButtonBottomLeft.DrawDropDownArrow = false;
            this.graphicsButtonBottomLeft.DrawFocusRectangle = false;
            this.graphicsButtonBottomLeft.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottomLeft.Highlit")));
            this.graphicsButtonBottomLeft.Icon = null;
            this.graphicsButtonBottomLeft.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonBottomLeft.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonBottomLeft.LabelText = "";
            this.graphicsButtonBottomLeft.Location = new System.Drawing.Point(3, 49);
            this.graphicsButtonBottomLeft.Name = "graphicsButtonBottomLeft";
            this.graphicsButtonBottomLeft.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonBottomLeft.Normal")));
            this.graphicsButtonBottomLeft.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonBottomLeft.TabIndex = 86;
            this.graphicsButtonBottomLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(GraphicsButtonOnMouseDown);
            // 
            // graphicsButtonRight
            // 
            this.graphicsButtonRight.AllowKeyboard = true;
            this.graphicsButtonRight.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonRight.Depressed")));
            this.graphicsButtonRight.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonRight.Disabled = null;
            this.graphicsButtonRight.DrawDropDownArrow = false;
            this.graphicsButtonRight.DrawFocusRectangle = false;
            this.graphicsButtonRight.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonRight.Highlit")));
            this.graphicsButtonRight.Icon = null;
            this.graphicsButtonRight.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonRight.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonRight.LabelText = "";
            this.graphicsButtonRight.Location = new System.Drawing.Point(52, 26);
            this.graphicsButtonRight.Name = "graphicsButtonRight";
            this.graphicsButtonRight.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonRight.Normal")));
            this.graphicsButtonRight.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonRight.TabIndex = 85;
            this.graphicsButtonRight.MouseDown += new System.Windows.Forms.MouseEventHandler(GraphicsButtonOnMouseDown);
            // 
            // graphicsButtonMiddle
            // 
            this.graphicsButtonMiddle.AllowKeyboard = true;
            this.graphicsButtonMiddle.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonMiddle.Depressed")));
            this.graphicsButtonMiddle.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonMiddle.Disabled = null;
            this.graphicsButtonMiddle.DrawDropDownArrow = false;
            this.graphicsButtonMiddle.DrawFocusRectangle = false;
            this.graphicsButtonMiddle.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonMiddle.Highlit")));
            this.graphicsButtonMiddle.Icon = null;
            this.graphicsButtonMiddle.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonMiddle.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonMiddle.LabelText = "";
            this.graphicsButtonMiddle.Location = new System.Drawing.Point(28, 26);
            this.graphicsButtonMiddle.Name = "graphicsButtonMiddle";
            this.graphicsButtonMiddle.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonMiddle.Normal")));
            this.graphicsButtonMiddle.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonMiddle.TabIndex = 84;
            this.graphicsButtonMiddle.MouseDown += new System.Windows.Forms.MouseEventHandler(GraphicsButtonOnMouseDown);
            // 
            // graphicsButtonLeft
            // 
            this.graphicsButtonLeft.AllowKeyboard = true;
            this.graphicsButtonLeft.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonLeft.Depressed")));
            this.graphicsButtonLeft.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonLeft.Disabled = null;
            this.graphicsButtonLeft.DrawDropDownArrow = false;
            this.graphicsButtonLeft.DrawFocusRectangle = false;
            this.graphicsButtonLeft.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonLeft.Highlit")));
            this.graphicsButtonLeft.Icon = null;
            this.graphicsButtonLeft.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonLeft.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonLeft.LabelText = "";
            this.graphicsButtonLeft.Location = new System.Drawing.Point(3, 26);
            this.graphicsButtonLeft.Name = "graphicsButtonLeft";
            this.graphicsButtonLeft.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonLeft.Normal")));
            this.graphicsButtonLeft.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonLeft.TabIndex = 83;
            this.graphicsButtonLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(GraphicsButtonOnMouseDown);
            // 
            // graphicsButtonTopRight
            // 
            this.graphicsButtonTopRight.AllowKeyboard = true;
            this.graphicsButtonTopRight.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonTopRight.Depressed")));
            this.graphicsButtonTopRight.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonTopRight.Disabled = null;
            this.graphicsButtonTopRight.DrawDropDownArrow = false;
            this.graphicsButtonTopRight.DrawFocusRectangle = false;
            this.graphicsButtonTopRight.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonTopRight.Highlit")));
            this.graphicsButtonTopRight.Icon = null;
            this.graphicsButtonTopRight.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonTopRight.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonTopRight.LabelText = "";
            this.graphicsButtonTopRight.Location = new System.Drawing.Point(52, 3);
            this.graphicsButtonTopRight.Name = "graphicsButtonTopRight";
            this.graphicsButtonTopRight.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonTopRight.Normal")));
            this.graphicsButtonTopRight.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonTopRight.TabIndex = 82;
            this.graphicsButtonTopRight.MouseDown += new System.Windows.Forms.MouseEventHandler(GraphicsButtonOnMouseDown);
            // 
            // graphicsButtonTop
            // 
            this.graphicsButtonTop.AllowKeyboard = true;
            this.graphicsButtonTop.Depressed = ((System.Drawing.Image)(resources.GetObject("graphicsButtonTop.Depressed")));
            this.graphicsButtonTop.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonTop.Disabled = null;
            this.graphicsButtonTop.DrawDropDownArrow = false;
            this.graphicsButtonTop.DrawFocusRectangle = false;
            this.graphicsButtonTop.Highlit = ((System.Drawing.Image)(resources.GetObject("graphicsButtonTop.Highlit")));
            this.graphicsButtonTop.Icon = null;
            this.graphicsButtonTop.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonTop.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonTop.LabelText = "";
            this.graphicsButtonTop.Location = new System.Drawing.Point(28, 3);
            this.graphicsButtonTop.Name = "graphicsButtonTop";
            this.graphicsButtonTop.Normal = ((System.Drawing.Image)(resources.GetObject("graphicsButtonTop.Normal")));
            this.graphicsButtonTop.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonTop.TabIndex = 81;
            this.graphicsButtonTop.MouseDown += new System.Windows.Forms.MouseEventHandler(GraphicsButtonOnMouseDown);
            // 
            // graphicsButtonTopLeft
            // 
            this.graphicsButtonTopLeft.AllowKeyboard = true;
            this.graphicsButtonTopLeft.Depressed = global::L2.CommonControls.Properties.Resources.Quick_Vol_Button___Down;
            this.graphicsButtonTopLeft.DialogResult = System.Windows.Forms.DialogResult.None;
            this.graphicsButtonTopLeft.Disabled = null;
            this.graphicsButtonTopLeft.DrawDropDownArrow = false;
            this.graphicsButtonTopLeft.DrawFocusRectangle = false;
            this.graphicsButtonTopLeft.Highlit = global::L2.CommonControls.Properties.Resources.Quick_Vol_Button___Up_Lit;
            this.graphicsButtonTopLeft.Icon = null;
            this.graphicsButtonTopLeft.LabelColor = System.Drawing.Color.White;
            this.graphicsButtonTopLeft.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.graphicsButtonTopLeft.LabelText = "";
            this.graphicsButtonTopLeft.Location = new System.Drawing.Point(3, 3);
            this.graphicsButtonTopLeft.Name = "graphicsButtonTopLeft";
            this.graphicsButtonTopLeft.Normal = global::L2.CommonControls.Properties.Resources.Quick_Vol_Button___Up;
            this.graphicsButtonTopLeft.Size = new System.Drawing.Size(24, 22);
            this.graphicsButtonTopLeft.TabIndex = 80;
            this.graphicsButtonTopLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(GraphicsButtonOnMouseDown);
            // 
            // TimerHide
            // 
            this.TimerHide.Interval = 250;
            this.TimerHide.Tick += new System.EventHandler(this.TimerHideOnTick);
            // 
            // AlgorithmicMatrixSelectorView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.BorderQuickBuy);
            this.Name = "AlgorithmicMatrixSelectorView";
            this.Size = new System.Drawing.Size(81, 76);
            this.MouseLeave += new System.EventHandler(this.PopupVolumeMatrixSelectorOnMouseLeave);
            this.BorderQuickBuy.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected GraphicsButton graphicsButtonBottomRight;
        protected GraphicsButton graphicsButtonBottom;
        protected GraphicsButton graphicsButtonBottomLeft;
        protected GraphicsButton graphicsButtonRight;
        protected GraphicsButton graphicsButtonMiddle;
        protected GraphicsButton graphicsButtonLeft;
        protected GraphicsButton graphicsButtonTopRight;
        protected GraphicsButton graphicsButtonTop;
        protected GraphicsButton graphicsButtonTopLeft;
        private System.Windows.Forms.Timer TimerHide;
        public PanelWithBorder BorderQuickBuy;
    }
}
