/*
 * A preference page for the tradebook. It is a WinForms control whose two check boxes,
 * blink-interval spinner and two WAV path boxes hold five plugin config options. On Load it builds
 * a PluginConfigOptions set with defaults, registers itself with the application and copies the
 * stored values into the controls. Only after that does it hook the sound path TextChanged
 * handlers. Edits go to CheckIfUpdateNeeded, and SavePreferences sends the launcher only the
 * options whose control value differs from the stored text. Disposal unregisters the plugin, but
 * only if Load created the options.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using L2.Business;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.Preferences
{
    /// <summary>
    /// Implementing IL2PluginConfig lets L2Application register this control directly. The
    /// inherited _pluginConfigOptions stays null until Load gets past its entry-assembly check.
    /// </summary>
    public class TradebookPreferences : PreferenceControl, IPreferenceControl, L2.GeneralFunctionLibrary.Launcher.IL2PluginConfig
    {
        /// <summary>
        /// Set by the first LocalDispose, so a second Dispose call does not unregister the plugin
        /// again.
        /// </summary>
        private bool _disposed = false;
        private System.Windows.Forms.TextBox soundTradeReportPathTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox soundPathTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private PanelWithBorder panelMain;
        private PanelWithBorder panelWithBorder1;
        private System.Windows.Forms.NumericUpDown blinkTimeoutNumericUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox heatmapCheckBox;
        private GraphicsButton browseSoundGraphicsButton;

        /// <summary>
        /// The shared translator instance, used to look up every display string by key.
        /// </summary>
        L2.GeneralFunctionLibrary.Translator.Translator translator = L2.GeneralFunctionLibrary.Translator.Translator.Instance;

        private GraphicsButton browseSoundTradeReportGraphicsButton;
        private System.Windows.Forms.CheckBox checkBoxHideHFT;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The config work is done in Load rather than the constructor, so building the control
        /// creates no options and registers nothing.
        /// </summary>
        public TradebookPreferences()
        {
            InitializeComponent();
            this.Load += new EventHandler(TradebookPreferences_Load);
        }

        private void TradebookPreferences_Load(object sender, EventArgs e)
        {
            // With no entry assembly the method stops here and _pluginConfigOptions stays null.
            // The null checks in SavePreferences, LocalDispose and the blink handler cover that
            // case.
            if (System.Reflection.Assembly.GetEntryAssembly() == null)
                return;
            _pluginConfigOptions = new L2.GeneralFunctionLibrary.Launcher.PluginConfigOptions();

            // The blink default is the spinner's current text, for example "2.0" for the designer
            // value 2 shown with one decimal place; the culture decides the separator.
            _pluginConfigOptions.AddConfigOption("TradebookBlinkInterval", this.blinkTimeoutNumericUpDown.Text);
            _pluginConfigOptions.AddConfigOption("TradebookCustomSoundOrders", "");
            _pluginConfigOptions.AddConfigOption("TradebookCustomSoundTradeReport", "");
            _pluginConfigOptions.AddConfigOption("TradebookDiffFromTouch", "false");
            _pluginConfigOptions.AddConfigOption("TradebookHideHFT", "false");

            // LocalDispose undoes this registration.
            L2.GeneralFunctionLibrary.L2Application.RegisterPluginDirect(this);
            // The stored values are shown, so a later Apply does not write the defaults over them.
            ResetToDefaultValues();
            // Hide HFT then overrides what ResetToDefaultValues set. The central repository value
            // wins when it is present; otherwise the box follows AccountManager's IGUser flag.
            // Convert.ToBoolean accepts true or false in any letter case and throws
            // FormatException on other text.
            string hideHFT = GeneralFunctionLibrary.CentralConfigOptionRepository.Instance.GetOption("TradebookHideHFT");
            if (!string.IsNullOrEmpty(hideHFT))
            {
                checkBoxHideHFT.Checked = Convert.ToBoolean(hideHFT);
            }
            else
            {
                checkBoxHideHFT.Checked = AccountManager.Instance.IGUser;
            }
            // The sound paths are set before their TextChanged handlers are attached, so loading
            // them reports no edit. The check boxes are wired in InitializeComponent, so they do
            // raise CheckedChanged during this load.
            this.soundPathTextBox.Text = _pluginConfigOptions.GetOption("TradebookCustomSoundOrders");
            this.soundPathTextBox.TextChanged += SoundPathTextBox_TextChanged;
            this.soundTradeReportPathTextBox.Text = _pluginConfigOptions.GetOption("TradebookCustomSoundTradeReport");
            this.soundTradeReportPathTextBox.TextChanged += SoundTradeReportPathTextBox_TextChanged; ;
            // Translation runs last and replaces the English designer texts.
            this.PerformTranslations();
        }

        private void SoundTradeReportPathTextBox_TextChanged(object sender, EventArgs e)
        {
            CheckIfUpdateNeeded("TradebookCustomSoundTradeReport", Convert.ToString(soundTradeReportPathTextBox.Text), false);
        }

        private void SoundPathTextBox_TextChanged(object sender, EventArgs e)
        {
            CheckIfUpdateNeeded("TradebookCustomSoundOrders", Convert.ToString(soundPathTextBox.Text), false);
        }

        private void PerformTranslations()
        {
            heatmapCheckBox.Text = translator.GetWord("PreferencesTradebook_ShowDiff");
            label1.Text = translator.GetWord("PreferencesTradebook_BlinkInt");
            label2.Text = translator.GetWord("PreferencesTradebook_Seconds");
            label3.Text = translator.GetWord("PreferencesTradebook_CustomOrders");
            label4.Text = translator.GetWord("PreferencesTradebook_CustomTrades");
            // Both browse buttons share one translated label.
            browseSoundGraphicsButton.LabelText = browseSoundTradeReportGraphicsButton.LabelText = translator.GetWord("PreferencesTradebook_Browse");
        }

        /// <summary>
        /// Only the first call acts, and it unregisters only when Load created the options, which
        /// is also when Load registered.
        /// </summary>
        protected void LocalDispose()
        {
            if (!this._disposed)
            {
                this._disposed = true;
                if (this._pluginConfigOptions != null)
                {
                    L2.GeneralFunctionLibrary.L2Application.UnRegisterPluginDirect(this);
                }
            }
        }

        /// <summary>
        /// Gives the page the translated page name as its text form, in place of the type name.
        /// </summary>
        public override string ToString()
        {
            return translator.GetWord("PreferencesTradebook_Name");
        }

        /// <summary>
        /// For each option the control's value is compared with the stored text, and the launcher
        /// is told only when they differ; check boxes compare as "True" or "False". Nothing is sent
        /// if Load never created the options, and the result is true in every case.
        /// </summary>
        public bool SavePreferences()
        {
            if (this._pluginConfigOptions != null)
            {
                if (heatmapCheckBox.Checked.ToString() != _pluginConfigOptions.GetOption("TradebookDiffFromTouch"))
                    this._pluginConfigOptions.InformLauncherOfConfigChange("TradebookDiffFromTouch", this.heatmapCheckBox.Checked.ToString());
                if (checkBoxHideHFT.Checked.ToString() != _pluginConfigOptions.GetOption("TradebookHideHFT"))
                    this._pluginConfigOptions.InformLauncherOfConfigChange("TradebookHideHFT", this.checkBoxHideHFT.Checked.ToString());
                // The comparison uses Value.ToString, while the value sent is the spinner's Text.
                if (blinkTimeoutNumericUpDown.Value.ToString() != _pluginConfigOptions.GetOption("TradebookBlinkInterval"))
                    this._pluginConfigOptions.InformLauncherOfConfigChange("TradebookBlinkInterval", this.blinkTimeoutNumericUpDown.Text);
                if (soundPathTextBox.Text != _pluginConfigOptions.GetOption("TradebookCustomSoundOrders"))
                    this._pluginConfigOptions.InformLauncherOfConfigChange("TradebookCustomSoundOrders", this.soundPathTextBox.Text);
                if (soundTradeReportPathTextBox.Text != _pluginConfigOptions.GetOption("TradebookCustomSoundTradeReport"))
                    this._pluginConfigOptions.InformLauncherOfConfigChange("TradebookCustomSoundTradeReport", this.soundTradeReportPathTextBox.Text);
            }
            return true;
        }

        /// <summary>
        /// Hidden from the designer and property grid. It returns null before Load has created the
        /// options.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public L2.GeneralFunctionLibrary.Launcher.IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
        {
            get { return (L2.GeneralFunctionLibrary.Launcher.IL2LocalConfigRepositoryPluginHandle)this._pluginConfigOptions; }
        }

        /// <summary>
        /// Cancelling the dialog leaves the text unchanged, but the change check runs either way. A
        /// chosen path also raises TextChanged, which runs the same check once Load has hooked it.
        /// </summary>
        private void browseSoundGraphicsButton_Click(object sender, EventArgs e)
        {
            string returnedPath = BrowseSoundFile();
            if (returnedPath != null) soundPathTextBox.Text = returnedPath;
            CheckIfUpdateNeeded("TradebookCustomSoundOrders", soundPathTextBox.Text, false);
        }

        private void browseSoundTradeReportGraphicsButton_Click(object sender, EventArgs e)
        {
            string returnedPath = BrowseSoundFile();
            if (returnedPath != null) soundTradeReportPathTextBox.Text = returnedPath;
            CheckIfUpdateNeeded("TradebookCustomSoundTradeReport", soundTradeReportPathTextBox.Text, false);
        }

        /// <summary>
        /// Shows a modal, WAV-only picker owned by this control. It returns the chosen full path,
        /// or null when the dialog result is not OK.
        /// </summary>
        private string BrowseSoundFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "WAV files (*.wav)|*.wav";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Title = "Open sound file";
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                return openFileDialog.FileName;
            else
                return null;
        }

        private void CheckBoxHideHFT_CheckedChanged(object sender, EventArgs e)
        {
            CheckIfUpdateNeeded("TradebookHideHFT", this.checkBoxHideHFT.Checked.ToString(), false);
        }

        private void heatmapCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckIfUpdateNeeded("TradebookDiffFromTouch", this.heatmapCheckBox.Checked.ToString(), false);
        }

        private void BlinkTimeoutNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Skips events raised before Load creates the options, such as one from
            // InitializeComponent setting the designer value. This is the only option whose check
            // passes true as the last argument.
            if (this._pluginConfigOptions != null)
            {
                CheckIfUpdateNeeded("TradebookBlinkInterval", this.blinkTimeoutNumericUpDown.Value.ToString(), true);
            }
        }

        /// <summary>
        /// Loads the stored option text into the controls and assumes Load has created the options.
        /// Decimal.Parse uses the current culture. A value outside the spinner's designer range of
        /// 0.1 to 9.9 makes setting Value throw ArgumentOutOfRangeException. Only the exact text
        /// "True", as bool.ToString writes it, checks a box.
        /// </summary>
        public override void ResetToDefaultValues()
        {
            soundPathTextBox.Text = _pluginConfigOptions.GetOption("TradebookCustomSoundOrders");
            soundTradeReportPathTextBox.Text = _pluginConfigOptions.GetOption("TradebookCustomSoundTradeReport");
            blinkTimeoutNumericUpDown.Value = Decimal.Parse(_pluginConfigOptions.GetOption("TradebookBlinkInterval"));
            heatmapCheckBox.Checked = _pluginConfigOptions.GetOption("TradebookDiffFromTouch") == "True";
            checkBoxHideHFT.Checked = _pluginConfigOptions.GetOption("TradebookHideHFT") == "True";
        }

        // <summary>
        // Clean up any resources being used.
        // </summary>
        protected override void Dispose(bool disposing)
        {
            // LocalDispose runs whether or not disposing is true. The designer container is
            // released only when disposing is true.
            LocalDispose();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradebookPreferences));
            this.panelMain = new PanelWithBorder();
            this.panelWithBorder1 = new PanelWithBorder();
            this.browseSoundGraphicsButton = new L2.CommonControls.GraphicsButton();
            this.browseSoundTradeReportGraphicsButton = new L2.CommonControls.GraphicsButton();
            this.soundTradeReportPathTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.soundPathTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.blinkTimeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.heatmapCheckBox = new System.Windows.Forms.CheckBox();
            this.checkBoxHideHFT = new System.Windows.Forms.CheckBox();
            this.panelMain.SuspendLayout();
            this.panelWithBorder1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blinkTimeoutNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Black;
            this.panelMain.BorderColor = System.Drawing.Color.Gray;
            this.panelMain.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
            this.panelMain.BorderThickness = ((uint)(1u));
            this.panelMain.Controls.Add(this.panelWithBorder1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.GradientBackground = false;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(308, 208);
            this.panelMain.TabIndex = 15;
            // 
            // panelWithBorder1
            // 
            this.panelWithBorder1.BackColor = System.Drawing.Color.Black;
            this.panelWithBorder1.BorderColor = System.Drawing.Color.Gray;
            this.panelWithBorder1.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.ALL;
            this.panelWithBorder1.BorderThickness = ((uint)(1u));
            this.panelWithBorder1.Controls.Add(this.checkBoxHideHFT);
            this.panelWithBorder1.Controls.Add(this.browseSoundGraphicsButton);
            this.panelWithBorder1.Controls.Add(this.browseSoundTradeReportGraphicsButton);
            this.panelWithBorder1.Controls.Add(this.soundTradeReportPathTextBox);
            this.panelWithBorder1.Controls.Add(this.label4);
            this.panelWithBorder1.Controls.Add(this.soundPathTextBox);
            this.panelWithBorder1.Controls.Add(this.label3);
            this.panelWithBorder1.Controls.Add(this.label1);
            this.panelWithBorder1.Controls.Add(this.blinkTimeoutNumericUpDown);
            this.panelWithBorder1.Controls.Add(this.label2);
            this.panelWithBorder1.Controls.Add(this.heatmapCheckBox);
            this.panelWithBorder1.ForeColor = System.Drawing.Color.White;
            this.panelWithBorder1.GradientBackground = false;
            this.panelWithBorder1.Location = new System.Drawing.Point(0, 0);
            this.panelWithBorder1.Margin = new System.Windows.Forms.Padding(0);
            this.panelWithBorder1.Name = "panelWithBorder1";
            this.panelWithBorder1.Size = new System.Drawing.Size(308, 208);
            this.panelWithBorder1.TabIndex = 26;
            // 
            // browseSoundGraphicsButton
            // 
            this.browseSoundGraphicsButton.AllowKeyboard = true;
            this.browseSoundGraphicsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.browseSoundGraphicsButton.Depressed = ((System.Drawing.Image)(resources.GetObject("browseSoundGraphicsButton.Depressed")));
            this.browseSoundGraphicsButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.browseSoundGraphicsButton.Disabled = null;
            this.browseSoundGraphicsButton.DrawDropDownArrow = false;
            this.browseSoundGraphicsButton.DrawFocusRectangle = false;
            this.browseSoundGraphicsButton.Highlit = ((System.Drawing.Image)(resources.GetObject("browseSoundGraphicsButton.Highlit")));
            this.browseSoundGraphicsButton.Icon = null;
            this.browseSoundGraphicsButton.LabelColor = System.Drawing.Color.White;
            this.browseSoundGraphicsButton.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseSoundGraphicsButton.LabelText = "Browse...";
            this.browseSoundGraphicsButton.Location = new System.Drawing.Point(213, 106);
            this.browseSoundGraphicsButton.MinimumSize = new System.Drawing.Size(63, 20);
            this.browseSoundGraphicsButton.Name = "browseSoundGraphicsButton";
            this.browseSoundGraphicsButton.Normal = ((System.Drawing.Image)(resources.GetObject("browseSoundGraphicsButton.Normal")));
            this.browseSoundGraphicsButton.Size = new System.Drawing.Size(75, 20);
            this.browseSoundGraphicsButton.TabIndex = 23;
            this.browseSoundGraphicsButton.Click += new System.EventHandler(this.browseSoundGraphicsButton_Click);
            // 
            // browseSoundTradeReportGraphicsButton
            // 
            this.browseSoundTradeReportGraphicsButton.AllowKeyboard = true;
            this.browseSoundTradeReportGraphicsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.browseSoundTradeReportGraphicsButton.Depressed = ((System.Drawing.Image)(resources.GetObject("browseSoundTradeReportGraphicsButton.Depressed")));
            this.browseSoundTradeReportGraphicsButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.browseSoundTradeReportGraphicsButton.Disabled = null;
            this.browseSoundTradeReportGraphicsButton.DrawDropDownArrow = false;
            this.browseSoundTradeReportGraphicsButton.DrawFocusRectangle = false;
            this.browseSoundTradeReportGraphicsButton.Highlit = ((System.Drawing.Image)(resources.GetObject("browseSoundTradeReportGraphicsButton.Highlit")));
            this.browseSoundTradeReportGraphicsButton.Icon = null;
            this.browseSoundTradeReportGraphicsButton.LabelColor = System.Drawing.Color.White;
            this.browseSoundTradeReportGraphicsButton.LabelFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseSoundTradeReportGraphicsButton.LabelText = "Browse...";
            this.browseSoundTradeReportGraphicsButton.Location = new System.Drawing.Point(213, 161);
            this.browseSoundTradeReportGraphicsButton.MinimumSize = new System.Drawing.Size(63, 20);
            this.browseSoundTradeReportGraphicsButton.Name = "browseSoundTradeReportGraphicsButton";
            this.browseSoundTradeReportGraphicsButton.Normal = ((System.Drawing.Image)(resources.GetObject("browseSoundTradeReportGraphicsButton.Normal")));
            this.browseSoundTradeReportGraphicsButton.Size = new System.Drawing.Size(75, 20);
            this.browseSoundTradeReportGraphicsButton.TabIndex = 22;
            this.browseSoundTradeReportGraphicsButton.Click += new System.EventHandler(this.browseSoundTradeReportGraphicsButton_Click);
            // 
            // soundTradeReportPathTextBox
            // 
            this.soundTradeReportPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.soundTradeReportPathTextBox.Location = new System.Drawing.Point(21, 161);
            this.soundTradeReportPathTextBox.Name = "soundTradeReportPathTextBox";
            this.soundTradeReportPathTextBox.Size = new System.Drawing.Size(186, 23);
            this.soundTradeReportPathTextBox.TabIndex = 21;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(73, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(210, 16);
            this.label4.TabIndex = 19;
            this.label4.Text = "Custom sound for trade reports:";
            // 
            // soundPathTextBox
            // 
            this.soundPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.soundPathTextBox.Location = new System.Drawing.Point(21, 106);
            this.soundPathTextBox.Name = "soundPathTextBox";
            this.soundPathTextBox.Size = new System.Drawing.Size(186, 23);
            this.soundPathTextBox.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(89, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(169, 16);
            this.label3.TabIndex = 16;
            this.label3.Text = "Custom sound for orders:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(70, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "Blink interval:";
            // 
            // blinkTimeoutNumericUpDown
            // 
            this.blinkTimeoutNumericUpDown.DecimalPlaces = 1;
            this.blinkTimeoutNumericUpDown.ValueChanged += new System.EventHandler(this.BlinkTimeoutNumericUpDown_ValueChanged);
            this.blinkTimeoutNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.blinkTimeoutNumericUpDown.Location = new System.Drawing.Point(146, 49);
            this.blinkTimeoutNumericUpDown.Maximum = new decimal(new int[] { 99, 0, 0, 65536 });
            this.blinkTimeoutNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.blinkTimeoutNumericUpDown.Name = "blinkTimeoutNumericUpDown";
            this.blinkTimeoutNumericUpDown.Size = new System.Drawing.Size(40, 23);
            this.blinkTimeoutNumericUpDown.TabIndex = 14;
            this.blinkTimeoutNumericUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(190, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 16);
            this.label2.TabIndex = 15;
            this.label2.Text = "seconds";
            // 
            // heatmapCheckBox
            // 
            this.heatmapCheckBox.AutoSize = true;
            this.heatmapCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.heatmapCheckBox.Location = new System.Drawing.Point(5, 14);
            this.heatmapCheckBox.Name = "heatmapCheckBox";
            this.heatmapCheckBox.Size = new System.Drawing.Size(203, 20);
            this.heatmapCheckBox.TabIndex = 12;
            this.heatmapCheckBox.Text = "Show Difference from Touch";
            this.heatmapCheckBox.UseVisualStyleBackColor = true;
            this.heatmapCheckBox.CheckedChanged += new System.EventHandler(this.heatmapCheckBox_CheckedChanged);
            // 
            // checkBoxHideHFT
            // 
            this.checkBoxHideHFT.AutoSize = true;
            this.checkBoxHideHFT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxHideHFT.Location = new System.Drawing.Point(216, 14);
            this.checkBoxHideHFT.Name = "checkBoxHideHFT";
            this.checkBoxHideHFT.Size = new System.Drawing.Size(85, 20);
            this.checkBoxHideHFT.TabIndex = 24;
            this.checkBoxHideHFT.Text = "Hide HFT";
            this.checkBoxHideHFT.UseVisualStyleBackColor = true;
            this.checkBoxHideHFT.CheckedChanged += new System.EventHandler(this.CheckBoxHideHFT_CheckedChanged);
            // 
            // TradebookPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.panelMain);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "TradebookPreferences";
            this.Size = new System.Drawing.Size(308, 208);
            this.panelMain.ResumeLayout(false);
            this.panelWithBorder1.ResumeLayout(false);
            this.panelWithBorder1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blinkTimeoutNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
