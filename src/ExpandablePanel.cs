using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;

using L2.CommonControls.Algos.AlgoSectionControl;

namespace L2.CommonControls
{
	[Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(System.ComponentModel.Design.IDesigner))]
	public class ExpandablePanel : System.Windows.Forms.UserControl
	{
        #region private members      //**********************************************
        private int _resizeStep = 15;
        private int _resizeSpeed = 25;
        private int _expandedHeight = 0;
        private bool _autoResizing = false;
        private bool _directionExpanding = false;
        private bool _resizeParent = true;
        private SectionControl _titleBar;
        private System.Windows.Forms.Timer _timerExpansion;
        private PanelWithBorder _panel;
        private System.ComponentModel.IContainer components = null;
        #endregion   //---------------------------------------------------------------

		/// <summary>
		/// Panel with a title bar that animates its content area open or closed, moving by
		/// ResizeStep pixels every ResizeSpeed milliseconds.
		/// </summary>
		public ExpandablePanel()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

		}


        #region private events   //**********************************************
		/// <summary>
		/// Handle the changes in size of the ExpandablePanel and ensures that the
		/// height expand remains relatively the same.
		/// </summary>
        private void ExpandablePanel_Resize(object sender, System.EventArgs e)
		{
			//ensure the panel is at the back so we can highlight the collapse item
            _panel.SendToBack();

			// Only a user or layout resize changes the stored height; while the timer animates,
			// the ExpandedHeight setter ignores the value because _autoResizing is set.
			ExpandedHeight = this.Height - _titleBar.Height;
		}

		/// <summary>
		/// Recieves the ExpansionChanged event from the child SectionControl
		/// it calls our AnimateExpansion function which animates the expansion/contraction.
		/// </summary>
		private void _titleBar_ExpansionChanged(object sender, SectionClickedEventArgs e)
		{
			AnimateExpansion(e.Expanded);
		}

		/// <summary>
		/// Starts the timer that expands or contracts the panel.
		/// </summary>		
		private void AnimateExpansion(bool expanded)
		{
			_directionExpanding = expanded;
			// Must be set before the timer runs so that the Resize events raised by each step do
			// not overwrite ExpandedHeight.
			_autoResizing = true;

			_timerExpansion.Enabled = true;
		}

		#endregion   //***********************************************---------------------------------------------------------------

        #region private functions//***********************************************
		private void _timerExpansion_Tick(object sender, System.EventArgs e)
		{
			//are we expanding or contracting
			if (_directionExpanding)
			{
				//we should expand as needed
				if (ExpandedHeight > (this.Height - _titleBar.Height))
				{
					//expand by either resize step or how much is left
					int tmp =  ExpandedHeight - (this.Height - _titleBar.Height);
					// The last step is clipped to the remaining height: 100 px expanded with steps
					// of 15 goes 15 six times, then 10.
					int toAdd = tmp < _resizeStep ? tmp : _resizeStep;
			
					this.SuspendLayout();
					this.Height += toAdd;

					if (ResizeParent)
					{
						// Parent must not be null here while ResizeParent is true; the parent
						// grows by the same step to keep its layout in step with the panel.
						this.Parent.Height += toAdd;
					}
					this.ResumeLayout();
				}
				else
				{
					//we shouldn't resize anymore
					_autoResizing = false;
					_timerExpansion.Enabled = false;
				}
			}
			else
			{
				//we should contract as needed
				if (this.Height > _titleBar.Height)
				{
					//contract by either resize step or how much is left
					int tmp = this.Height - _titleBar.Height < _resizeStep ? this.Height - _titleBar.Height : _resizeStep; 
					
					this.SuspendLayout();
					// Collapsing stops at the title bar height, so the title stays visible when
					// the panel is fully closed.
					this.Height -= tmp;

					if (ResizeParent)
					{
						this.Parent.Height -= tmp; 
					}
					this.ResumeLayout();
				}
				else
				{
					//we shouldn't resize anymore
					_autoResizing = false;
					_timerExpansion.Enabled = false;
				}
			}
		}
        #endregion   //***********************************************---------------------------------------------------------------

        #region public properties//***********************************************
		//properties for the Title Bar of the ExpandablePanel
        public string Title
        {
            get
            {
                return _titleBar.Title;
            }
            set
            {
                if (_titleBar.Title != value)
                {
                    _titleBar.Title = value;
                }
            }
        }

		/// <summary>
		/// Allows for the programmatic changing of the expanded panel.  If 
		/// _autoResizing is true then the height has been changed automatically
		/// and doesn't reflect a user expanding/contracting the panel so the
		/// ExpandHeight (_expandedHeight) should not be changed.
		/// </summary>
		public int ExpandedHeight
		{
			get
			{
				return _expandedHeight;
			}
			set
			{
				//did the resize call directly from the user
				if(!_autoResizing && _expandedHeight != value)
				{
					_expandedHeight = value;

					//ensures that the control and panel heights are 
					//correct for the ExpandState
					int panelHeight;
					if(_titleBar.ExpandState == SectionControl.State.Expanded)
					{
						panelHeight = ExpandedHeight;
					}
					else
					{
						panelHeight = 0;
					}
					// A collapsed panel keeps the stored expanded height but shows only its title
					// bar.
					this.Height = _titleBar.Height + panelHeight;
					_panel.Height = panelHeight; 
				}
			}
		}

		/// <summary>
		/// Indicates whether the Parent should be resized as
		/// the panel is resized.
		/// </summary>
		public bool ResizeParent
		{
			get
			{
				return _resizeParent;
			}
			set
			{
				_resizeParent = value;
			}
		}

		/// <summary>
		/// Indicates the amount the panel should be resized by
		/// each step.  Note if the panel's height is less then 
		/// the resizeStep the panel will only expand/minimize the
		/// remaining height.
		/// </summary>
		public int ResizeStep
		{
			get
			{
				return _resizeStep;
			}
			set
			{
				//ensures a proper reisze step
				if(value > 0)
				{
					_resizeStep = value;
				}
			}
		}

		/// <summary>
		/// Indicates the amount of milliseconds between each 
		/// resize step.
		/// </summary>
		public int ResizeSpeed
		{
			get
			{
				return _resizeSpeed;
			}
			set
			{
				//ensure a proper resize speed
				if(value > 5)
				{
					_resizeSpeed = value;
					// Until this setter is first used, the timer keeps the designer interval of 50
					// ms rather than the field's default of 25.
					_timerExpansion.Interval = _resizeSpeed ;
				}
			}
		}

		/// <summary>
		/// Allows for the expanding or collapsing of the panel programmatically.
		/// </summary>
		public SectionControl.State ExpandState
		{
			get
			{
				return _titleBar.ExpandState;
			}
			set
			{
				_titleBar.ExpandState = value;
			}
		}
        #endregion   //***********************************************---------------------------------------------------------------

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._timerExpansion = new System.Windows.Forms.Timer(this.components);
			this._panel = new L2.CommonControls.PanelWithBorder();
			this._titleBar = new L2.CommonControls.SectionControl();
			this.SuspendLayout();
			// 
			// _timerExpansion
			// 
			this._timerExpansion.Interval = 50;
			this._timerExpansion.Tick += new System.EventHandler(this._timerExpansion_Tick);
			// 
			// _panel
			// 
			this._panel.BackColor = System.Drawing.Color.Black;
			this._panel.BorderColor = System.Drawing.Color.Gray;
			this._panel.BordersToPaint = L2.CommonControls.PanelWithBorder.EBorders.SIDES_AND_BOTTOM;
			this._panel.BorderThickness = ((uint)(1u));
			this._panel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._panel.GradientBackground = false;
			this._panel.Location = new System.Drawing.Point(0, 20);
			this._panel.Margin = new System.Windows.Forms.Padding(0);
			this._panel.Name = "_panel";
			this._panel.Size = new System.Drawing.Size(188, 71);
			this._panel.TabIndex = 1;
			// 
			// _titleBar
			// 
			this._titleBar.AutoSize = true;
			this._titleBar.BackColor = System.Drawing.Color.Black;
			this._titleBar.BorderColor = System.Drawing.Color.Gray;
			this._titleBar.BordersToPaint = L2.CommonControls.BaseControl.EBorders.ALL;
			this._titleBar.BorderThickness = ((uint)(1u));
			this._titleBar.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
			this._titleBar.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
			this._titleBar.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
			this._titleBar.Dock = System.Windows.Forms.DockStyle.Top;
			this._titleBar.ExpandState = L2.CommonControls.SectionControl.State.Expanded;
			this._titleBar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._titleBar.ForeColor = System.Drawing.Color.White;
			this._titleBar.HighlightEnabled = true;
			this._titleBar.Location = new System.Drawing.Point(0, 0);
			this._titleBar.Margin = new System.Windows.Forms.Padding(0);
			this._titleBar.Name = "_titleBar";
			this._titleBar.ShowArrow = true;
			this._titleBar.Size = new System.Drawing.Size(188, 20);
			this._titleBar.TabIndex = 0;
			this._titleBar.Title = "";
			this._titleBar.TitleCenter = "";
			this._titleBar.TitleCenterColor = System.Drawing.Color.White;
			this._titleBar.TitleColour = System.Drawing.Color.White;
			this._titleBar.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
			this._titleBar.TitleImage = null;
			this._titleBar.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
			this._titleBar.ExpansionChanged += new L2.CommonControls.SectionClickedDelegate(this._titleBar_ExpansionChanged);
			// 
			// ExpandablePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this._panel);
			this.Controls.Add(this._titleBar);
			this.DoubleBuffered = true;
			this.Name = "ExpandablePanel";
			this.Size = new System.Drawing.Size(188, 91);
			this.Resize += new System.EventHandler(this.ExpandablePanel_Resize);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
	
}
