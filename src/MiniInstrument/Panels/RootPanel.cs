/*
 * Hosts a vertical stack of child display panels for one instrument or order and acts as the
 * launcher plugin control around them. Setting Instrument or Order (directly, through Update, or
 * from the plugin parameters in InitialiseControlsOnLoad) takes down the current children and asks
 * PanelFactory to rebuild the list. Each new child then gets its height event, menu items and the
 * shared configuration wired up, and the children are stacked top to bottom, with any gap to the
 * desired height spread over the resizable ones. A SyncRoot lock guards each rebuild and layout,
 * and _bResize stays false between BeginPanelUpdate and EndPanelUpdate so child height
 * notifications are ignored while the root moves things itself. Dispose releases the children, the
 * plugin parameters and the menu items, then raises PluginClosed.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using L2.Business;
using L2.Business.Hedging;
using L2.Business.OrderManager;
using L2.CommonControls.MiniInstrument.ContextMenu;
using L2.CommonControls.PluginParams;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Delegates;
using L2.GeneralFunctionLibrary.Interfaces;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.Logger;
using L2.GeneralFunctionLibrary.Renderers;
using L2.CommonControls.Properties;

#endregion

namespace L2.CommonControls.MiniInstrument.Panels
{
	public class RootPanel : 
		BorderControl, 
		IDisplayPanel, 
		ISizeablePanel, 
		IHasInstrument, 
		IHasOrder, 
		IToolStripSupport, 
		IL2GroupablePluginCtrl,
		IL2ComponentType,
		IL2PluginConfig,
		IL2DotNetLauncherPlugin2,
		IL2DotNetLauncherPlugin
	{
		#region Menu Items

		private System.Windows.Forms.ToolStripMenuItem displayOptionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setSymbolColourToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem globalOptionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator DisplayOptionSeparator;
		private System.Windows.Forms.ToolStripMenuItem _context_menu_position;
		private System.Windows.Forms.ToolStripMenuItem _context_menu_position_left;
		private System.Windows.Forms.ToolStripMenuItem _context_menu_position_bottom_left;
		private System.Windows.Forms.ToolStripMenuItem _context_menu_position_restore;
		private System.Windows.Forms.ToolStripMenuItem _context_menu_always_on_top;
		private System.Windows.Forms.ToolStripSeparator positionSeparator;
		private System.Windows.Forms.ToolStripMenuItem _context_menu_close;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator ItemsSeparator;
		#endregion

		private string _strUniqueID = null;
		/// <summary>
		/// Set from HedgeExposurePluginParameters in InitialiseControlsOnLoad; while non-null, the
		/// Instrument setter builds its panels from a copy of this hedge definition instead of the
		/// bare instrument.
		/// </summary>
		private ExposureHedgeDefinition _hedgeFromExposureDefinition;

		#region Accessibles

		protected ContextMenuStrip _context_menu;

		/// <summary>
		/// Target height for the whole stack, first taken from the designer size and then updated
		/// after each successful resize. After a rebuild, the difference between this and the
		/// natural stacked height goes to the resizable children.
		/// </summary>
		private int _DesiredPanelHeight = 0;
		private PluginParameters _pluginParams = null;

		private object _syncRoot = new object();
		private bool _contentsResizable = false;
		/// <summary>
		/// False only between BeginPanelUpdate and EndPanelUpdate; panel_PanelHeightChangedEvent
		/// returns early while it is false.
		/// </summary>
		private bool _bResize = true;
		private bool m_grouped = false;
		private string m_componentType = ""; 
		#endregion
		/// <summary>
		/// Shared option store handed to every child that implements IL2PluginConfigAccess when the
		/// child is added, and taken back (set to null) when it is removed.
		/// </summary>
		private L2.GeneralFunctionLibrary.Launcher.IL2LocalConfigRepositoryPluginHandle m_pluginConfig = new PluginConfigOptions();

		private System.ComponentModel.IContainer components = null;

		public RootPanel()
		{
			InitializeComponent();

			#region Initialize Typed Height
			// InitializeComponent has already run, so this reads the designer height, 311.
			_DesiredPanelHeight = this.Height;
			#endregion

			#region Menu Item Creation

			BuildMenuItems();
			// Registers each option key with an empty value; children read and write these through
			// ConfigurationOptions once AddPanelControls passes them the store.
			m_pluginConfig.AddConfigOption("FXOneClick", "");
			m_pluginConfig.AddConfigOption("FXEVWAP", "");
			m_pluginConfig.AddConfigOption("HSOneClick", "");
			m_pluginConfig.AddConfigOption("OTCOneClick", "");
			m_pluginConfig.AddConfigOption("DefaultAccount", "");
			m_pluginConfig.AddConfigOption("FXDepthPanelVisible", "");
			m_pluginConfig.AddConfigOption("FXNotional", "");

			#endregion
		}

		protected object SyncRoot
		{
			get { return _syncRoot; }
		}

		private L2.Business.OrderManager.IOrder _Order = null;
		private InstrumentDefinitionClass _instrument = null;
	
		/// <summary>
		/// Child panels in display order, top to bottom. PanelFactory fills this list, and every
		/// layout, menu and disposal pass walks it in this order.
		/// </summary>
		private List<IDisplayPanel> _Panels = new List<IDisplayPanel>();

		#region ISizeablePanel Members

		/// <summary>
		/// Raised after the root's own height has been recomputed, so a host can resize around it.
		/// </summary>
		public event MethodInvoker PanelHeightChangedEvent;

		protected void Fire_PanelHeightChangedEvent()
		{
			if(PanelHeightChangedEvent != null)
				PanelHeightChangedEvent();
		}


		public IList PanelControls
		{
			get { return base.Controls; }
		}
		/// <summary>
		/// Always reports itself as the title panel, whatever children it holds.
		/// </summary>
		public PanelPositions Position { get { return PanelPositions.TitlePanel; } }
		/// <summary>
		/// Public entry point for a host-driven resize. The Begin/End pair stops the children's own
		/// height events from re-entering layout while they are being resized. Returns true if any
		/// child reported a change.
		/// </summary>
		public bool ResizePanel(int Delta)
		{
			bool bRet = false;
			lock (SyncRoot)
			{
				BeginPanelUpdate();
				bRet = privateResizePanel(Delta);
				EndPanelUpdate(false);
			}
			return bRet;
		}

		/// <summary>
		/// Spreads Delta pixels over the children that report ResizeEnabled, then restacks them.
		/// Integer division leaves a remainder that the last resizable child takes: Delta 7 over 3
		/// children gives 2, 2 and 2+1; Delta -7 gives -2, -2 and -2-1, because C# division
		/// truncates toward zero.
		/// </summary>
		private bool privateResizePanel(int Delta)
		{
			bool bRet = false;
			// pass deltas to covering panels
			List<ISizeablePanel> sizeablePanels = new List<ISizeablePanel>();
			foreach (IDisplayPanel panel in _Panels)
			{
				ISizeablePanel sizeablePanel = panel as ISizeablePanel;
				if (sizeablePanel != null && sizeablePanel.ResizeEnabled == true)
					sizeablePanels.Add(sizeablePanel);
			}

			if (sizeablePanels.Count > 0)
			{

				int div = Delta / sizeablePanels.Count;
				int rem = Delta - (div * sizeablePanels.Count);

				ISizeablePanel lastresize = null;
				foreach (ISizeablePanel panel in sizeablePanels)
				{
					lastresize = panel;
					bool bSomethingchanged = panel.ResizePanel(div);
					bRet = bRet || bSomethingchanged;
				}

				if (lastresize != null && rem != 0)
				{
					bool bSomethingchanged = lastresize.ResizePanel(rem);
					bRet = bRet || bSomethingchanged;
				}

				// The root's height and desired height change only if at least one child accepted
				// its share; otherwise the layout is left as it was.
				if (bRet == true)
				{
					int iNewHeight = UpdateControlPositions();
					this.Height = iNewHeight;
					_DesiredPanelHeight = iNewHeight;

				}
				EndPanelUpdate(false);
			}
			else
			{
				// no resizable panels,
				// just move all the existing panels
				// so their control positions are set properly
				if (_Panels.Count > 0)
				{

					// Nothing can absorb Delta, so the children are only repositioned and the root
					// takes their natural height; the return value stays false.
					int iNewHeight = UpdateControlPositions();
					this.Height = iNewHeight;
					_DesiredPanelHeight = iNewHeight;
				}
				else
				{
					// With an empty list the root collapses to zero height.
					this.Height = 0; // no panels!
				}
			}
			return bRet;
		}

		/// <summary>
		/// Cached from IsResizablePanelList each time the child list is attached, detached or
		/// reports a height change.
		/// </summary>
		public bool ResizeEnabled { get { return _contentsResizable; } }

		#endregion

		#region Internal Panel Control Managmement


		/// <summary>
		/// Detaches every current child: its menu items, height subscription and configuration are
		/// removed and it is taken out of Controls. The children are not disposed here; the caller
		/// rebuilds _Panels afterwards.
		/// </summary>
		private void RemovePanelControls()
		{
			lock (SyncRoot)
			{
				// The root's own menu items are removed first so that AddPanelControls can append
				// them again after the children's items, keeping them at the bottom of the menu.
				RemoveMenuItems(_context_menu);
				foreach (IDisplayPanel panel in _Panels)
				{
					Control ctrl = panel as Control;
					if (ctrl != null)
					{

						ISizeablePanel resizePanel = panel as ISizeablePanel;
						if (resizePanel != null)
						{
							resizePanel.PanelHeightChangedEvent -= new MethodInvoker(panel_PanelHeightChangedEvent);
						}

						this.Controls.Remove(ctrl);

					}
					IToolStripSupport supportPanels = panel as IToolStripSupport;
					if (supportPanels != null)
					{
						supportPanels.RemoveMenuItems(_context_menu);
					}

					IL2PluginConfigAccess plugConfigAccess = panel as IL2PluginConfigAccess;
					if (plugConfigAccess != null)
					{
						plugConfigAccess.ConfigurationOptions = null;
					}

				}
				// need to compare as a side-effect the list has changed
				// so not all the panels can handle a resize op
				_contentsResizable = IsResizablePanelList();
			}
		}


		/// <summary>
		/// Attaches every child in _Panels. Each child is sized to the root's inner width,
		/// subscribed for height changes, given its menu items and the shared configuration, and
		/// added to Controls. Positions are set afterwards by UpdateControlPositions.
		/// </summary>
		private void AddPanelControls()
		{
			lock (SyncRoot)
			{
				foreach (IDisplayPanel panel in _Panels)
				{
					Control ctrl = panel as Control;
					if (ctrl != null)
					{
						// Temporary location; UpdateControlPositions places each child at its
						// stacked Y offset once all are added.
						ctrl.Location = new Point(0, 0);
						ctrl.Size = new Size(this.Width - Margin.Left - Margin.Right, ctrl.Height);
						ISizeablePanel resizePanel = panel as ISizeablePanel;
						if (resizePanel != null)
						{
							resizePanel.PanelHeightChangedEvent += new MethodInvoker(panel_PanelHeightChangedEvent);
						}

						IToolStripSupport supportPanels = panel as IToolStripSupport;
						if (supportPanels != null)
						{
							supportPanels.AddMenuItems(_context_menu);
						}

						IL2PluginConfigAccess plugConfigAccess = panel as IL2PluginConfigAccess;
						if (plugConfigAccess != null)
						{
							plugConfigAccess.ConfigurationOptions = this.ConfigurationOptions;
						}




						this.Controls.Add(ctrl);
					}

				}
				// Added after the loop so the root's always-on-top and close items come last in
				// the context menu.
				AddMenuItems(_context_menu);
				// need to compare as a side-effect the list has changed
				// so not all the panels can handle a resize op
				_contentsResizable = IsResizablePanelList();
			}
		}

		#endregion

		#region Panel Height Change

		/// <summary>
		/// Handler for a child's height change. It is ignored while the root is in its own update,
		/// and it is marshalled to the UI thread with a blocking Invoke when raised from another
		/// thread and a window handle exists.
		/// </summary>
		private void panel_PanelHeightChangedEvent()
		{
			if (InternalResizeEnabled == false)
				return;
			if(IsHandleCreated && InvokeRequired)
				this.Invoke(new MethodInvoker(ForcePanelUpdate));
			else
				ForcePanelUpdate();
		}
		/// <summary>
		/// Restacks the children after one of them changed height, sets the root's height to the
		/// new total and passes the change on to the root's own listeners. Unlike
		/// privateResizePanel, it does not change _DesiredPanelHeight.
		/// </summary>
		private void ForcePanelUpdate()
		{
			lock (SyncRoot)
			{
				_contentsResizable = IsResizablePanelList();
				BeginPanelUpdate();
				int iNewHeight = UpdateControlPositions();
				this.Height = iNewHeight;
				EndPanelUpdate(false);
				this.Fire_PanelHeightChangedEvent();
			}
		}
		#endregion

		#region Panel Layout

		/// <summary>
		/// Places each child control at the current Y offset and adds its PanelHeight. Returns the
		/// total height including the top and bottom margins plus one pixel. With zero margins and
		/// children 20 and 30 high, they sit at Y 0 and 20 and the result is 51. Items in _Panels
		/// that are not Controls take no space.
		/// </summary>
		private int UpdateControlPositions()
		{
			int yPos = BaseHeight;
			foreach (IDisplayPanel panel in _Panels)
			{
				Control ctrl = panel as Control;
				if (ctrl != null)
				{

					ctrl.Location = new Point(this.Margin.Left, yPos);
					yPos += panel.PanelHeight;
				}
			}
			return yPos + Margin.Bottom + 1;
		}

		protected bool InternalResizeEnabled
		{
			get { return _bResize; }
		}

		/// <summary>
		/// Must be paired with EndPanelUpdate; while the pair is open, layout is suspended and
		/// child height events are dropped.
		/// </summary>
		private void BeginPanelUpdate()
		{
			_bResize = false;
			this.SuspendLayout();
		}

		private void EndPanelUpdate(bool bRedraw)
		{
			this.ResumeLayout(bRedraw);
			_bResize = true;
		}

		#endregion

		protected int BaseHeight
		{
			get { return Margin.Top; }

		}

		/// <summary>
		/// True as soon as any child is an ISizeablePanel that reports ResizeEnabled; false for an
		/// empty list.
		/// </summary>
		protected bool IsResizablePanelList()
		{
			foreach (IDisplayPanel panel in _Panels)
			{
				ISizeablePanel sizeable_panel = panel as ISizeablePanel;
				if (sizeable_panel != null && sizeable_panel.ResizeEnabled == true)
					return true;
			}
			return false;
		}

		public int PanelHeight
		{
			get
			{
				return this.Height;
			}
		}

		/// <summary>
		/// Setting a different non-null instrument rebuilds the whole child stack, while setting
		/// the same instance does nothing. Setting null keeps the current instrument and child
		/// panels, and only clears the instrument on each child, or collapses the root if it has no
		/// children.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public InstrumentDefinitionClass Instrument
		{
			get
			{
				return _instrument;
			}
			set
			{
				if (value != null)
				{
					if (_instrument != value)
					{
						_instrument = value;
						lock (SyncRoot)
						{
							BeginPanelUpdate();
							RemovePanelControls();
							// A pending hedge definition takes precedence over the instrument just
							// assigned. Its fields are copied into an FxExposureHedgeDefinition,
							// and that copy is what the factory receives.
							if (_hedgeFromExposureDefinition != null)
							{
								ExposureHedgeDefinition hedge = _hedgeFromExposureDefinition;
								FxExposureHedgeDefinition modDef = new FxExposureHedgeDefinition(hedge.Symbol, hedge.Direction, hedge.Size, hedge.Price, hedge.Account, hedge.ExposureId, hedge.Currency, hedge.OrderType, hedge.TimeInForce);
								modDef.InstrumentDefinition = hedge.InstrumentDefinition;
								PanelFactory.Instance.Create(modDef, ref _Panels);
							}
							else
							{
								// The factory receives _Panels by reference, so it may refill the
								// existing list or replace it.
								PanelFactory.Instance.Create(value, ref _Panels);
							}
							AddPanelControls();
							int iNewHeight = UpdateControlPositions();
							// Grows or shrinks the resizable children so that the stack keeps the
							// desired height. For example, desired 311 against a natural 251
							// passes +60.
							privateResizePanel(_DesiredPanelHeight - iNewHeight);
							EndPanelUpdate(false);
						}
					}
				}
				else
				{

					// No children to update, so the root collapses and tells its host straight
					// away.
					if (_Panels.Count == 0)
					{
						this.Height = 0;
						Fire_PanelHeightChangedEvent();
					}
					else
					{
						foreach (IDisplayPanel panel in _Panels)
						{
							IHasInstrument panelInst = panel as IHasInstrument;
							if (panelInst != null)
							{
								panelInst.Instrument = null;
							}
						}
					}
				}
			}
		}

		#region IL2MiniInstPlugin Members

		/// <summary>
		/// Setting an order always rebuilds the child stack, even for the same order or null. The
		/// instrument is cleared and, for a non-null order, looked up by the order's symbol through
		/// the instrument definition service.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IOrder Order
		{
			get
			{
				return _Order;
			}
			set
			{
				_Order = value;
				_instrument = null;

				if (Order != null)
				{
					InstrumentDefinition_Handler handle = new InstrumentDefinition_Handler((InstrumentDefinitionService.Instance as IInstrumentDefinitionService));
					_instrument = handle.AddInstrument(Order.Symbol);
				}
				lock (SyncRoot)
				{
					BeginPanelUpdate();
					RemovePanelControls();
					// Receives the value as assigned, which may be null; the factory decides which
					// panels, if any, a null order gets.
					PanelFactory.Instance.Create(value, ref _Panels);
					AddPanelControls();
					int iNewHeight = UpdateControlPositions();
					privateResizePanel(_DesiredPanelHeight - iNewHeight);
					EndPanelUpdate(false);
				}
			}
		}

		#endregion

		/// <summary>
		/// Reads the plugin parameters and drives the first build. Instrument parameters take
		/// precedence, then order parameters; with neither, Instrument is set to null, which only
		/// collapses or clears the existing children.
		/// </summary>
		public void InitialiseControlsOnLoad()
		{

			InstrumentDefinitionPluginParameters instparams = PluginParam as InstrumentDefinitionPluginParameters;
			if (instparams != null)
			{
				// Unsubscribing first means that a repeated call leaves exactly one handler
				// attached.
				instparams.InstrumentUpdateEvent -= new MethodInvoker(instparams_InstrumentUpdateEvent);
			}


			if (instparams != null)
			{
				if (instparams as HedgeExposurePluginParameters != null)
				{
					// Must be set before Instrument is assigned below so that the setter takes the
					// hedge path.
					_hedgeFromExposureDefinition = (instparams as HedgeExposurePluginParameters).HedgeFromExposureDefinition;
				}
				instparams.InstrumentUpdateEvent += new MethodInvoker(instparams_InstrumentUpdateEvent);
				Instrument = instparams.Instrument;

			}
			else
			{
				IOrderPluginParameters orderparams = _pluginParams as IOrderPluginParameters;
				if (orderparams != null)
				{
					Order = orderparams.Order;
				}
				else
				{
					Instrument = null;

				}
			}
		}

		/// <summary>
		/// Final teardown of the children. It removes their menu items, configuration and height
		/// subscriptions, disposes each one that is IDisposable, and then empties the list. Unlike
		/// RemovePanelControls, it does not take the controls out of Controls.
		/// </summary>
		private void CleanPanelControls()
		{
			lock (SyncRoot)
			{
				RemoveMenuItems(_context_menu);
				foreach (IDisplayPanel panel in _Panels)
				{
					IToolStripSupport supportPanels = panel as IToolStripSupport;
					if (supportPanels != null)
					{
						supportPanels.RemoveMenuItems(_context_menu);
					}

					IL2PluginConfigAccess plugConfigAccess = panel as IL2PluginConfigAccess;
					if (plugConfigAccess != null)
					{
						plugConfigAccess.ConfigurationOptions = null;
					}


					ISizeablePanel resizePanel = panel as ISizeablePanel;
					if (resizePanel != null)
					{
						resizePanel.PanelHeightChangedEvent -= new MethodInvoker(panel_PanelHeightChangedEvent);
					}

					IDisposable disp = panel as IDisposable;
					if (disp != null)
						disp.Dispose();

				}
			}
			_Panels.Clear();
		}

		/// <summary>
		/// Dispatches by runtime type: an instrument definition goes to Instrument, an order to
		/// Order, and any other object, including null, is ignored.
		/// </summary>
		public void Update(object o)
		{
			InstrumentDefinitionClass instrument = o as InstrumentDefinitionClass;
			if (instrument != null)
			{
				Instrument = instrument;
			}
			else
			{
				IOrder order = o as IOrder;
				if (order != null)
				{
					Order = order;
				}
			}
		}

		/// <summary>
		/// Appends the root's four items in a fixed order: a separator, Always on Top, a separator
		/// and Close. RemoveMenuItems takes out the same four instances.
		/// </summary>
		public void AddMenuItems(ContextMenuStrip menu)
		{
			menu.SuspendLayout();
			menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
															ItemsSeparator,
												 			_context_menu_always_on_top,
												 			positionSeparator,
															_context_menu_close});
			menu.ResumeLayout(false);

		}
		public void RemoveMenuItems(ContextMenuStrip menu)
		{
			menu.SuspendLayout();
			menu.Items.Remove(ItemsSeparator);
			menu.Items.Remove(_context_menu_always_on_top);
			menu.Items.Remove(positionSeparator);
			menu.Items.Remove(_context_menu_close);

			menu.ResumeLayout(false);

		}
		#region Private
		/// <summary>
		/// Releases the children, then the plugin parameters if they are disposable, then the menu
		/// items, and only then raises PluginClosed so that listeners see a fully released plugin.
		/// </summary>
		private void DisposePanels()
		{
			CleanPanelControls();
			if (this.PluginParam as System.IDisposable != null)
			{
				(this.PluginParam as System.IDisposable).Dispose();
			}
			LocalDispose(); 

			if (this.PluginClosed != null) this.PluginClosed(this, new EventArgs());
		}
		

		/// <summary>
		/// Disposes each menu item created in BuildMenuItems and nulls its field. The null checks
		/// let a second call pass over items that are already gone.
		/// </summary>
		private void LocalDispose()
		{
			if (this.ItemsSeparator != null)
			{
				this.ItemsSeparator.Dispose();
				this.ItemsSeparator = null;
			}
			if (this.positionSeparator != null)
			{
				this.positionSeparator.Dispose();
				this.positionSeparator = null;
			}
			if (this._context_menu_always_on_top != null)
			{
				this._context_menu_always_on_top.Dispose();
				this._context_menu_always_on_top = null;
			}
			if (this._context_menu_close != null)
			{
				this._context_menu_close.Dispose();
				this._context_menu_close = null;
			}
			if (this._context_menu_position != null)
			{
				this._context_menu_position.Dispose();
				this._context_menu_position = null;
			}
			if (this._context_menu_position_left != null)
			{
				this._context_menu_position_left.Dispose(); 
				this._context_menu_position_left = null; 
			}
			if (this.setSymbolColourToolStripMenuItem != null)
			{
				this.setSymbolColourToolStripMenuItem.Dispose();
				this.setSymbolColourToolStripMenuItem = null; 
			}
			if (this.displayOptionsToolStripMenuItem != null)
			{
				this.displayOptionsToolStripMenuItem.Dispose();
				this.displayOptionsToolStripMenuItem = null; 
			}
			if (this._context_menu_position_restore != null)
			{
				this._context_menu_position_restore.Dispose(); 
				this._context_menu_position_restore = null; 
			}
			if (this._context_menu_position_bottom_left != null)
			{
				this._context_menu_position_bottom_left.Dispose(); 
				this._context_menu_position_bottom_left = null; 
			}
			if (this.globalOptionsToolStripMenuItem != null)
			{
				this.globalOptionsToolStripMenuItem.Dispose();
				this.globalOptionsToolStripMenuItem = null; 
			}
			if (this.DisplayOptionSeparator != null)
			{
				this.DisplayOptionSeparator.Dispose();
				this.DisplayOptionSeparator = null; 
			}
			if (this.toolStripSeparator1 != null)
			{
				this.toolStripSeparator1.Dispose(); 
				this.toolStripSeparator1 = null; 
			}
		}

		/// <summary>
		/// Creates the context menu items and wires their handlers. It relies on
		/// InitializeComponent having already created _context_menu, which is why the constructor
		/// calls it second.
		/// </summary>
		private void BuildMenuItems()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RootPanel));
			this._context_menu_position = new System.Windows.Forms.ToolStripMenuItem();
			this._context_menu_position_left = new System.Windows.Forms.ToolStripMenuItem();
			this._context_menu_position_bottom_left = new System.Windows.Forms.ToolStripMenuItem();
			this._context_menu_position_restore = new System.Windows.Forms.ToolStripMenuItem();
			this._context_menu_always_on_top = new System.Windows.Forms.ToolStripMenuItem();
			this.positionSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.displayOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setSymbolColourToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.globalOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DisplayOptionSeparator = new System.Windows.Forms.ToolStripSeparator();
			this._context_menu_close = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.ItemsSeparator = new System.Windows.Forms.ToolStripSeparator();
			this._context_menu.SuspendLayout();
			// 
			// _context_menu
			// 
			this._context_menu.Renderer = new L2Renderer(new L2ColorTable());
			this._context_menu.ForeColor = System.Drawing.Color.White;
			// 
			// _context_menu_position_left
			// 
			this._context_menu_position_left.Image = ((System.Drawing.Image)(resources.GetObject("context_menu_position_left")));
			this._context_menu_position_left.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._context_menu_position_left.Name = "_context_menu_position_left";
			this._context_menu_position_left.Size = new System.Drawing.Size(148, 22);
			this._context_menu_position_left.Text = "&Left";
			this._context_menu_position_left.Click += new System.EventHandler(this._context_menu_position_left_Click);
			// 
			// _context_menu_position_bottom_left
			// 
			this._context_menu_position_bottom_left.Image = ((System.Drawing.Image)(resources.GetObject("context_menu_position_bottom_left")));
			this._context_menu_position_bottom_left.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._context_menu_position_bottom_left.Name = "_context_menu_position_bottom_left";
			this._context_menu_position_bottom_left.Size = new System.Drawing.Size(148, 22);
			this._context_menu_position_bottom_left.Text = "&Bottom - Left";
			this._context_menu_position_bottom_left.Click += new System.EventHandler(this._context_menu_position_bottom_left_Click);
			// 
			// _context_menu_position_restore
			// 
			this._context_menu_position_restore.Image = ((System.Drawing.Image)(resources.GetObject("context_menu_position_restore")));
			this._context_menu_position_restore.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._context_menu_position_restore.Name = "_context_menu_position_restore";
			this._context_menu_position_restore.Size = new System.Drawing.Size(148, 22);
			this._context_menu_position_restore.Text = "&Restore";
			this._context_menu_position_restore.Click += new System.EventHandler(this._context_menu_position_restore_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			// 
			// ItemsSeparator
			// 
			this.ItemsSeparator.Name = "ItemsSeparator";
			this.ItemsSeparator.Size = new System.Drawing.Size(165, 6);
			// 
			// _context_menu_position
			// 
			_context_menu_position.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._context_menu_position_left,
            this._context_menu_position_bottom_left,
            this.toolStripSeparator1,
            this._context_menu_position_restore});
			this._context_menu_position.Image = ((System.Drawing.Image)(resources.GetObject("_context_menu_position.Image")));
			this._context_menu_position.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._context_menu_position.Name = "_context_menu_position";
			this._context_menu_position.Size = new System.Drawing.Size(168, 22);
			this._context_menu_position.Text = "&Position";
			// 
			// _context_menu_always_on_top
			// 
			this._context_menu_always_on_top.CheckOnClick = true;
			this._context_menu_always_on_top.Name = "_context_menu_always_on_top";
			this._context_menu_always_on_top.Size = new System.Drawing.Size(168, 22);
			this._context_menu_always_on_top.Text = "&Always on Top";
			this._context_menu_always_on_top.CheckedChanged += new System.EventHandler(this._context_menu_always_on_top_CheckedChanged);
			// The box image mirrors the initial checked state; the CheckedChanged handler keeps it
			// in step afterwards.
			this._context_menu_always_on_top.Image = _context_menu_always_on_top.Checked ? Resources.Check_Box_Selected : Resources.Check_Box;
			this._context_menu_always_on_top.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			// 
			// positionSeparator
			// 
			this.positionSeparator.Name = "positionSeparator";
			this.positionSeparator.Size = new System.Drawing.Size(165, 6);
			// 
			// displayOptionsToolStripMenuItem
			// 
			this.displayOptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.setSymbolColourToolStripMenuItem});
			this.displayOptionsToolStripMenuItem.Name = "displayOptionsToolStripMenuItem";
			this.displayOptionsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
			this.displayOptionsToolStripMenuItem.Text = "Display Options";
			// 
			// setSymbolColourToolStripMenuItem
			// 
			this.setSymbolColourToolStripMenuItem.Name = "setSymbolColourToolStripMenuItem";
			this.setSymbolColourToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
			this.setSymbolColourToolStripMenuItem.Text = "Set Symbol Colour";
			// 
			// globalOptionsToolStripMenuItem
			// 
			this.globalOptionsToolStripMenuItem.Name = "globalOptionsToolStripMenuItem";
			this.globalOptionsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
			this.globalOptionsToolStripMenuItem.Text = "Global Options";
			// 
			// DisplayOptionSeparator
			// 
			this.DisplayOptionSeparator.Name = "DisplayOptionSeparator";
			this.DisplayOptionSeparator.Size = new System.Drawing.Size(165, 6);
			// 
			// _context_menu_close
			// 
			this._context_menu_close.ImageTransparentColor = System.Drawing.Color.White;
			this._context_menu_close.Name = "_context_menu_close";
			this._context_menu_close.Size = new System.Drawing.Size(168, 22);
			this._context_menu_close.Text = "&Close";
			this._context_menu_close.Click += new System.EventHandler(this._context_menu_close_Click);
			this._context_menu.ResumeLayout(false);

		}

		/// <summary>
		/// Closes the form that hosts this control, not just the panel.
		/// </summary>
		private void _context_menu_close_Click(object sender, EventArgs e)
		{
			(this.TopLevelControl as Form).Close();
		}
		/// <summary>
		/// Pins or unpins the hosting form above other windows, then swaps the check box image to
		/// match.
		/// </summary>
		private void _context_menu_always_on_top_CheckedChanged(object sender, EventArgs e)
		{
			(this.TopLevelControl as Form).TopMost = _context_menu_always_on_top.Checked;
			_context_menu_always_on_top.Image = _context_menu_always_on_top.Checked ? Resources.Check_Box_Selected : Resources.Check_Box;
		}

		#endregion Private

		/// <summary>
		/// These three position handlers act on every application form through L2Application, not
		/// only on this one.
		/// </summary>
		private void _context_menu_position_left_Click(object sender, EventArgs e)
		{
			L2Application.MoveAllFormsToLeft();
		}

		private void _context_menu_position_bottom_left_Click(object sender, EventArgs e)
		{
			L2Application.MoveAllFormsToBottomLeft();
		}

		private void _context_menu_position_restore_Click(object sender, EventArgs e)
		{
			L2Application.RestorePositionsOfAllForms();
		}

		#region IL2DispoMiniPlugin Members

		public bool Grouped
		{
			get
			{
				return m_grouped;
			}
			set
			{
				m_grouped = value;
			}
		}

		public string Title
		{
			get
			{
				return "WhatUTalkin'boutWillis!";
			}
		}

		#endregion

		#region IL2ComponentType Members

		public string ComponentType
		{
			get
			{
				return m_componentType;
			}
			set
			{
				m_componentType = value;
			}
		}

		/// <summary>
		/// Exposes the same object as PluginParam.
		/// </summary>
		public L2.GeneralFunctionLibrary.PluginParameters PParams
		{
			get
			{
				return this.PluginParam;
			}
		}

		#endregion

		#region IL2GroupablePluginCtrl Members

		/// <summary>
		/// Removes the root's own Always on Top and Close entries while grouped;
		/// RestoreOriginalContextMenu appends them again at the end of the menu.
		/// </summary>
		public void SetGroupedContextMenu()
		{
			RemoveMenuItems(_context_menu);
		}

		public void RestoreOriginalContextMenu()
		{
			AddMenuItems(_context_menu);
		}

		#endregion

		#region IL2PluginConfigAccess Members

		/// <summary>
		/// Returns the single store created with the field; AddPanelControls shares this same
		/// instance with every child.
		/// </summary>
		public IL2LocalConfigRepositoryPluginHandle ConfigurationOptions
		{
			get
			{
				return this.m_pluginConfig;
			}
		}

		#endregion

		#region IL2DotNetLauncherPlugin Members

		/// <summary>
		/// Raised by the instrument parameters, possibly off the UI thread. BeginInvoke queues the
		/// update on the control's thread without waiting, passing the parameters' instrument as it
		/// is when the event fires.
		/// </summary>
		private void instparams_InstrumentUpdateEvent()
		{
			InstrumentDefinitionPluginParameters instparams = this.PluginParam as InstrumentDefinitionPluginParameters;
			if (instparams != null)
			{
				this.BeginInvoke(new SingleParamDelegate<InstrumentDefinitionClass>(this.PrivateUpdateInstrument), new object[] { instparams.Instrument });

			}
		}

		/// <summary>
		/// Runs on the UI thread. The event is fired here because the Instrument setter does not
		/// raise it for a non-null instrument.
		/// </summary>
		private void PrivateUpdateInstrument(InstrumentDefinitionClass def)
		{
			Instrument = def;
			this.Fire_PanelHeightChangedEvent();
		}

		#endregion

		#region IL2DotNetLauncherPlugin Members

		/// <summary>
		/// The serialised parameter string, or null when no parameters have been set.
		/// </summary>
		public string PersistantObjectData
		{
			get
			{
				if (this.PluginParam != null)
				{
					return this.PluginParam.Parameters;
				}
				return null;
			}
		}

		#endregion

		#region IL2DotNetLauncherPlugin Members

		/// <summary>
		/// Delegates to the plugin parameter factory, passing this control's ComponentType so the
		/// factory can choose the parameter kind.
		/// </summary>
		public L2.GeneralFunctionLibrary.PluginParameters CreatePluginParams(object obj, string additionalParameters)
		{
			L2.GeneralFunctionLibrary.PluginParameters param =
				CommonControls.PluginParams.PluginFactory.Instance.CreateInstance(obj, additionalParameters, this.ComponentType);
			return param;
		}

		#endregion

		#region IL2DotNetLauncherPlugin Members

		public void UpdateParams(object obj)
		{
			throw new Exception("The method or operation is not implemented.");
		}


		public event EventHandler PluginClosed;

		#endregion

		#region IL2DotNetLauncherPlugin Members

		public string UniqueID
		{
			get
			{
				return this._strUniqueID;
			}
			set
			{
				this._strUniqueID = value;
			}
		}

		public L2.GeneralFunctionLibrary.PluginParameters PluginParam
		{
			get
			{
				return _pluginParams;
			}
			set
			{
				_pluginParams = value;
			}
		}

		/// <summary>
		/// Builds an identity from the parameter type's full name plus the order's DealID or the
		/// instrument's Symbol, with order parameters checked first. Without either kind of
		/// parameters it returns a fixed fallback name.
		/// </summary>
		public string DataID
		{
			get
			{
				if (_pluginParams != null)
				{
					IOrderPluginParameters orderparams = this._pluginParams as IOrderPluginParameters;
					if (orderparams != null)
					{
						return this._pluginParams.GetType().FullName + ":" + orderparams.Order.DealID;
					}
					InstrumentDefinitionPluginParameters instparams = this.PluginParam as InstrumentDefinitionPluginParameters;
					if (instparams != null)
					{
						return this._pluginParams.GetType().FullName + ":" + instparams.Symbol;
					}
				}
				return "UnknownInstrumentForm";
			}
		}

		/// <summary>
		/// Only instrument parameters ask the launcher to restore the window location; order
		/// windows and parameterless ones do not.
		/// </summary>
		public bool RestoreLocationAfterShutdown
		{
			get
			{
				return (this._pluginParams as InstrumentDefinitionPluginParameters != null);
			}
		}

		public bool RestoreSizeAfterShutdown
		{
			get
			{
				return false;
			}
		}

		public bool RepositionAllowed
		{
			get
			{
				return true;
			}
		}

		Point IL2DotNetLauncherPlugin.Location
		{
			get
			{
				return this.Location;
			}
		}

		#endregion

		/// <summary>
		/// DisposePanels runs before the disposing check, so the children, parameters and menu
		/// items are released, and PluginClosed is raised, on both dispose paths.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			DisposePanels();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the context menu inside the components container so that Dispose releases it,
		/// and sets zero margins, which UpdateControlPositions and AddPanelControls then read as
		/// zero.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._context_menu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.SuspendLayout();
			// 
			// _context_menu
			// 
			this._context_menu.Name = "_context_menu";
			this._context_menu.Size = new System.Drawing.Size(61, 4);
			// 
			// RootPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ContextMenuStrip = this._context_menu;
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "RootPanel";
			this.Size = new System.Drawing.Size(233, 311);
			this.ResumeLayout(false);
		}
	}
}
