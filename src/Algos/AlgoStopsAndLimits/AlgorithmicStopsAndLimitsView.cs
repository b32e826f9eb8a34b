/*
 * A WinForms panel with numeric boxes for stop and limit distance and a stop-type combo box,
 * driven by a controller that it builds from itself and the event aggregator. On load it asks the
 * controller to configure the three selectors, and only then wires the text-changed handlers that
 * forward each box's raw text to the controller. The controller calls back through the view
 * interface to clear a box or rebind the stop types, and those calls are marshalled onto the UI
 * thread first. StopTypeModel supplies the Name/Value pairs that the combo box binds to.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using L2.Business.Algos.EventAggregator;
using L2.CommonControls.DealTicket.CommonTickets;
using L2.GeneralFunctionLibrary;

namespace L2.CommonControls.Algos.AlgoStopsAndLimits
{
	public class AlgorithmicStopsAndLimitsView : UserControl, IAlgorithmicStopsAndLimitsView, IStopLimitPanel
	{
		private GraphicsManager _graphicsManager;
		private AlgorithmicStopsAndLimitsController _controller;
		private double _stopValue;
		private double _limitValue;
		private double _stopDisplayValue;
		private double _limitDisplayValue;

		public AlgorithmicStopsAndLimitsView(IAlgorithmicEventAggregator eventAggregator)
		{
			InitializeComponent();
			_graphicsManager = GraphicsManager.Instance;
			// Created after InitializeComponent, so the controls already exist when the controller
			// receives this view.
			_controller = new AlgorithmicStopsAndLimitsController(this, eventAggregator);
		}

		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only on an explicit dispose; the controller is disposed and
			// then nulled.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
				if (_controller != null)
				{
					_controller.Dispose();
					_controller = null;
				}
				_graphicsManager = null;
			}
			base.Dispose(disposing);
		}

		#region External Members

		/// <summary>
		/// These four values are plain stored fields: setting one updates no control and raises no
		/// event.
		/// </summary>
		public double StopValue
		{
			get { return _stopValue; }
			set { _stopValue = value; }
		}

		public double LimitValue
		{
			get { return _limitValue; }
			set { _limitValue = value; }
		}

		public double StopDisplayValue
		{
			get { return _stopDisplayValue; }
			set { _stopDisplayValue = value; }
		}

		public double LimitDisplayValue
		{
			get { return _limitDisplayValue; }
			set { _limitDisplayValue = value; }
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			_controller.ConfigureStopDistanceSelector();
			_controller.ConfigureLimitDistanceSelector();
			_controller.ConfigureStopTypeSelector();
			// Attached after the configure calls, so text changes made during configuration are
			// not forwarded to the controller.
			numericUpDownStopDistance.TextChanged += NumericUpDownStopDistanceOnTextChanged;
			numericUpDownLimitDistance.TextChanged += NumericUpDownLimitDistanceOnTextChanged;
			base.OnLoad(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Draws the background through the shared GraphicsManager using black and a dark grey
			// of 61,61,61.
			_graphicsManager.RenderBackground(e.Graphics, ClientRectangle, Color.Black, Color.FromArgb(61, 61, 61), 0.0f, true);
			// Height - 1 is the last visible pixel row; a line at Height would fall outside the
			// control.
			e.Graphics.DrawLine(Pens.Gray, new Point(0, Height - 1), new Point(Width, Height - 1));
		}

		private void NumericUpDownStopDistanceOnTextChanged(object sender, EventArgs eventArgs)
		{
			// Passes the raw text rather than Value, so the controller sees an empty or half-typed
			// entry exactly as typed.
			_controller.CheckStopDistanceReset(numericUpDownStopDistance.Text);
		}

		private void NumericUpDownLimitDistanceOnTextChanged(object sender, EventArgs eventArgs)
		{
			_controller.CheckLimitDistanceReset(numericUpDownLimitDistance.Text);
		}

		#region IAlgorithmicStopsAndLimitsView Members

		void IAlgorithmicStopsAndLimitsView.ResetStopDistance()
		{
			ResetStopDistanceInternal();
		}

		private void ResetStopDistanceInternal()
		{
			// A call from another thread re-enters this same method on the UI thread through
			// Invoke, which blocks the caller until it finishes.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(ResetStopDistanceInternal));
			}
			else
			{
				// Value goes to 0 first, and then Text is cleared so the box shows blank rather
				// than 0. Clearing Text also fires the TextChanged handler that was wired in
				// OnLoad.
				numericUpDownStopDistance.Value = 0;
				numericUpDownStopDistance.Text = string.Empty;
			}
		}

		void IAlgorithmicStopsAndLimitsView.ResetLimitDistance()
		{
			ResetLimitDistanceInternal();
		}

		private void ResetLimitDistanceInternal()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(ResetLimitDistanceInternal));
			}
			else
			{
				// The same two-step reset as for the stop box, applied to the limit box.
				numericUpDownLimitDistance.Value = 0;
				numericUpDownLimitDistance.Text = string.Empty;
			}
		}

		void IAlgorithmicStopsAndLimitsView.UpdateStopTypes()
		{
			UpdateStopTypesInternal();
		}

		private void UpdateStopTypesInternal()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(UpdateStopTypesInternal));
			}
			else
			{
				// The member names are set before DataSource, so binding uses them at once; they
				// match StopTypeModel's Name and Value properties.
				comboBoxStopType.DisplayMember = "Name";
				comboBoxStopType.ValueMember = "Value";
				comboBoxStopType.DataSource = _controller.StopTypes;
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelStopDistance = new System.Windows.Forms.Label();
			this.labelLimitDistance = new System.Windows.Forms.Label();
			this.labelStopType = new System.Windows.Forms.Label();
			this.numericUpDownStopDistance = new NumericUpDownNoWheel(false);
			this.numericUpDownLimitDistance = new NumericUpDownNoWheel(false);
			this.comboBoxStopType = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopDistance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimitDistance)).BeginInit();
			this.SuspendLayout();
			// 
			// labelStopDistance
			// 
			this.labelStopDistance.AutoSize = true;
			this.labelStopDistance.BackColor = System.Drawing.Color.Transparent;
			this.labelStopDistance.ForeColor = System.Drawing.Color.White;
			this.labelStopDistance.Location = new System.Drawing.Point(99, 10);
			this.labelStopDistance.Name = "labelStopDistance";
			this.labelStopDistance.Size = new System.Drawing.Size(53, 13);
			this.labelStopDistance.TabIndex = 0;
			this.labelStopDistance.Text = "Stop Dist.";
			// 
			// labelLimitDistance
			// 
			this.labelLimitDistance.AutoSize = true;
			this.labelLimitDistance.BackColor = System.Drawing.Color.Transparent;
			this.labelLimitDistance.ForeColor = System.Drawing.Color.White;
			this.labelLimitDistance.Location = new System.Drawing.Point(100, 33);
			this.labelLimitDistance.Name = "labelLimitDistance";
			this.labelLimitDistance.Size = new System.Drawing.Size(52, 13);
			this.labelLimitDistance.TabIndex = 2;
			this.labelLimitDistance.Text = "Limit Dist.";
			// 
			// labelStopType
			// 
			this.labelStopType.AutoSize = true;
			this.labelStopType.BackColor = System.Drawing.Color.Transparent;
			this.labelStopType.ForeColor = System.Drawing.Color.White;
			this.labelStopType.Location = new System.Drawing.Point(249, 10);
			this.labelStopType.Name = "labelStopType";
			this.labelStopType.Size = new System.Drawing.Size(56, 13);
			this.labelStopType.TabIndex = 8;
			this.labelStopType.Text = "Stop Type";
			// 
			// numericUpDownStopDistance
			// 
			this.numericUpDownStopDistance.Location = new System.Drawing.Point(158, 8);
			this.numericUpDownStopDistance.Name = "numericUpDownStopDistance";
			this.numericUpDownStopDistance.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownStopDistance.TabIndex = 9;
			this.numericUpDownStopDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numericUpDownLimitDistance
			// 
			this.numericUpDownLimitDistance.Location = new System.Drawing.Point(158, 31);
			this.numericUpDownLimitDistance.Name = "numericUpDownLimitDistance";
			this.numericUpDownLimitDistance.Size = new System.Drawing.Size(80, 20);
			this.numericUpDownLimitDistance.TabIndex = 10;
			this.numericUpDownLimitDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// comboBoxStopType
			// 
			this.comboBoxStopType.Enabled = false;
			this.comboBoxStopType.FormattingEnabled = true;
			this.comboBoxStopType.Location = new System.Drawing.Point(311, 7);
			this.comboBoxStopType.Name = "comboBoxStopType";
			this.comboBoxStopType.Size = new System.Drawing.Size(80, 21);
			this.comboBoxStopType.TabIndex = 11;
			// 
			// AlgorithmicStopsAndLimitsView
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.comboBoxStopType);
			this.Controls.Add(this.numericUpDownLimitDistance);
			this.Controls.Add(this.numericUpDownStopDistance);
			this.Controls.Add(this.labelStopType);
			this.Controls.Add(this.labelLimitDistance);
			this.Controls.Add(this.labelStopDistance);
			this.Name = "AlgorithmicStopsAndLimitsView";
			this.Size = new System.Drawing.Size(400, 58);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopDistance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimitDistance)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		#endregion

		private Label labelStopDistance;
		private Label labelLimitDistance;
		protected Label labelStopType;
		private NumericUpDownNoWheel numericUpDownStopDistance;
		private NumericUpDownNoWheel numericUpDownLimitDistance;
		/// <summary>
		/// This combo box is created disabled in InitializeComponent.
		/// </summary>
		private ComboBox comboBoxStopType;
		private System.ComponentModel.IContainer components = null;
	}

	/// <summary>
	/// An immutable combo-box item: Name is the text shown in the list, and Value is the
	/// AlgorithmicStopType returned as the selected value.
	/// </summary>
	public class StopTypeModel
	{
		private readonly string _name;
		private readonly AlgorithmicStopType _value;

		public StopTypeModel(string name, AlgorithmicStopType value)
		{
			_name = name;
			_value = value;
		}

		public string Name
		{
			get { return _name; }
		}

		public AlgorithmicStopType Value
		{
			get { return _value; }
		}
	}
}
