/*
 * Shows a row of icon labels for the current instrument and opens an info form, tick chart, news,
 * linked chart or bet input screen when they are clicked. Setting Instrument decides which labels
 * are shown and enabled, based on the instrument kind and the user's rights. It then places them
 * right to left from the control's right edge, and OnResize repeats that layout. The MTF
 * description text is set through BeginInvoke only once a handle exists, so the Load handler fills
 * it again for an instrument assigned earlier. The info form is shown above a blanket form, which
 * the info form's OK handler closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.CommonControls.DealTicket;
using L2.CommonControls.Equities.Controls;
using L2.CommonControls.Properties;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Launcher;

namespace L2.CommonControls
{
    public class SectionControlInformation : SectionControl
    {
        /// <summary>
        /// A new info form is created on each ShowInfoForm call, and only the latest one is held
        /// here.
        /// </summary>
        private EquitiesInfoForm m_equitiesInfoForm;
        /// <summary>
        /// Covers the parent form while the info form is open; it is closed by the info form's OK
        /// handler.
        /// </summary>
        private BlanketForm m_blanketForm;
        /// <summary>
        /// Supplies IsBetInputUser, which sets the first visibility of lblBetInput whenever
        /// Instrument is set.
        /// </summary>
        private readonly IUserManager _userManager;
        private InstrumentDefinitionClass m_instrumentDefinition;
        private Label lblInfo;
        private Label lblNews;
        private Label lblTickChart;
        private Label lblDragDrop;
        private Label lblLinkedTickChart;
        private ToolTip toolTip1 = new ToolTip();
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItemTC;
        private readonly object _enablingLock = new object();
        private Label lblBetInput;
        private PercentageOrNetChangeLabel lblToggleNetChg;
        private Label lblMTFDescription;
        private IContainer components = null;

        /// <summary>
        /// Bit values that can be combined, e.g. INFO | NEWS gives 9.
        /// </summary>
        [Flags]
        public enum Labels
        {
            INFO = 1, LINK = 2, CHART = 4, NEWS = 8
        }

        /// <summary>
        /// Hidden from the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public InstrumentDefinitionClass Instrument
        {
            get
            {
                return m_instrumentDefinition;
            }
            // Bet input visibility is first taken from the user's rights. The branches below can
            // only hide it further, and a null instrument hides it outright. Tick chart enabling
            // is recomputed at the end because DisplayLabels and the future branch set it without
            // checking CanLaunchTickChart.
            set
            {
                m_instrumentDefinition = value;
                lblBetInput.Visible = _userManager.IsBetInputUser;
                ShowMTFDescription(m_instrumentDefinition);
                if (m_instrumentDefinition == null)
                {
                    DisplayLabels(false);
                    lblBetInput.Visible = false;
                }
                else
                {
                    DisplayLabels(true);
                    // A future keeps only the info icon visible.
                    if (m_instrumentDefinition is InstrumentDefinitionFuture)
                    {
                        lblLinkedTickChart.Visible = lblNews.Visible = lblNews.Enabled = lblTickChart.Visible = lblTickChart.Enabled = lblBetInput.Visible = false;
                    }
                    else if (m_instrumentDefinition is InstrumentDefinitionIGMTF)
                    {
                        // An IG MTF instrument keeps the info, tick chart and linked chart icons.
                        lblBetInput.Visible = lblNews.Visible = false;
                    }
                    else if (m_instrumentDefinition is InstrumentDefinitionOTC)
                    {
                        // An OTC instrument keeps only the tick chart icon.
                        lblInfo.Visible = lblNews.Visible = lblLinkedTickChart.Visible = lblBetInput.Visible = false;
                    }

                    lblTickChart.Enabled = CanLaunchTickChart;
                    // Layout runs only for a non-null instrument; with null, the labels set by
                    // DisplayLabels are all hidden.
                    UpdateLabelLocations();
                }
            }
        }

        /// <summary>
        /// Sets the visibility of the info, tick chart, news and linked chart icons and the
        /// enabling of tick chart and news, all to the same value. Bet input and the net change
        /// label are not touched.
        /// </summary>
        private void DisplayLabels(bool showLabel)
        {
            lblTickChart.Enabled = lblInfo.Visible =
            lblTickChart.Visible = lblNews.Enabled = lblNews.Visible = lblLinkedTickChart.Visible = showLabel;
        }

        /// <summary>
        /// Visibility is set at once, but the text is marshalled through BeginInvoke and skipped
        /// while no handle exists. The Load handler calls this again to fill it in.
        /// </summary>
        private void ShowMTFDescription(InstrumentDefinitionClass instrument)
        {
            bool canShowMtfDescription = CanShowMTFDescription(instrument);
            lblMTFDescription.Visible = canShowMtfDescription;
            
            if (canShowMtfDescription)
            {
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(() =>
                                    {
                                        lblMTFDescription.Text = instrument.SecurityDescription;
                                    }));
                }
            }
        }

        /// <summary>
        /// True when the instrument exists and its MTFTicker is neither null nor empty.
        /// </summary>
        private static bool CanShowMTFDescription(InstrumentDefinitionClass instrument)
        {
            return instrument != null
                   && (!String.IsNullOrWhiteSpace(instrument.MTFTicker) 
                   || !String.IsNullOrEmpty(instrument.MTFTicker));
        }

        /// <summary>
        /// True when the instrument or its AltInstrument has type L2. A null instrument, or a
        /// non-L2 instrument with no alternative, gives false.
        /// </summary>
        public bool CanLaunchTickChart
        {
            get
            {
                if (m_instrumentDefinition == null) return false;
                if (m_instrumentDefinition.Type == InstrumentDefinitionType.L2) return true;                
                if (m_instrumentDefinition.AltInstrument == null) return false;
                if (m_instrumentDefinition.AltInstrument.Type == InstrumentDefinitionType.L2) return true;
                return false;
            }
        }

        /// <summary>
        /// The parameterless form binds to the shared UserManager.Instance; the other overload lets
        /// a caller supply its own manager.
        /// </summary>
        public SectionControlInformation() : this(UserManager.Instance)
        {
        }

        public SectionControlInformation(IUserManager userManager)
        {
            _userManager = userManager;
            InitializeComponent();
            // The menu item click handler and the MTF text fill both wait until the control loads.
            Load += SectionControlInformation_Load;            
        }

        /// <summary>
        /// Raised after the linked chart menu item launches a chart; never raised when no
        /// instrument is set.
        /// </summary>
        public event MethodInvoker OnLinkedItemLaunched;

        private void SectionControlInformation_Load(object sender, EventArgs e)
        {
            toolStripMenuItemTC.Click += toolStripMenuItemTC_Click;
            ShowMTFDescription(m_instrumentDefinition);
        }

        /// <summary>
        /// Setting TopMost on and then off brings the parent to the front without leaving it
        /// pinned, and it undoes the TopMost set in ShowInfoForm.
        /// </summary>
        void m_equitiesInfoForm_OnInfoFormOKBtnClicked(object sender, EventArgs e)
        {
            m_blanketForm.Close();
            var parent = ParentForm;
            parent.TopMost = true;
            parent.TopMost = false;
        }

        void toolStripMenuItemTC_Click(object sender, EventArgs e)
        {
            if (m_instrumentDefinition != null)
            {
                // The chart opens attached to the parent form, using the parent's location and
                // size.
                UniversalLauncher.LaunchTickChartAttachedMode(string.Empty, m_instrumentDefinition, ParentForm.Location, ParentForm.Size);  
                if (OnLinkedItemLaunched != null) OnLinkedItemLaunched();
            }
        }

        private void lblInfo_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(lblInfo, "Click for Information");        
        }

        private void lblInfo_MouseClick(object sender, MouseEventArgs e)
        {
            ShowInfoForm();
        }

        private void lblInfo_MouseLeave(object sender, EventArgs e)
        {
            // RemoveAll clears every tooltip on toolTip1, not only this label's; the hover
            // handlers set the text again.
            if (toolTip1 != null) toolTip1.RemoveAll();
            lblInfo.Image = Resources.infoicon;
        }

        private void lblInfo_MouseEnter(object sender, EventArgs e)
        {
            lblInfo.Image = Resources.infoicon;
        }

        private void lblTickChart_MouseClick(object sender, MouseEventArgs e)
        {
            if(m_instrumentDefinition != null) CommonCommands.ShowTickChart(m_instrumentDefinition.Symbol);
        }

        private void lblTickChart_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(lblTickChart, "Click for L2 Chart");            
        }

        private void lblTickChart_MouseEnter(object sender, EventArgs e)
        {
            lblTickChart.Image = Resources.InstChartIcon;
        }

        private void lblTickChart_MouseLeave(object sender, EventArgs e)
        {
            if (toolTip1 != null) toolTip1.RemoveAll();
            lblTickChart.Image = Resources.InstChartIcon;
        }

        private void lblNews_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(lblNews, "Click for News");
        }

        private void lblNews_MouseClick(object sender, MouseEventArgs e)
        {
            if(m_instrumentDefinition != null) CommonCommands.ShowReutersNews(m_instrumentDefinition);
        }

        private void lblNews_MouseLeave(object sender, EventArgs e)
        {
            if (toolTip1 != null) toolTip1.RemoveAll();
            lblNews.Image = Resources.InstReutersIcon;
        }

        private void lblNews_MouseEnter(object sender, EventArgs e)
        {
            lblNews.Image = Resources.InstReutersIcon;
        }      

        private void lblLinkedTickChart_MouseEnter(object sender, EventArgs e)
        {
            lblLinkedTickChart.Image = Resources.InstLinkIcon;
        }

        private void lblLinkedTickChart_MouseLeave(object sender, EventArgs e)
        {
            if (toolTip1 != null) toolTip1.RemoveAll();
            lblLinkedTickChart.Image = Resources.InstLinkIcon;            
        }

        private void lblLinkedTickChart_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(lblLinkedTickChart, "Click for Linked Chart & News");  
        }

        private void lblLinkedTickChart_MouseClick(object sender, MouseEventArgs e)
        {
            // Opens at the screen cursor position and offers the single Launch Linked Chart item.
            contextMenuStrip1.Show(MousePosition);
        }

        private void LblBetInputClick(object sender, EventArgs e)
        {
            // Requires an alternative instrument, because the L2 screen is opened for
            // AltInstrument's string form and not for the shown instrument.
            if (m_instrumentDefinition == null || m_instrumentDefinition.AltInstrument == null) return;
            var commands = L2Application.Commands;
            if (commands != null)
            {
                commands.Action("L2Screen", m_instrumentDefinition.AltInstrument.ToString());
            }
        }

        /// <summary>
        /// Builds a new info form on each call, centred horizontally over the parent and 60 pixels
        /// below its top. For example, a parent at X 100 with width 600 and a form width of 300
        /// gives X = 100 + (600 - 300) / 2 = 250.
        /// </summary>
        private void ShowInfoForm()
        {
            m_equitiesInfoForm = new EquitiesInfoForm();
            m_equitiesInfoForm.OnInfoFormOkButtonClicked += m_equitiesInfoForm_OnInfoFormOKBtnClicked;
            m_equitiesInfoForm.StartPosition = FormStartPosition.Manual;
            m_equitiesInfoForm.Location = new Point(ParentForm.Location.X + (ParentForm.Width - m_equitiesInfoForm.Width) / 2, ParentForm.Location.Y + 60);
            m_equitiesInfoForm.Instrument = m_instrumentDefinition;
            // The parent, blanket and info form are all made TopMost, and the info form is owned
            // by the blanket so it stays above it.
            ParentForm.TopMost = true;            
            m_blanketForm = new BlanketForm(ParentForm);
            m_blanketForm.Show();
            m_blanketForm.TopMost = true;
            m_equitiesInfoForm.Owner = m_blanketForm;            
            m_equitiesInfoForm.TopMost = true;
            m_equitiesInfoForm.Show();
        }

        /// <summary>
        /// The icons are placed by coordinates measured from the right edge, so they are laid out
        /// again after every size change.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateLabelLocations();
        }

        /// <summary>
        /// Places each 20-pixel icon right to left from the right edge with 1-pixel gaps, centred
        /// vertically. With Width 240 and Height 20, info goes to X 219, linked chart 198, tick
        /// chart 177 and news 156, all at Y 0. Positions ignore visibility, so hidden labels still
        /// keep their slots.
        /// </summary>
        private void UpdateLabelLocations()
        {
            if (lblInfo != null) lblInfo.Location = new Point(Width - lblInfo.Width - 1, (Height - lblInfo.Height) / 2);
            if (lblLinkedTickChart != null && lblLinkedTickChart != null) lblLinkedTickChart.Location = new Point(Width - lblInfo.Width - lblLinkedTickChart.Width - 1 - 1, (Height - lblLinkedTickChart.Height) / 2);
            if (lblTickChart != null && lblTickChart != null) lblTickChart.Location = new Point(Width - lblInfo.Width - lblLinkedTickChart.Width - lblTickChart.Width - 1 - 1 - 1, (Height - lblTickChart.Height) / 2);
            if (lblNews != null && lblTickChart != null && lblInfo != null) lblNews.Location = new Point(Width - lblInfo.Width - lblTickChart.Width - lblLinkedTickChart.Width - lblNews.Width - 1 - 1 - 1 - 1, (Height - lblNews.Height) / 2);
            // Bet input sits flush to the left of news with no gap, e.g. X 136 in the example
            // above.
            if (lblBetInput != null) lblBetInput.Location = new Point(lblNews.Left - lblBetInput.Width, (Height - lblBetInput.Height)/2);
            // The drag handle stays at the left edge, one pixel lower than centred.
            if (lblDragDrop != null) lblDragDrop.Location = new Point(1, (Height - lblDragDrop.Height)/2 + 1);
            // The net change toggle goes to the left of bet input when bet input is visible.
            // Otherwise it goes left of the tick chart when news is hidden, and left of news in
            // all other cases. For an OTC instrument it therefore sits left of the tick chart.
            if (lblToggleNetChg != null)
            {
                if (lblBetInput != null && lblBetInput.Visible)
                {
                    lblToggleNetChg.Location = new Point(lblBetInput.Left - lblToggleNetChg.Width, (Height - lblToggleNetChg.Height)/2);
                }
                else if (lblTickChart != null && lblTickChart.Visible && !lblNews.Visible)
                {
                    lblToggleNetChg.Location = new Point(lblTickChart.Left - lblToggleNetChg.Width, (Height - lblToggleNetChg.Height) / 2);
                }
                else
                {
                    lblToggleNetChg.Location = new Point(lblNews.Left - lblToggleNetChg.Width, (Height - lblToggleNetChg.Height) / 2);
                }
            }
        }

        /// <summary>
        /// Passes straight through to the net change label; the designer code starts it as null.
        /// </summary>
        public IL2LocalConfigRepositoryPluginHandle PluginOptions
        {
            get { return lblToggleNetChg.PluginOptions; }
            set { lblToggleNetChg.PluginOptions = value; }
        }

        private void lblToggleNetChg_MouseHover(object sender, EventArgs e)
        {
            // The tooltip text is read from the label on each hover.
            toolTip1.SetToolTip(lblToggleNetChg, lblToggleNetChg.ToolTipMessage);
        }

        private void lblToggleNetChg_MouseLeave(object sender, EventArgs e)
        {
            if (toolTip1 != null) toolTip1.RemoveAll();
        }

        /// <summary>
        /// components owns the tooltip and the context menu, so disposing it releases them. The
        /// child labels are disposed by the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Icons start at fixed designer positions that UpdateLabelLocations later replaces.
        /// Calling SetChildIndex(x, 0) in this order leaves lblMTFDescription frontmost and
        /// lblDragDrop behind the other labels.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            toolTip1 = new ToolTip(components);
            lblInfo = new Label();
            lblNews = new Label();
            lblLinkedTickChart = new Label();
            lblBetInput = new Label();
            lblToggleNetChg = new PercentageOrNetChangeLabel();
            lblTickChart = new Label();
            lblDragDrop = new Label();
            contextMenuStrip1 = new ContextMenuStrip(components);
            toolStripMenuItemTC = new ToolStripMenuItem();
            lblMTFDescription = new Label();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // lblInfo
            // 
            lblInfo.BackColor = Color.Transparent;
            lblInfo.Image = Resources.infoicon;
            lblInfo.Location = new Point(213, 0);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(20, 20);
            lblInfo.TabIndex = 3;
            toolTip1.SetToolTip(lblInfo, "Information");
            lblInfo.MouseClick += lblInfo_MouseClick;
            lblInfo.MouseEnter += lblInfo_MouseEnter;
            lblInfo.MouseLeave += lblInfo_MouseLeave;
            lblInfo.MouseHover += lblInfo_MouseHover;
            // 
            // lblNews
            // 
            lblNews.BackColor = Color.Transparent;
            lblNews.Image = Resources.InstReutersIcon;
            lblNews.Location = new Point(193, 0);
            lblNews.Name = "lblNews";
            lblNews.Size = new Size(20, 20);
            lblNews.TabIndex = 4;
            toolTip1.SetToolTip(lblNews, "Reuters News");
            lblNews.MouseClick += lblNews_MouseClick;
            lblNews.MouseEnter += lblNews_MouseEnter;
            lblNews.MouseLeave += lblNews_MouseLeave;
            lblNews.MouseHover += lblNews_MouseHover;
            // 
            // lblLinkedTickChart
            // 
            lblLinkedTickChart.BackColor = Color.Transparent;
            lblLinkedTickChart.Image = Resources.InstLinkIcon;
            lblLinkedTickChart.Location = new Point(153, 0);
            lblLinkedTickChart.Name = "lblLinkedTickChart";
            lblLinkedTickChart.Size = new Size(20, 20);
            lblLinkedTickChart.TabIndex = 7;
            toolTip1.SetToolTip(lblLinkedTickChart, "Click for linked windows");
            lblLinkedTickChart.MouseClick += lblLinkedTickChart_MouseClick;
            lblLinkedTickChart.MouseEnter += lblLinkedTickChart_MouseEnter;
            lblLinkedTickChart.MouseLeave += lblLinkedTickChart_MouseLeave;
            lblLinkedTickChart.MouseHover += lblLinkedTickChart_MouseHover;
            // 
            // lblBetInput
            // 
            lblBetInput.BackColor = Color.Transparent;
            lblBetInput.Image = Resources.InstBetInputIconSmall;
            lblBetInput.Location = new Point(133, 0);
            lblBetInput.Name = "lblBetInput";
            lblBetInput.Size = new Size(20, 20);
            lblBetInput.TabIndex = 8;
            toolTip1.SetToolTip(lblBetInput, "Bet Input Form");
            lblBetInput.Click += LblBetInputClick;
            // 
            // lblToggleNetChg
            // 
            lblToggleNetChg.BackColor = Color.Transparent;
            lblToggleNetChg.Font = new Font("Arial", 12F);
            lblToggleNetChg.ForeColor = Color.White;
            lblToggleNetChg.Location = new Point(113, 0);
            lblToggleNetChg.Name = "lblToggleNetChg";
            lblToggleNetChg.PluginOptions = null;
            lblToggleNetChg.Size = new Size(20, 20);
            lblToggleNetChg.TabIndex = 9;
            lblToggleNetChg.Text = "#";
            lblToggleNetChg.TextAlign = ContentAlignment.MiddleCenter;
            lblToggleNetChg.Visible = false;
            lblToggleNetChg.MouseLeave += lblToggleNetChg_MouseLeave;
            lblToggleNetChg.MouseHover += lblToggleNetChg_MouseHover;
            // 
            // lblTickChart
            // 
            lblTickChart.BackColor = Color.Transparent;
            lblTickChart.Image = Resources.InstChartIcon;
            lblTickChart.Location = new Point(173, 0);
            lblTickChart.Name = "lblTickChart";
            lblTickChart.Size = new Size(20, 20);
            lblTickChart.TabIndex = 5;
            lblTickChart.MouseClick += lblTickChart_MouseClick;
            lblTickChart.MouseEnter += lblTickChart_MouseEnter;
            lblTickChart.MouseLeave += lblTickChart_MouseLeave;
            lblTickChart.MouseHover += lblTickChart_MouseHover;
            // 
            // lblDragDrop
            // 
            lblDragDrop.BackColor = Color.Transparent;
            lblDragDrop.Dock = DockStyle.Left;
            lblDragDrop.Image = Resources.InstDragDropS;
            lblDragDrop.Location = new Point(0, 0);
            lblDragDrop.Name = "lblDragDrop";
            lblDragDrop.Size = new Size(20, 20);
            lblDragDrop.TabIndex = 6;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.ImageScalingSize = new Size(20, 20);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { toolStripMenuItemTC });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(211, 28);
            // 
            // toolStripMenuItemTC
            // 
            toolStripMenuItemTC.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripMenuItemTC.Name = "toolStripMenuItemTC";
            toolStripMenuItemTC.Size = new Size(210, 24);
            toolStripMenuItemTC.Text = "Launch Linked Chart";
            // 
            // lblMTFDescription
            // 
            lblMTFDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lblMTFDescription.AutoSize = true;
            lblMTFDescription.BackColor = Color.Transparent;
            lblMTFDescription.Location = new Point(28, 3);
            lblMTFDescription.Name = "lblMTFDescription";
            lblMTFDescription.Size = new Size(50, 16);
            lblMTFDescription.TabIndex = 10;
            lblMTFDescription.Visible = false;
            // 
            // SectionControlInformation
            // 
            BackColor = Color.Black;
            ColourOfBottomHalf = Color.White;
            ColourOfTopHalfBottomGradient = Color.White;
            ColourOfTopHalfTopGradient = Color.White;
            Controls.Add(lblMTFDescription);
            Controls.Add(lblToggleNetChg);
            Controls.Add(lblBetInput);
            Controls.Add(lblLinkedTickChart);
            Controls.Add(lblTickChart);
            Controls.Add(lblNews);
            Controls.Add(lblInfo);
            Controls.Add(lblDragDrop);
            HighlightEnabled = false;
            Name = "SectionControlInformation";
            ResetButtonVisible = true;
            Controls.SetChildIndex(lblDragDrop, 0);
            Controls.SetChildIndex(lblInfo, 0);
            Controls.SetChildIndex(lblNews, 0);
            Controls.SetChildIndex(lblTickChart, 0);
            Controls.SetChildIndex(lblLinkedTickChart, 0);
            Controls.SetChildIndex(lblBetInput, 0);
            Controls.SetChildIndex(lblToggleNetChg, 0);
            Controls.SetChildIndex(lblMTFDescription, 0);
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
