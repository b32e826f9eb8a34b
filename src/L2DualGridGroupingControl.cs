/*
 * A user control that stacks two grouping grids in a horizontal split container, each under its
 * own collapsible section header, with a help button on the top header. Collapsing a section saves
 * the splitter position, pins the splitter at that section's header, hides its grid and sets the
 * other section to expanded if it was contracted. Expanding a section restores the saved position,
 * or half the container height if none was saved, and unpins the splitter. On load, both grids get
 * the shared base styles and send their cell-style queries to one handler supplied by the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;

using LORROTEC.L2.FrontEnd;

using L2.GeneralFunctionLibrary.Logger;

namespace L2.CommonControls
{
    public class L2DualGridGroupingControl : UserControl
    {
        /// <summary>
        /// One caller-supplied handler shared by both grids; while it is null, style queries from
        /// the grids call nothing.
        /// </summary>
        private GridTableCellStyleHandler m_queryCellStyleInfoHandler;

        #region Fields

        private PanelWithBorder m_panelWithBorder1;
        private SplitContainer m_splitContainer;
        /// <summary>
        /// Splitter position saved on the last collapse; -1 until the first collapse, and expanding
        /// then falls back to half the container height.
        /// </summary>
        private int m_splitterDistance = -1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Controls_Application

        protected SectionControl m_bottomSectionControl;
        protected L2GridGroupingControlEx m_topGrid;
        protected L2GridGroupingControlEx m_bottomGrid;
        private ContextMenuStrip contextMenuStrip1;
        protected SectionControl m_topSectionControl;
        private SectionControlHelp _buttonSectionHelp;
        #endregion

        #region Constructor

        public L2DualGridGroupingControl()
        {
            InitializeComponent();
            // Forwarding mouse enter and leave from the top header lets the help button react
            // while the pointer is over that header.
            m_topSectionControl.NotifyParentMouseEnter += _buttonSectionHelp.ParentMouseOverEnter;
            m_topSectionControl.NotifyParentMouseLeave += _buttonSectionHelp.ParentMouseOverLeave;

        }
        #endregion

        public string TopGridLabel
        {
            set { m_topSectionControl.Title = value; }
        }

        public string BottomGridLabel
        {
            set { m_bottomSectionControl.Title = value; }
        }

        /// <summary>
        /// Returns the TOP grid of the control, so that a derived class can set it up properly.
        /// </summary>
        public L2GridGroupingControlEx TopGrid
        {
            get { return m_topGrid; }
        }

        /// <summary>
        /// Returns the BOTTOM grid of the control, so that a derived class can set it up properly.
        /// </summary>
        public L2GridGroupingControlEx BottomGrid
        {
            get { return m_bottomGrid; }
        }

        private void OnTopGridQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            if (m_queryCellStyleInfoHandler != null)
            {
                // The grid itself is passed as the sender, so the shared handler can tell which
                // grid is asking.
                m_queryCellStyleInfoHandler(m_topGrid, e);
            }
        }

        private void OnBottomGridQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            if (m_queryCellStyleInfoHandler != null)
            {
                m_queryCellStyleInfoHandler(m_bottomGrid, e);
            }
        }

        /// <summary>
        /// The field is read on every query, so the handler can be replaced or cleared at any time,
        /// even after load.
        /// </summary>
        public GridTableCellStyleHandler QueryCellStyleInfoHandler
        {
            set { m_queryCellStyleInfoHandler = value; }
        }

        /// <summary>
        /// When the user control has been opened.
        /// </summary>
        private void OnLoad(object sender, EventArgs e) // On Opening
        {
            m_topGrid.QueryCellStyleInfo += OnTopGridQueryCellStyleInfo;
            m_bottomGrid.QueryCellStyleInfo += OnBottomGridQueryCellStyleInfo;
            foreach (L2GridGroupingControlEx grid in new L2GridGroupingControlEx[] { m_topGrid, m_bottomGrid })
            {
                // BeginInit and EndInit bracket the style changes so each grid applies them as one
                // batch.
                grid.BeginInit();
                L2GridGroupingCommonStyles.SetBaseGridStyles(grid);
                grid.EndInit();
            }
        }

        

        private void OnTopGridExpansionChanged(object sender, SectionClickedEventArgs e)
        {
            if (e.Expanded)
            {
                // For example, with no saved position and a 435-pixel container, the splitter goes
                // to 435 / 2 = 217.
                m_splitContainer.SplitterDistance = m_splitterDistance >= 0 ? m_splitterDistance : m_splitContainer.Height / 2;
                m_splitContainer.IsSplitterFixed = false;
                m_splitContainer.FixedPanel = FixedPanel.None;
                m_topGrid.Visible = true;
            }
            else
            {
                // Opening the bottom section when the top one closes keeps a grid on show.
                if (m_bottomSectionControl.ExpandState == SectionControl.State.Contracted)
                {
                    m_bottomSectionControl.ExpandState = SectionControl.State.Expanded;
                }
                // The current position must be saved before the splitter moves below, or expanding
                // could not restore the user's layout.
                m_splitterDistance = m_splitContainer.SplitterDistance;
                m_splitContainer.IsSplitterFixed = true;
                // Fixing Panel1 keeps the collapsed header at the same height while the control is
                // resized.
                m_splitContainer.FixedPanel = FixedPanel.Panel1;
                // With a 20-pixel header, the splitter moves to 20, so only the top header is left
                // in Panel1.
                m_splitContainer.SplitterDistance = m_topSectionControl.Height;

                m_topGrid.Visible = false;
            }
        }

        private void OnBottomGridExpansionChanged(object sender, SectionClickedEventArgs e)
        {
            if (e.Expanded)
            {
                m_splitContainer.SplitterDistance = m_splitterDistance >= 0 ? m_splitterDistance : m_splitContainer.Height / 2;
                m_splitContainer.IsSplitterFixed = false;
                m_splitContainer.FixedPanel = FixedPanel.None;
                m_bottomGrid.Visible = true;
            }
            else
            {
                if (m_topSectionControl.ExpandState == SectionControl.State.Contracted)
                {
                    m_topSectionControl.ExpandState = SectionControl.State.Expanded;
                }
                // The bottom section shares the saved position with the top one, so each collapse
                // overwrites what the other saved.
                m_splitterDistance = m_splitContainer.SplitterDistance;
                m_splitContainer.IsSplitterFixed = true;
                m_splitContainer.FixedPanel = FixedPanel.Panel2;
                // For example, with a 435-pixel container and a 20-pixel header, the splitter
                // moves to 415, so only the bottom header is left in Panel2.
                m_splitContainer.SplitterDistance = m_splitContainer.Height - m_bottomSectionControl.Height;

                m_bottomGrid.Visible = false;
            }
        }

        /// <summary>
        /// Cleans up all the resources allocated by the control
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Designer generated code

        

        /// <summary>
        /// Method to initilaise the user control window
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_panelWithBorder1 = new PanelWithBorder();
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            this.m_topGrid = new L2GridGroupingControlEx();
            this.m_topSectionControl = new SectionControl();
            this.m_bottomSectionControl = new SectionControl();
            this._buttonSectionHelp = new SectionControlHelp();
            this.m_bottomGrid = new L2GridGroupingControlEx();
            this.m_panelWithBorder1.SuspendLayout();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_topGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bottomGrid)).BeginInit();
            SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // m_panelWithBorder1
            // 
            this.m_panelWithBorder1.BackColor = System.Drawing.Color.Black;
            this.m_panelWithBorder1.BorderColor = System.Drawing.Color.Gray;
            this.m_panelWithBorder1.BordersToPaint = ((LORROTEC.L2.FrontEnd.PanelWithBorder.EBorders)(PanelWithBorder.EBorders.ALL));
            this.m_panelWithBorder1.BorderThickness = ((uint)(1U));
            this.m_panelWithBorder1.Controls.Add(this.m_splitContainer);
            this.m_panelWithBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelWithBorder1.GradientBackground = false;
            this.m_panelWithBorder1.Location = new System.Drawing.Point(0, 0);
            this.m_panelWithBorder1.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelWithBorder1.Name = "m_panelWithBorder1";
            this.m_panelWithBorder1.Size = new System.Drawing.Size(847, 441);
            this.m_panelWithBorder1.TabIndex = 11;

            // 
            // m_splitContainer
            // 
            this.m_splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_splitContainer.Location = new System.Drawing.Point(3, 3);
            this.m_splitContainer.Name = "m_splitContainer";
            this.m_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // m_splitContainer.Panel1
            // 
            this.m_splitContainer.Panel1.Controls.Add(this._buttonSectionHelp);
            this.m_splitContainer.Panel1.Controls.Add(this.m_topGrid);
            this.m_splitContainer.Panel1.Controls.Add(this.m_topSectionControl);
            // 
            // m_splitContainer.Panel2
            // 
            this.m_splitContainer.Panel2.Controls.Add(m_bottomSectionControl);
            this.m_splitContainer.Panel2.Controls.Add(this.m_bottomGrid);
            this.m_splitContainer.Size = new System.Drawing.Size(841, 435);
            this.m_splitContainer.SplitterDistance = 209;
            this.m_splitContainer.TabIndex = 2;
            // 
            // m_topGrid
            // 
            this.m_topGrid.AllowRowResize = true;
            this.m_topGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_topGrid.BackColor = System.Drawing.Color.DimGray;
            this.m_topGrid.Location = new System.Drawing.Point(0, 23);
            this.m_topGrid.Name = "m_topGrid";
            this.m_topGrid.Size = new System.Drawing.Size(841, 187);
            this.m_topGrid.TabIndex = 2;
            this.m_topGrid.TableDescriptor.ForceEmptyColumns = true;
            this.m_topGrid.TableDescriptor.ForceEmptyRelations = true;
            this.m_topGrid.TableDescriptor.ForceEmptyVisibleColumns = true;
            this.m_topGrid.Text = "l2GridGroupingControlEx1";
            this.m_topGrid.VersionInfo = "9.7.28.2207";
            // 
            // m_topSectionControl
            // 
            this.m_topSectionControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_topSectionControl.BackColor = System.Drawing.Color.Black;
            this.m_topSectionControl.BorderColor = System.Drawing.Color.Gray;
            this.m_topSectionControl.BordersToPaint = ((LORROTEC.L2.FrontEnd.BaseControl.EBorders)(BaseControl.EBorders.ALL));
            this.m_topSectionControl.BorderThickness = ((uint)(0U));
            this.m_topSectionControl.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.m_topSectionControl.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.m_topSectionControl.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.m_topSectionControl.ExpandState = SectionControl.State.Expanded;
            this.m_topSectionControl.ExpansionAllowed = true;
            this.m_topSectionControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_topSectionControl.ForeColor = System.Drawing.Color.White;
            this.m_topSectionControl.HighlightEnabled = true;
            this.m_topSectionControl.Location = new System.Drawing.Point(0, 0);
            this.m_topSectionControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_topSectionControl.Name = "m_topSectionControl";
            this.m_topSectionControl.ResetButtonVisible = false;
            this.m_topSectionControl.ShowArrow = true;
            this.m_topSectionControl.Size = new System.Drawing.Size(841, 20);
            this.m_topSectionControl.SpecificBordersToPaint = ((LORROTEC.L2.FrontEnd.BaseControl.EBordersSpecific)(BaseControl.EBordersSpecific.ALL));
            this.m_topSectionControl.TabIndex = 3;
            this.m_topSectionControl.Title = "Grid 1";
            this.m_topSectionControl.TitleCenter = "";
            this.m_topSectionControl.TitleCenterColor = System.Drawing.Color.White;
            this.m_topSectionControl.TitleColour = System.Drawing.Color.White;
            this.m_topSectionControl.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.m_topSectionControl.TitleImage = null;
            this.m_topSectionControl.TitleImagePlacement = SectionControl.ETitleImagePlacement.AFTER_TITLE;
            this.m_topSectionControl.ExpansionChanged += new SectionClickedDelegate(this.OnTopGridExpansionChanged);
            // 
            // m_bottomSectionControl
            // 
            this.m_bottomSectionControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_bottomSectionControl.BackColor = System.Drawing.Color.Black;
            this.m_bottomSectionControl.BorderColor = System.Drawing.Color.Gray;
            this.m_bottomSectionControl.BordersToPaint = ((LORROTEC.L2.FrontEnd.BaseControl.EBorders)(BaseControl.EBorders.ALL));
            this.m_bottomSectionControl.BorderThickness = ((uint)(0U));
            this.m_bottomSectionControl.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.m_bottomSectionControl.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.m_bottomSectionControl.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.m_bottomSectionControl.ExpandState = SectionControl.State.Expanded;
            this.m_bottomSectionControl.ExpansionAllowed = true;
            this.m_bottomSectionControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_bottomSectionControl.ForeColor = System.Drawing.Color.White;
            this.m_bottomSectionControl.HighlightEnabled = true;
            this.m_bottomSectionControl.Location = new System.Drawing.Point(0, 0);
            this.m_bottomSectionControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_bottomSectionControl.Name = "m_bottomSectionControl";
            this.m_bottomSectionControl.ResetButtonVisible = false;
            this.m_bottomSectionControl.ShowArrow = true;
            this.m_bottomSectionControl.Size = new System.Drawing.Size(841, 20);
            this.m_bottomSectionControl.SpecificBordersToPaint = ((LORROTEC.L2.FrontEnd.BaseControl.EBordersSpecific)(BaseControl.EBordersSpecific.ALL));
            this.m_bottomSectionControl.TabIndex = 1;
            this.m_bottomSectionControl.Title = "Grid 2";
            this.m_bottomSectionControl.TitleCenter = "";
            this.m_bottomSectionControl.TitleCenterColor = System.Drawing.Color.White;
            this.m_bottomSectionControl.TitleColour = System.Drawing.Color.White;
            this.m_bottomSectionControl.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.m_bottomSectionControl.TitleImage = null;
            this.m_bottomSectionControl.TitleImagePlacement = SectionControl.ETitleImagePlacement.AFTER_TITLE;
            this.m_bottomSectionControl.ExpansionChanged += new SectionClickedDelegate(this.OnBottomGridExpansionChanged);
            // 
            // m_bottomGrid
            // 
            this.m_bottomGrid.AllowRowResize = true;
            this.m_bottomGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_bottomGrid.BackColor = System.Drawing.Color.DimGray;
            this.m_bottomGrid.Location = new System.Drawing.Point(0, 23);
            this.m_bottomGrid.Name = "m_bottomGrid";
            this.m_bottomGrid.Size = new System.Drawing.Size(844, 199);
            this.m_bottomGrid.TabIndex = 2;
            this.m_bottomGrid.TableDescriptor.ForceEmptyColumns = true;
            this.m_bottomGrid.TableDescriptor.ForceEmptyRelations = true;
            this.m_bottomGrid.TableDescriptor.ForceEmptyVisibleColumns = true;
            this.m_bottomGrid.Text = "l2GridGroupingControlEx2";
            this.m_bottomGrid.VersionInfo = "9.7.28.2207";
            //
            // _buttonSectionHelp
            //
            this._buttonSectionHelp.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this._buttonSectionHelp.Location = new System.Drawing.Point(797, 0);
            this._buttonSectionHelp.BackColor = Color.Transparent;
            this._buttonSectionHelp.Cursor = Cursors.Hand;
            this._buttonSectionHelp.HighlightEnabled = true;
            this._buttonSectionHelp.Margin = new System.Windows.Forms.Padding(0);
            this._buttonSectionHelp.Name = "_buttonHelp";
            this._buttonSectionHelp.Size = new System.Drawing.Size(20, 20);
            this._buttonSectionHelp.TabIndex = 4;
            this._buttonSectionHelp.TabStop = false;
            this._buttonSectionHelp.BackgroundImageLayout = ImageLayout.None;

            // 
            // L2DualGridGroupingControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(this.m_panelWithBorder1);

            Name = "L2DualGridGroupingControl";
            Size = new System.Drawing.Size(847, 441);
            Load += new System.EventHandler(this.OnLoad);
            this.m_panelWithBorder1.ResumeLayout(false);
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_topGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bottomGrid)).EndInit();
            ResumeLayout(false);
        }
        #endregion

        #region Properties
        public event EventHandler HelpButtonClick
        {
            add
            {
                // Handlers go straight to the help button's HelpPressed event, so removing one
                // detaches only that handler.
                _buttonSectionHelp.HelpPressed += value;
            }
            remove
            {
                //make sure to not remove always, but just the event handler which was added before
                _buttonSectionHelp.HelpPressed -= value;
            }
        }

        public Boolean HelpVisible
        {
            get
            {
                return _buttonSectionHelp.Visible;
            }

            set
            {
                _buttonSectionHelp.Visible = value;
            }
        }
        #endregion
    }
}
