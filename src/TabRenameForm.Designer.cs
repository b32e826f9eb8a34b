using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace L2.CommonControls
{
    partial class TabRenameForm
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( TabRenameForm ) );
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelWithBorder1 = new L2.CommonControls.PanelWithBorder();
            this.textboxNewName = new System.Windows.Forms.TextBox();
            this.sectionControl2 = new SectionControl();
            this.textboxOldName = new System.Windows.Forms.TextBox();
            this.sectionControl1 = new SectionControl();
            panelWithBorder1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Right ) ) );
            this.buttonOK.DialogResult = DialogResult.None;
            this.buttonOK.ForeColor = Color.White;
            this.buttonOK.Font = new Font( "Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.buttonOK.Text = "OK";
            this.buttonOK.Location = new System.Drawing.Point(148, 108);
            this.buttonOK.MaximumSize = new System.Drawing.Size(63, 26);
            this.buttonOK.MinimumSize = new System.Drawing.Size(63, 26);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(63, 26);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.KeyPress += new KeyPressEventHandler( this.Form_KeyPress );
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ( (AnchorStyles)( ( AnchorStyles.Bottom | AnchorStyles.Right ) ) );
            this.buttonCancel.DialogResult = DialogResult.None;
            this.buttonCancel.ForeColor = Color.White;
            this.buttonCancel.Font = new Font( "Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Location = new System.Drawing.Point( 217, 108 );
            this.buttonCancel.MaximumSize = new System.Drawing.Size(63, 26);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(63, 26);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(63, 26);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.KeyPress += new KeyPressEventHandler( this.Form_KeyPress );
            // 
            // panelWithBorder1
            // 
            this.panelWithBorder1.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
                        | AnchorStyles.Right ) ) );
            this.panelWithBorder1.BackColor = Color.Black;
            this.panelWithBorder1.BorderColor = Color.Gray;
            this.panelWithBorder1.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
            this.panelWithBorder1.BorderThickness = 1U;
            this.panelWithBorder1.Controls.Add(this.textboxNewName);
            this.panelWithBorder1.Controls.Add(this.sectionControl2);
            this.panelWithBorder1.Controls.Add(this.textboxOldName);
            this.panelWithBorder1.Controls.Add(this.sectionControl1);
            this.panelWithBorder1.GradientBackground = false;
            this.panelWithBorder1.Location = new System.Drawing.Point(9, 9);
            this.panelWithBorder1.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithBorder1.Name = "panelWithBorder1";
            this.panelWithBorder1.Size = new System.Drawing.Size(274, 88);
            this.panelWithBorder1.TabIndex = 0;
            // 
            // textboxNewName
            // 
            this.textboxNewName.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
                        | AnchorStyles.Right ) ) );
            this.textboxNewName.Location = new System.Drawing.Point(22, 66);
            this.textboxNewName.MaxLength = 20;
            this.textboxNewName.Name = "textboxNewName";
            this.textboxNewName.Size = new System.Drawing.Size(230, 20);
            this.textboxNewName.TabIndex = 0;
            this.textboxNewName.KeyPress += new KeyPressEventHandler( this.Form_KeyPress );
            // 
            // sectionControl2
            // 
            this.sectionControl2.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
                        | AnchorStyles.Right ) ) );
            this.sectionControl2.BackColor = Color.Black;
            this.sectionControl2.BorderColor = Color.DarkGray;
            this.sectionControl2.BordersToPaint = L2.CommonControls.BaseControl.EBorders.ALL;
            this.sectionControl2.BorderThickness = 1U;
            this.sectionControl2.ColourOfBottomHalf = Color.Black;
            this.sectionControl2.ColourOfTopHalfBottomGradient = Color.Black;
            this.sectionControl2.ColourOfTopHalfTopGradient = Color.Black;
            this.sectionControl2.ExpandState = L2.CommonControls.SectionControl.State.Contracted;
            this.sectionControl2.ExpansionAllowed = true;
            this.sectionControl2.Font = new Font( "Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.sectionControl2.ForeColor = Color.White;
            this.sectionControl2.HighlightEnabled = false;
            this.sectionControl2.InstitutionalMode = false;
            this.sectionControl2.Location = new System.Drawing.Point(0, 44);
            this.sectionControl2.Margin = new System.Windows.Forms.Padding(0);
            this.sectionControl2.Name = "sectionControl2";
            this.sectionControl2.ResetButtonVisible = false;
            this.sectionControl2.ShowArrow = false;
            this.sectionControl2.Size = new System.Drawing.Size(274, 20);
            this.sectionControl2.SpecificBordersToPaint = L2.CommonControls.BaseControl.EBordersSpecific.ALL;
            this.sectionControl2.TabIndex = 4;
            this.sectionControl2.TabStop = false;
            this.sectionControl2.Title = "New Title";
            this.sectionControl2.TitleCenter = "";
            this.sectionControl2.TitleCenterColor = Color.White;
            this.sectionControl2.TitleColour = Color.White;
            this.sectionControl2.TitleFont = new Font( "Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.sectionControl2.TitleImage = null;
            this.sectionControl2.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // textboxOldName
            // 
            this.textboxOldName.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
                        | AnchorStyles.Right ) ) );
            this.textboxOldName.Enabled = false;
            this.textboxOldName.Location = new System.Drawing.Point(22, 22);
            this.textboxOldName.MaxLength = 20;
            this.textboxOldName.Name = "textboxOldName";
            this.textboxOldName.ReadOnly = true;
            this.textboxOldName.Size = new System.Drawing.Size(230, 20);
            this.textboxOldName.TabIndex = 5;
            // 
            // sectionControl1
            // 
            this.sectionControl1.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Top | AnchorStyles.Left )
                        | AnchorStyles.Right ) ) );
            this.sectionControl1.BackColor = Color.Black;
            this.sectionControl1.BorderColor = Color.DarkGray;
            this.sectionControl1.BordersToPaint = L2.CommonControls.BaseControl.EBorders.ALL;
            this.sectionControl1.BorderThickness = 1U;
            this.sectionControl1.ColourOfBottomHalf = Color.Black;
            this.sectionControl1.ColourOfTopHalfBottomGradient = Color.Black;
            this.sectionControl1.ColourOfTopHalfTopGradient = Color.Black;
            this.sectionControl1.ExpandState = L2.CommonControls.SectionControl.State.Contracted;
            this.sectionControl1.ExpansionAllowed = true;
            this.sectionControl1.Font = new Font( "Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.sectionControl1.ForeColor = Color.White;
            this.sectionControl1.HighlightEnabled = false;
            this.sectionControl1.InstitutionalMode = false;
            this.sectionControl1.Location = new System.Drawing.Point(0, 0);
            this.sectionControl1.Margin = new System.Windows.Forms.Padding(0);
            this.sectionControl1.Name = "sectionControl1";
            this.sectionControl1.ResetButtonVisible = false;
            this.sectionControl1.ShowArrow = false;
            this.sectionControl1.Size = new System.Drawing.Size(274, 20);
            this.sectionControl1.SpecificBordersToPaint = L2.CommonControls.BaseControl.EBordersSpecific.ALL;
            this.sectionControl1.TabIndex = 6;
            this.sectionControl1.TabStop = false;
            this.sectionControl1.Title = "Old Title";
            this.sectionControl1.TitleCenter = "";
            this.sectionControl1.TitleCenterColor = Color.White;
            this.sectionControl1.TitleColour = Color.White;
            this.sectionControl1.TitleFont = new Font( "Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.sectionControl1.TitleImage = null;
            this.sectionControl1.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // TabRenameForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = Color.Black;
            this.ClientSize = new System.Drawing.Size(292, 146);
            Controls.Add(this.panelWithBorder1);
            Controls.Add(this.buttonOK);
            Controls.Add(this.buttonCancel);
            ForeColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "TabRenameForm";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Rename Tab";
            Load += new System.EventHandler( this.TabRenameForm_Load );
            panelWithBorder1.ResumeLayout( false );
            panelWithBorder1.PerformLayout();
            ResumeLayout( false );

        }
        #endregion

        private SectionControl sectionControl1;
        private SectionControl sectionControl2;
        private TextBox textboxOldName;
        private TextBox textboxNewName;
        private Button buttonCancel;
        private Button buttonOK;
        private PanelWithBorder panelWithBorder1;
    }
}
