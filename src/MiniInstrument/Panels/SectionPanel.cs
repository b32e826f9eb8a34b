/*
 * A UserControl that meets the display-panel contract with its own height and controls, exposes a
 * height-changed event, and routes instrument definitions passed to Update into Instrument.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using L2.Business;

namespace L2.CommonControls.MiniInstrument.Panels
{
	internal class SectionPanel : UserControl, IDisplayPanel
	{
		private SectionControl _sectionControl;

		#region IDisplayPanel Members

		public event MethodInvoker PanelHeightChangedEvent;

		protected void Fire_PanelExpansionChangedEvent()
		{
			// The handler list is copied to a local first, so it is null-checked and invoked as
			// one snapshot.
			MethodInvoker h = PanelHeightChangedEvent;
			if( h != null)
			{
				h();
			}
		}

		public int PanelHeight
		{
			get { return Height; }
		}

		public IList PanelControls
		{
			get { return Controls; }
		}

		public InstrumentDefinitionClass Instrument
		{
			get { throw new Exception("The method or operation is not implemented."); }
			set { }
		}

        public PanelPositions Position
        {
            get { throw new Exception("The method or operation is not implemented."); }
		}

		public void Update(object o)
		{
			InstrumentDefinitionClass definition = o as InstrumentDefinitionClass;

			if (definition != null)
			{
                Instrument = definition;
			}
		}

		#endregion

		private void InitializeComponent()
		{
			this._sectionControl = new L2.CommonControls.SectionControl();
			this.SuspendLayout();
			// 
			// _sectionControl
			// 
			this._sectionControl.BackColor = System.Drawing.Color.Black;
			this._sectionControl.BorderColor = System.Drawing.Color.Gray;
			this._sectionControl.BordersToPaint = BaseControl.EBorders.ALL;
			this._sectionControl.BorderThickness = ((uint)(0u));
			this._sectionControl.ColourOfBottomHalf = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
			this._sectionControl.ColourOfTopHalfBottomGradient = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
			this._sectionControl.ColourOfTopHalfTopGradient = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
			this._sectionControl.ExpandState = L2.CommonControls.SectionControl.State.Contracted;
			this._sectionControl.ExpansionAllowed = true;
			this._sectionControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._sectionControl.ForeColor = System.Drawing.Color.White;
			this._sectionControl.HighlightEnabled = true;
			this._sectionControl.Location = new System.Drawing.Point(0, 0);
			this._sectionControl.Margin = new System.Windows.Forms.Padding(0);
			this._sectionControl.Name = "_sectionControl";
			this._sectionControl.ShowArrow = true;
			this._sectionControl.Size = new System.Drawing.Size(235, 20);
			this._sectionControl.TabIndex = 0;
			this._sectionControl.Title = "Title";
			this._sectionControl.TitleCenter = "";
			this._sectionControl.TitleCenterColor = System.Drawing.Color.White;
			this._sectionControl.TitleColour = System.Drawing.Color.White;
			this._sectionControl.TitleFont = new System.Drawing.Font("Arial", 8.75F, System.Drawing.FontStyle.Bold);
			this._sectionControl.TitleImage = null;
			this._sectionControl.TitleImagePlacement = L2.CommonControls.SectionControl.ETitleImagePlacement.AFTER_TITLE;
			// 
			// SectionPanel
			// 
			this.Controls.Add(this._sectionControl);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "SectionPanel";
			this.Size = new System.Drawing.Size(235, 150);
			this.ResumeLayout(false);

		}
	}
}
