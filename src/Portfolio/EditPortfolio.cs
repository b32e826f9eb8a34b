/*
 * A fixed tool-window form that holds one EditBookCostCtl and exposes it to the launcher as a
 * plugin. The launcher passes data through CreatePluginParams, which forwards a BookCostUpdate to
 * the control and ignores any other object. Closing the form raises PluginClosed.
 */
using System.Windows.Forms;
using System;
using L2.CommonControls.Portfolio.Controls;
using L2.Business.Positions.Updates;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Launcher;

namespace L2.CommonControls.Portfolio
{
	public partial class EditPortfolio : SnapableForm, IL2DotNetLauncherPlugin2
	{
		private string _uniqueId;

		#region PluginCompatibility

		public event EventHandler PluginClosed;

		public string UniqueID
		{
			get { return _uniqueId; }
			set { _uniqueId = value; }
		}

		public PluginParameters PluginParam
		{
			set { }
		}

		public string DataID
		{
			// A new GUID is returned on every read, so two reads never match.
			get { return Guid.NewGuid().ToString(); }
		}

		public bool RestoreLocationAfterShutdown
		{
			get { return true; }
		}

		public bool RestoreSizeAfterShutdown
		{
			get { return true; }
		}

		public bool RepositionAllowed
		{
			get { return true; }
		}

		public string PersistantObjectData
		{
			get { return string.Empty; }
		}

		public PluginParameters CreatePluginParams(object obj, string additionalParameters)
		{
			if (obj is BookCostUpdate)
			{
				editBookCostCtl1.UpdateBookCost((BookCostUpdate)obj);
			}

			// Empty parameters are returned whatever obj is.
			return new PluginParameters(string.Empty);
		}

		public void UpdateParams(object obj)
		{

		}

		public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
		{
			get { return new PluginConfigOptions(); }
		}
		#endregion //PluginCompatibility

		public EditPortfolio()
		{
			InitializeComponent();
		}

		private void EditPortfolioFormFormClosing(object sender, FormClosingEventArgs e)
		{
			// Raised on every FormClosing, including closes started by the control's Cancel
			// button.
			if (PluginClosed != null) PluginClosed(sender, new EventArgs());
		}
	}
}
