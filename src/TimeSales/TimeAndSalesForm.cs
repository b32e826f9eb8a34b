using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Translator;

namespace L2.CommonControls.TimeSales
{
	public class TimeAndSalesForm : SnapableForm, IL2DotNetLauncherPlugin, IUpdateParams
	{
		private DETimeAndSalesControl timeAndSalesControl1;

		private Translator _translator = Translator.Instance;

		private System.ComponentModel.IContainer components = null;
		
		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeAndSalesForm));
			this.timeAndSalesControl1 = new DETimeAndSalesControl(_translator);
			this.SuspendLayout();
			// 
			// timeAndSalesControl1
			// 
			this.timeAndSalesControl1.BackColor = System.Drawing.Color.Black;
			this.timeAndSalesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.timeAndSalesControl1.Location = new System.Drawing.Point(0, 0);
			this.timeAndSalesControl1.Name = "timeAndSalesControl1";
			this.timeAndSalesControl1.Size = new System.Drawing.Size(640, 394);
			this.timeAndSalesControl1.TabIndex = 0;
			this.timeAndSalesControl1.UniqueID = "TimeAndSales";
			// 
			// TimeAndSalesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 394);
			this.Controls.Add(this.timeAndSalesControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TimeAndSalesForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Time And Sales";
			this.ResumeLayout(false);
		}
		#endregion

		#region Constructors / Destructors

		public TimeAndSalesForm()
		{
			InitializeComponent();
			// The title is translated after InitializeComponent, replacing the designer's fixed
			// text.
			this.Text = _translator.GetWord("TimeAndSales_Title");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Constructors / Destructors

		#region IL2DotNetLauncherPlugin Members

		// This is the event that gets raised when the
		// plugin is closed.
		public event EventHandler PluginClosed;

		// This should map our interface ID with our
		// company-wide ID.
		public string UniqueID
		{
			get { return "TimeAndSales"; }
			set { }
		}

		// This get set with the parameter string that we got
		// in our config file.
		public PluginParameters PluginParam
		{
			set { timeAndSalesControl1.PluginParam = value; }
		}

		// This identifies your plugin within the data file. Only
		// matters if you're using MDI Plugins.
		public string DataID
		{
			get {return "TimeAndSales"; }
		}

		// If this is set to TRUE we'll write the cached location
		// to a special file upon shutdown of the launcher. On
		// next start up we'll check if we have a cached location
		// and if we do we use it upon creation of your plugin.
		public bool RestoreLocationAfterShutdown
		{
			get {return true;}
		}

		// Same as above except for the Size property.
		public bool RestoreSizeAfterShutdown
		{
			get {return true;}
		}

		// If this is TRUE then we can call the FormMove
		// event, and if not, we cannot move the form
		// (because it is not allowed)
		public bool RepositionAllowed
		{
			get {return true;}
		}

		#endregion
		
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing (e);
			
			if (PluginClosed != null)
			{
				// While a launcher is listening, the close is cancelled and the launcher is left
				// to close the window. Without listeners the form closes normally.
				e.Cancel = true;

				// Raise the closed event.
				foreach (EventHandler handler in PluginClosed.GetInvocationList())
				{
					//	Asynchronous so it doesn't wait 'til the other guy has closed for itself.
					handler.BeginInvoke(this, e, null, handler);
				}
			}

		}

		#region IUpdateParams Members

		public PluginParameters UpdateParams
		{
			set { timeAndSalesControl1.UpdateParams = value; }
		}

		#endregion


		#region IL2DotNetLauncherPlugin Members

		Point IL2DotNetLauncherPlugin.Location
		{
			get
			{
				return this.Location;
			}
		}

		#endregion
	}
}
