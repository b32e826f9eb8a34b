// The launcher's part, no more: Launcher.exe [--data FILE] PluginClass [argument]
// It creates the plug-in, hands it what the real launcher would, shows it and ends on PluginClosed
// or when its window closes.
// A library control that another program places is shown as that program would: in a plain
// window (a dialog modally), given the store's object for the argument; the run ends when the
// window closes.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using L2.Business;
using L2.Business.OrderManager;
using L2.Business.TradeBook;
using L2.Business.Positions.Portfolio;
using L2.Business.Positions.Updates;
using L2.CommonControls;
using L2.GeneralFunctionLibrary;
using L2.GeneralFunctionLibrary.Interfaces;
using L2.GeneralFunctionLibrary.Launcher;
using L2.GeneralFunctionLibrary.RemoteConfigSystem;
using L2.StandIn;

namespace Launcher
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            int first = 0;
            if (args.Length >= 2 && args[0] == "--data")
            {
                StandInData.Load(args[1]);
                first = 2;
            }
            if (args.Length <= first)
            {
                Console.Error.WriteLine("usage: Launcher.exe [--data FILE] PluginClass [argument]");
                return 2;
            }
            string pluginClass = args[first];
            string argument = args.Length > first + 1 ? args[first + 1] : null;

            Application.EnableVisualStyles();
            Directory.CreateDirectory(Path.Combine("Config", RemoteConfigService.Instance.GetUserAccount()));
            CrashCheck crashCheck = CrashCheck.Instance;
            // The user's choice of account figures is restored at log-in and kept at log-out.
            var streamingFigures = L2.CommonControls.AccountStreamingFigures.Facade.StreamingFiguresViewStateFacade.Instance;
            streamingFigures.LoadStreamingFigures();

            var builder = new ContainerBuilder();
            builder.RegisterModule(new CommonControlDependencyLoader());
            IContainer container = builder.Build();

            try
            {
                Control control = CreateControl(pluginClass, argument);
                var dialog = control as Form;
                if (dialog != null)
                {
                    // A library dialog is shown as its callers show it, modally; after OK they read its choice.
                    var corporateActions = dialog as L2.CommonControls.DealTicket.CorporateActions.ICorporateActionsView;
                    if (dialog.ShowDialog() == DialogResult.OK && corporateActions != null)
                        Console.WriteLine("[Launcher] CurrentCorporateAction: " + (corporateActions.CurrentCorporateAction == null ? "none" : corporateActions.CurrentCorporateAction.DisplayName));
                    dialog.Dispose();
                    return 0;
                }
                if (control != null)
                {
                    var window = new Form { Text = pluginClass, Width = 440, AutoSize = true, Controls = { control } };
                    window.FormClosed += (sender, e) => Application.ExitThread();
                    window.Show();
                    Application.Run();
                    return 0;
                }

                IL2DotNetLauncherPlugin plugin = CreatePlugin(pluginClass, argument);
                Form form = plugin as Form ?? new Form { Text = pluginClass, AutoSize = true, Controls = { (Control)plugin } };
                // The launcher disposes a closed plug-in's window; a window may cancel its own close
                // and leave that to the launcher.
                bool closed = false;
                plugin.PluginClosed += (sender, e) =>
                {
                    if (closed) return;
                    closed = true;
                    form.BeginInvoke(new MethodInvoker(() => { form.Dispose(); Application.ExitThread(); }));
                };
                // The launcher notices a plug-in's window closing too.
                form.FormClosed += (sender, e) => Application.ExitThread();
                form.Show();
                Application.Run();
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                container.Resolve<IMessageBox_Handler>().ShowMessage(ex.Message, "Launcher");
                return 1;
            }
            finally
            {
                crashCheck.ShutDown();
                streamingFigures.SaveStreamingFigures();
            }
        }

        /// <summary>
        /// Creates the plug-in class of the library by name and hands it its parameters: the object
        /// the launcher gets from the business layer for an IL2DotNetLauncherPlugin2, or the
        /// argument string (or an empty one) as its PluginParam.
        /// </summary>
        public static IL2DotNetLauncherPlugin CreatePlugin(string pluginClass, string argument)
        {
            Type type = typeof(SnapableForm).Assembly.GetTypes().FirstOrDefault(t =>
                (t.Name == pluginClass || t.FullName == pluginClass) && typeof(IL2DotNetLauncherPlugin).IsAssignableFrom(t));
            if (type == null) throw new ArgumentException("No plug-in class " + pluginClass);

            // A plug-in that takes a string when it is made (the page of PreferencesForm) gets the argument there.
            bool takesArgument = argument != null && type.GetConstructor(new[] { typeof(string) }) != null;
            var plugin = (IL2DotNetLauncherPlugin)(takesArgument ? Activator.CreateInstance(type, argument) : Activator.CreateInstance(type));
            plugin.UniqueID = Guid.NewGuid().ToString();
            var plugin2 = plugin as IL2DotNetLauncherPlugin2;
            object launchObject = plugin2 == null ? null : LookUp(type, argument);
            if (launchObject != null)
                plugin.PluginParam = plugin2.CreatePluginParams(launchObject, string.Empty);
            else if (!takesArgument)
                plugin.PluginParam = new PluginParameters(argument ?? string.Empty);
            // A groupable plug-in control loads its parameters when the launcher places it.
            var groupable = plugin as IL2GroupablePluginCtrl;
            if (groupable != null) groupable.InitialiseControlsOnLoad();
            return plugin;
        }

        /// <summary>
        /// Creates a library control that is no plug-in by name and gives it the store's object for
        /// the argument through the property its callers set (an instrument by its symbol); null
        /// for a plug-in.
        /// </summary>
        public static Control CreateControl(string className, string argument)
        {
            Type type = typeof(SnapableForm).Assembly.GetTypes().FirstOrDefault(t =>
                (t.Name == className || t.FullName == className) && typeof(Control).IsAssignableFrom(t) && !typeof(IL2DotNetLauncherPlugin).IsAssignableFrom(t));
            if (type == null) return null;
            // A screen made for an open position (its constructor takes a PositionDefinition) gets the store's position of that deal id.
            var byPosition = type.GetConstructor(new[] { typeof(PositionDefinition) });
            PositionDefinition position = byPosition == null || argument == null ? null : L2.Business.Positions.PositionsController.Instance.GetPosition(argument);
            if (byPosition != null && position == null) throw new ArgumentException("No open position " + argument);
            // A ticket made for the user (its constructor takes an IUserManager) gets the logged-in user.
            var byUser = type.GetConstructor(new[] { typeof(IUserManager) });
            var control = (Control)(byPosition != null ? byPosition.Invoke(new object[] { position })
                : byUser != null ? byUser.Invoke(new object[] { UserManager.Instance }) : Activator.CreateInstance(type));
            InstrumentDefinitionClass instrument = InstrumentDefinitionService.Instance.GetInstrument(argument);
            var property = type.GetProperty("Instrument", typeof(InstrumentDefinitionClass));
            if (instrument != null && property != null)
                control.HandleCreated += (sender, e) => property.SetValue(control, instrument);
            // A ticket that opens on a working order (its WorkingOrder) gets the trade book's order of that id.
            var workingOrder = type.GetProperty("WorkingOrder", typeof(BaseOrder));
            BaseOrder order = instrument == null && argument != null && workingOrder != null ? TradeBook.Instance.Repository.GetOrder(argument) : null;
            if (order != null)
                control.HandleCreated += (sender, e) => workingOrder.SetValue(control, order);
            // A dialog about an account (its Account) gets the argument.
            var account = type.GetProperty("Account", typeof(string));
            if (instrument == null && argument != null && account != null && account.CanWrite)
                account.SetValue(control, argument);
            // A deal ticket host gets a new order for the instrument, and places it when accepted.
            var host = control as L2.CommonControls.DealTicket.CommonTickets.DealTicketHostControl;
            if (instrument != null && host != null)
            {
                host.AutomaticOrderProcessing = true;
                // The bet-input desk books an order of its own kind.
                control.HandleCreated += (sender, e) => host.L2OrderFix = host is L2.CommonControls.DealTicket.CommonTickets.DealTicketHostBetInput
                    ? new L2Order_BetInput(instrument)
                    : (L2Order_Fix)L2OrderManager.GetInstance(false).NewOrder(instrument);
            }
            return control;
        }

        /// <summary>The object of the business layer the launcher would hand the plug-in, looked up in the store by the argument.</summary>
        private static object LookUp(Type pluginType, string argument)
        {
            if (argument == null) return null;
            if (pluginType == typeof(L2.CommonControls.Portfolio.EditPortfolio))
            {
                // ACCOUNT:STOCK names a holding
                string[] parts = argument.Split(new[] { ':' }, 2);
                var holding = parts.Length == 2 ? AmendPortfolioRequester.Instance.FindHolding(parts[0], parts[1]) : null;
                if (holding == null) throw new ArgumentException("No holding " + argument);
                return new BookCostUpdate
                {
                    Account = parts[0],
                    StockDescription = parts[1],
                    PreviousBookCost = StandInData.Attribute(holding, "bookCost")
                };
            }
            if (pluginType == typeof(L2.CommonControls.OTCWorkingAmend))
            {
                // ORDERID names a working order of the trade book; ORDERID:Delete opens it for deletion
                string[] parts = argument.Split(':');
                var working = TradeBook.Instance.Repository.GetOrder(parts[0]);
                if (working == null) throw new ArgumentException("No working order " + argument);
                var order = (L2Order_Fix)L2OrderManager.GetInstance(true).NewOrder(working);
                if (parts.Length == 2 && parts[1] == "Delete") order.ActionMode = EActionModes.Delete;
                return order;
            }
            if (pluginType == typeof(L2.CommonControls.TradeReport.TradeReportAmend))
            {
                // ORDERID names a booked trade report of the trade book
                var booked = TradeBook.Instance.Repository.GetOrder(argument);
                if (booked == null) throw new ArgumentException("No trade report " + argument);
                return new object[] { L2OrderManager.GetInstance(true).NewOrder(booked) };
            }
            if (pluginType == typeof(L2.CommonControls.Dordalix.DordalixForm))
            {
                // the symbol string, which the window looks up itself
                return argument;
            }
            // else the store's instrument of that symbol, or the working order of that id
            return (object)InstrumentDefinitionService.Instance.GetInstrument(argument) ?? TradeBook.Instance.Repository.GetOrder(argument);
        }
    }
}
