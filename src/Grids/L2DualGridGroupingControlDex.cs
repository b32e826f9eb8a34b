/*
 * Hosts two grid controls stacked in a horizontal SplitContainer, each under a SectionControl
 * header that collapses or restores its half when clicked. The designer code builds the layout and
 * wires the header ExpansionChanged events. The constructor then loads the dark gray theme and
 * hooks the top header's mouse enter and leave to the help button, and the Load handler applies
 * that theme's base styles to both grid views. Collapsing a half saves the splitter position in
 * one field shared by both halves and pins the splitter at header height, while expanding restores
 * that position. A single cell style handler can be stored and is invoked with the grid it belongs
 * to as sender.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using L2.CommonControls.ThemeFactory;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using L2.CommonControls.Algos.AlgoSectionControl;
using DevExpress.XtraGrid;

namespace L2.CommonControls.Grids
{
    /// <summary>
    /// Summary description for L2DualGridGroupingControlDex.
    /// </summary>
    public class L2DualGridGroupingControlDex : UserControl
    {
        
        /// <summary>
        /// Theme loaded in the constructor and read in OnLoad; the constructor always runs before
        /// Load, so it is set by the time it is used.
        /// </summary>
        private readonly ITheme _theme;
        #region Fields
        /// <summary>
        /// Header of Panel2; the top header's collapse handler forces it back to Expanded, so both
        /// halves are not collapsed together.
        /// </summary>
        protected SectionControl    m_bottomSectionControl;
        private ContextMenuStrip  contextMenuStrip1;

        protected SectionControl m_topSectionControl;
        #endregion

        #region Variables and constants
        // Delegates
        GridTableCellStyleHandler m_queryCellStyleInfoHandler;


        /// <summary>
        /// Top grid, docked to fill Panel1 with gridView1 as its main view; it is hidden, not
        /// removed, when the top header collapses.
        /// </summary>
        private L2GridGroupingControlDex m_topGrid;
        private GridView gridView1;
        private L2GridGroupingControlDex m_bottomGrid;
        private GridView gridView2;
        private System.ComponentModel.IContainer components = null;
        private PanelWithBorder m_panelWithBorder1;
        /// <summary>
        /// Horizontal split where Panel1 holds the top grid, help button and top header, and Panel2
        /// holds the bottom grid and bottom header. SplitterDistance is the height of Panel1 in
        /// pixels.
        /// </summary>
        private System.Windows.Forms.SplitContainer m_splitContainer;
        // keep hold of splitter distance in order to return to same position
        private int m_splitterDistance = -1;

        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Small button anchored to the right end of the top header; its HelpPressed event and
        /// Visible property are exposed as HelpButtonClick and HelpVisible.
        /// </summary>
        private SectionControlHelp _buttonSectionHelp;
        public L2DualGridGroupingControlDex()
        {
            // Must run first, because it creates m_topSectionControl and _buttonSectionHelp, which
            // the subscriptions below dereference.
            InitializeComponent();
            _theme = new ThemeFactory.ThemeFactory().GetTheme(ThemeType.DarkGray);

            //Events to handle show/hiding the help button
            m_topSectionControl.NotifyParentMouseEnter  += _buttonSectionHelp.ParentMouseOverEnter;
            m_topSectionControl.NotifyParentMouseLeave  += _buttonSectionHelp.ParentMouseOverLeave; 
        }

        #endregion
        
        #region Public methods
        /// <summary>
        /// Gets the reference to the top grid view.
        /// </summary>
        /// <value>The top grid view.</value>
        public GridView                     TopGridView => gridView1;

        /// <summary>
        /// Gets the reference to the bottom grid view.
        /// </summary>
        /// <value>The bottom grid view.</value>
        public GridView BottomGridView => gridView2;

        /// <summary>
        /// Sets the label for the top grid.
        /// </summary>
        /// <value>The top grid label.</value>
        public string TopGridLabel
        {
            set=> m_topSectionControl.Title = value;
        }

        /// <summary>
        /// Sets the label for the bottom grid.
        /// </summary>
        /// <value>The bottom grid label.</value>
        public string BottomGridLabel
        {
            set => m_bottomSectionControl.Title = value;
        }

        /// <summary>
        /// Returns a reference to the top grids CoolGrid.
        /// </summary>
        /// <value>The top grid.</value>
        public L2GridGroupingControlDex    TopGrid => m_topGrid;

        /// <summary>
        /// Returns a reference to the bottom grids CoolGrid.
        /// </summary>
        /// <value>The bottom grid.</value>
        public L2GridGroupingControlDex    BottomGrid => m_bottomGrid;

        #endregion

        #region Protected methods
                
        /// <summary>
        /// Raises the top grid's QueryCellStyleInfo event.
        /// </summary>
        /// <param name="sender">The grid that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        void OnTopGridQueryCellStyleInfo( object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e )
        {

            // Nothing happens when no handler has been set. The handler receives the top grid as
            // sender instead of the original sender, so one shared handler can tell the two grids
            // apart.
            if ( m_queryCellStyleInfoHandler != null )
            {
                m_queryCellStyleInfoHandler.Invoke( m_topGrid, e );
            }

        } // End - OnTopGridQueryCellStyleInfo()
        
        /// <summary>
        /// Raises the bottom grid's QueryCellStyleInfo event.
        /// </summary>
        /// <param name="sender">The grid that raised the event.</param>
        /// <param name="e">The event arguments.</param>
        void OnBottomGridQueryCellStyleInfo( object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e )
        {

            if ( m_queryCellStyleInfoHandler != null )
            {
                // Same forwarding as the top grid, passing m_bottomGrid so the shared handler sees
                // which grid it is styling.
                m_queryCellStyleInfoHandler.Invoke( m_bottomGrid, e );
            }
        } // End - OnBottomGridQueryCellStyleInfo()

        /// <summary>
        /// Sets a event handler to be called on the QueryCellStyleInfo event.
        /// </summary>
        /// <value>The query cell style info handler.</value>
        public GridTableCellStyleHandler   QueryCellStyleInfoHandler
        {
            // Plain assignment, so a new handler replaces the previous one and null turns
            // forwarding off.
            set => m_queryCellStyleInfoHandler = value;
        }

        
       
        #endregion

        #region Private methods

        /// <summary>
        /// Performs some 1 time only process on control load.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnLoad( object sender, EventArgs e )
        {
            TopGridView.CustomDrawCell += TopGridView_CustomDrawCell;
            BottomGridView.CustomDrawCell += BottomGridView_CustomDrawCell;

            // Styles are applied at Load rather than in the constructor; _theme has already been
            // set by then.
            L2GridGroupingCommonStyles.SetBaseGridStyles(TopGridView, _theme);
            L2GridGroupingCommonStyles.SetBaseGridStyles( BottomGridView, _theme );
        }

        private void BottomGridView_CustomDrawCell( object sender, RowCellCustomDrawEventArgs e )
        {
        }

        private void TopGridView_CustomDrawCell( object sender, RowCellCustomDrawEventArgs e )
        {
        }

        /// <summary>
        /// Called whenever the top section bar is clicked.
        /// Expands / contracts the top grid.
        /// </summary>
        /// <param name="sender">The section control receiving the event</param>
        /// <param name="e">The event arguments.</param>
        private void OnTopGridExpansionChanged(object sender, SectionClickedEventArgs e)
        {
            if ( e.Expanded )
            {
                // Restores the position saved at the last collapse of either half. Before any
                // collapse the field is -1, so the split falls back to half the container height,
                // e.g. 435 / 2 = 217 with integer division.
                m_splitContainer.SplitterDistance = m_splitterDistance >= 0 ? m_splitterDistance : m_splitContainer.Height / 2;
                // Unlocks the splitter so it can be dragged again, and FixedPanel.None lets both
                // panels resize when the control does.
                m_splitContainer.IsSplitterFixed = false;
                m_splitContainer.FixedPanel = FixedPanel.None;
                m_topGrid.Visible = true;
            }
            else
            {
                // Keeps at least one grid showing: collapsing the top half while the bottom is
                // collapsed first expands the bottom header.
                if ( m_bottomSectionControl.ExpandState == SectionControl.State.Contracted )
                {
                    m_bottomSectionControl.ExpandState = SectionControl.State.Expanded;
                }
                // Saved before SplitterDistance is changed below; in the reverse order the header
                // height would be stored instead of the previous position.
                m_splitterDistance = m_splitContainer.SplitterDistance;
                m_splitContainer.IsSplitterFixed = true;
                // Fixing Panel1 keeps the top half at header height when the control resizes; with
                // a 20 pixel header the splitter sits at 20.
                m_splitContainer.FixedPanel = FixedPanel.Panel1;
                m_splitContainer.SplitterDistance = m_topSectionControl.Height;
                m_topGrid.Visible = false;
            }
        }

        /// <summary>
        /// Called whenever the bottom section bar is clicked.
        /// Expands / contracts the bottom grid.
        /// </summary>
        /// <param name="sender">The section control receiving the event</param>
        /// <param name="e">The event arguments.</param>
        private void OnBottomGridExpansionChanged(object sender, SectionClickedEventArgs e)
        {
            if ( e.Expanded )
            {
                m_splitContainer.SplitterDistance = m_splitterDistance >= 0 ? m_splitterDistance : m_splitContainer.Height / 2;
                m_splitContainer.IsSplitterFixed = false;
                m_splitContainer.FixedPanel = FixedPanel.None;
                m_bottomGrid.Visible = true;
            }
            else
            {
                // Mirror of the top handler: a contracted top header is expanded so the two halves
                // are not both collapsed.
                if ( m_topSectionControl.ExpandState == SectionControl.State.Contracted )
                {
                    m_topSectionControl.ExpandState = SectionControl.State.Expanded;
                }
                // Shares m_splitterDistance with the top handler, so expanding either half
                // restores whichever position was saved last.
                m_splitterDistance = m_splitContainer.SplitterDistance;
                m_splitContainer.IsSplitterFixed = true;
                m_splitContainer.FixedPanel = FixedPanel.Panel2;
                // Places the splitter just above the bottom header, e.g. 435 - 20 = 415, leaving
                // only the header visible in Panel2.
                m_splitContainer.SplitterDistance = m_splitContainer.Height - m_bottomSectionControl.Height;
                m_bottomGrid.Visible = false;
            }
        }

        #endregion
        #region Help Method

        /// <summary>
        /// Occurs when the top grid's help button is pressed.
        /// </summary>
        public event EventHandler HelpButtonClick
        {
            // Subscriptions go straight to the help control's HelpPressed event; this control
            // keeps no list of its own.
            add => _buttonSectionHelp.HelpPressed += value;
            remove => _buttonSectionHelp.HelpPressed -= value;
        }

        /// <summary>
        /// Returns or sets the visibility of the top grid's help button
        /// </summary>
        /// <value>True if the help button is visible.</value>
        public bool HelpVisible
        {
            get => _buttonSectionHelp.Visible;
            set => _buttonSectionHelp.Visible = value;
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components holds the context menu strip; child controls are disposed by base.Dispose
            // through the Controls collection.
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_panelWithBorder1 = new PanelWithBorder();
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            this._buttonSectionHelp = new SectionControlHelp();
            this.m_topSectionControl = new SectionControl();
            this.m_bottomSectionControl = new SectionControl();
            this.m_topGrid = new L2GridGroupingControlDex();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_bottomGrid = new L2GridGroupingControlDex();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_panelWithBorder1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).BeginInit();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_topGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bottomGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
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
            this.m_panelWithBorder1.BordersToPaint = PanelWithBorder.EBorders.ALL;
            this.m_panelWithBorder1.BorderThickness = ((uint)(1u));
            this.m_panelWithBorder1.Controls.Add(this.m_splitContainer);
            this.m_panelWithBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelWithBorder1.GradientBackground = false;
            this.m_panelWithBorder1.Location = new System.Drawing.Point(0, 0);
            this.m_panelWithBorder1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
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
            this.m_splitContainer.Panel1.Controls.Add(this.m_topGrid);
            this.m_splitContainer.Panel1.Controls.Add(this._buttonSectionHelp);
            this.m_splitContainer.Panel1.Controls.Add(this.m_topSectionControl);
            // 
            // m_splitContainer.Panel2
            // 
            this.m_splitContainer.Panel2.Controls.Add(this.m_bottomGrid);
            this.m_splitContainer.Panel2.Controls.Add(this.m_bottomSectionControl);
            this.m_splitContainer.Size = new System.Drawing.Size(841, 435);
            this.m_splitContainer.SplitterDistance = 209;
            this.m_splitContainer.TabIndex = 2;
            // 
            // _buttonSectionHelp
            // 
            this._buttonSectionHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonSectionHelp.BackColor = System.Drawing.Color.Transparent;
            this._buttonSectionHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._buttonSectionHelp.BorderColor = System.Drawing.Color.Gray;
            this._buttonSectionHelp.BordersToPaint = BaseControl.EBorders.ALL;
            this._buttonSectionHelp.BorderThickness = ((uint)(0u));
            this._buttonSectionHelp.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this._buttonSectionHelp.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this._buttonSectionHelp.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this._buttonSectionHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this._buttonSectionHelp.ExpandState = SectionControl.State.Contracted;
            this._buttonSectionHelp.ExpansionAllowed = true;
            this._buttonSectionHelp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._buttonSectionHelp.ForeColor = System.Drawing.Color.White;
            this._buttonSectionHelp.HelpButtonVisible = true;
            this._buttonSectionHelp.HighlightEnabled = true;
            this._buttonSectionHelp.InstitutionalMode = false;
            this._buttonSectionHelp.Location = new System.Drawing.Point(797, 0);
            this._buttonSectionHelp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this._buttonSectionHelp.Name = "_buttonSectionHelp";
            this._buttonSectionHelp.ResetButtonVisible = false;
            this._buttonSectionHelp.ShowArrow = false;
            this._buttonSectionHelp.Size = new System.Drawing.Size(20, 20);
            this._buttonSectionHelp.SpecificBordersToPaint = BaseControl.EBordersSpecific.ALL;
            this._buttonSectionHelp.TabIndex = 4;
            this._buttonSectionHelp.TabStop = false;
            this._buttonSectionHelp.Title = "";
            this._buttonSectionHelp.TitleCenter = "";
            this._buttonSectionHelp.TitleCenterColor = System.Drawing.Color.White;
            this._buttonSectionHelp.TitleColour = System.Drawing.Color.White;
            this._buttonSectionHelp.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this._buttonSectionHelp.TitleImage = null;
            this._buttonSectionHelp.TitleImagePlacement = global::L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
            // 
            // m_topSectionControl
            // 
            this.m_topSectionControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.m_topSectionControl.BackColor = System.Drawing.Color.Black;
            this.m_topSectionControl.BorderColor = System.Drawing.Color.Gray;
            this.m_topSectionControl.BordersToPaint = BaseControl.EBorders.ALL;
            this.m_topSectionControl.BorderThickness = ((uint)(0u));
            this.m_topSectionControl.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.m_topSectionControl.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.m_topSectionControl.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.m_topSectionControl.ExpandState = SectionControl.State.Expanded;
            this.m_topSectionControl.ExpansionAllowed = true;
            this.m_topSectionControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_topSectionControl.ForeColor = System.Drawing.Color.White;
            this.m_topSectionControl.HighlightEnabled = true;
            this.m_topSectionControl.InstitutionalMode = false;
            this.m_topSectionControl.Location = new System.Drawing.Point(0, 0);
            this.m_topSectionControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.m_topSectionControl.Name = "m_topSectionControl";
            this.m_topSectionControl.ResetButtonVisible = false;
            this.m_topSectionControl.ShowArrow = true;
            this.m_topSectionControl.Size = new System.Drawing.Size(841, 20);
            this.m_topSectionControl.SpecificBordersToPaint = BaseControl.EBordersSpecific.ALL;
            this.m_topSectionControl.TabIndex = 3;
            this.m_topSectionControl.Title = "Grid 1";
            this.m_topSectionControl.TitleCenter = "";
            this.m_topSectionControl.TitleCenterColor = System.Drawing.Color.White;
            this.m_topSectionControl.TitleColour = System.Drawing.Color.White;
            this.m_topSectionControl.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.m_topSectionControl.TitleImage = null;
            this.m_topSectionControl.TitleImagePlacement = global::L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
            this.m_topSectionControl.ExpansionChanged += new SectionClickedDelegate(this.OnTopGridExpansionChanged);
            // 
            // m_bottomSectionControl
            // 
            this.m_bottomSectionControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.m_bottomSectionControl.BackColor = System.Drawing.Color.Black;
            this.m_bottomSectionControl.BorderColor = System.Drawing.Color.Gray;
            this.m_bottomSectionControl.BordersToPaint = BaseControl.EBorders.ALL;
            this.m_bottomSectionControl.BorderThickness = ((uint)(0u));
            this.m_bottomSectionControl.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.m_bottomSectionControl.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.m_bottomSectionControl.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.m_bottomSectionControl.ExpandState = SectionControl.State.Expanded;
            this.m_bottomSectionControl.ExpansionAllowed = true;
            this.m_bottomSectionControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_bottomSectionControl.ForeColor = System.Drawing.Color.White;
            this.m_bottomSectionControl.HighlightEnabled = true;
            this.m_bottomSectionControl.InstitutionalMode = false;
            this.m_bottomSectionControl.Location = new System.Drawing.Point(0, 0);
            this.m_bottomSectionControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.m_bottomSectionControl.Name = "m_bottomSectionControl";
            this.m_bottomSectionControl.ResetButtonVisible = false;
            this.m_bottomSectionControl.ShowArrow = true;
            this.m_bottomSectionControl.Size = new System.Drawing.Size(841, 20);
            this.m_bottomSectionControl.SpecificBordersToPaint = BaseControl.EBordersSpecific.ALL;
            this.m_bottomSectionControl.TabIndex = 1;
            this.m_bottomSectionControl.Title = "Grid 2";
            this.m_bottomSectionControl.TitleCenter = "";
            this.m_bottomSectionControl.TitleCenterColor = System.Drawing.Color.White;
            this.m_bottomSectionControl.TitleColour = System.Drawing.Color.White;
            this.m_bottomSectionControl.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
            this.m_bottomSectionControl.TitleImage = null;
            this.m_bottomSectionControl.TitleImagePlacement = global::L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
            this.m_bottomSectionControl.ExpansionChanged += new SectionClickedDelegate(this.OnBottomGridExpansionChanged);
            // 
            // m_topGrid
            // 
            this.m_topGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_topGrid.Location = new System.Drawing.Point(0, 0);
            this.m_topGrid.MainView = this.gridView1;
            this.m_topGrid.Name = "gridControl1";
            this.m_topGrid.Size = new System.Drawing.Size(841, 209);
            this.m_topGrid.TabIndex = 5;
            this.m_topGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.m_topGrid;
            this.gridView1.Name = "gridView1";
            // 
            // m_bottomGrid
            // 
            this.m_bottomGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_bottomGrid.Location = new System.Drawing.Point(0, 0);
            this.m_bottomGrid.MainView = this.gridView2;
            this.m_bottomGrid.Name = "gridControl2";
            this.m_bottomGrid.Size = new System.Drawing.Size(841, 222);
            this.m_bottomGrid.TabIndex = 2;
            this.m_bottomGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.m_bottomGrid;
            this.gridView2.Name = "gridView2";
            // 
            // L2DualGridGroupingControlDex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_panelWithBorder1);
            this.Name = "L2DualGridGroupingControlDex";
            this.Size = new System.Drawing.Size(847, 441);
            this.Load += new System.EventHandler(this.OnLoad);
            this.m_panelWithBorder1.ResumeLayout(false);
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).EndInit();
            this.m_splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_topGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bottomGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
