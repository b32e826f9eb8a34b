// Stand-in for the launcher commands the controls call (CommonCommands, UniversalLauncher,
// L2Application.Commands) and for the user service (UserManager): the commands record and print
// what was asked and open nothing; the user's flags come from the stand-in data.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using L2.StandIn;

namespace L2.GeneralFunctionLibrary
{
    /// <summary>The launcher's named actions.</summary>
    public interface IL2Commands
    {
        void Action(string command, string parameter);
    }

    public static partial class L2Application
    {
        private static readonly LauncherCommands _commands = new LauncherCommands();

        public static IL2Commands Commands
        {
            get { return _commands; }
        }
    }
}

namespace L2.StandIn
{
    /// <summary>Records each command the launcher is asked to run.</summary>
    public class LauncherCommands : L2.GeneralFunctionLibrary.IL2Commands
    {
        private static readonly List<string> _asked = new List<string>();

        /// <summary>What the launcher was asked, one entry per command.</summary>
        public static IList<string> Asked
        {
            get { lock (_asked) return _asked.ToArray(); }
        }

        internal static void Record(string command, string parameter)
        {
            lock (_asked) _asked.Add(command + " " + parameter);
            StandInData.Print("Launcher", "{0} {1}", command, parameter);
        }

        public void Action(string command, string parameter)
        {
            Record(command, parameter);
        }
    }
}

namespace L2.Business
{
    /// <summary>Commands the controls send the launcher to open its other windows.</summary>
    public static class CommonCommands
    {
        public static void ShowTickChart(string symbol)
        {
            LauncherCommands.Record("TickChart", symbol);
        }

        public static void ShowTickChart(InstrumentDefinitionClass instrument)
        {
            ShowTickChart(instrument.Symbol);
        }

        public static void ShowAlert(string symbol)
        {
            LauncherCommands.Record("Alert", symbol);
        }

        public static void ShowAlert(InstrumentDefinitionClass instrument)
        {
            ShowAlert(instrument.Symbol);
        }

        public static void ShowReutersNews(InstrumentDefinitionClass instrument)
        {
            LauncherCommands.Record("NewsForm", "<SYMBOL>" + instrument.Symbol + "</SYMBOL>");
        }
    }

    public static class UniversalLauncher
    {
        public static void LaunchTickChartAttachedMode(string parameters, InstrumentDefinitionClass instrument, Point location, Size size)
        {
            LauncherCommands.Record("LinkedTickChart", instrument.Symbol);
        }
    }

    public interface IUserManager
    {
        bool IsBetInputUser { get; }
        bool IsDordalixUser { get; }
        bool IGUser { get; }
        /// <summary>The account the user logged in with.</summary>
        string AccountStatic { get; }
        /// <summary>A feature is switched on for the user (the data's features list).</summary>
        bool HasFeature(string feature);
        string L2UserName { get; }
        /// <summary>A staff user, who reports trades against counterparties.</summary>
        bool TorsaTor { get; }
        /// <summary>The user may choose the clearing account of a physical sale.</summary>
        bool OverrideClearingAccounts { get; }
    }

    /// <summary>The logged-in user, from the stand-in data.</summary>
    public class UserManager : IUserManager
    {
        private static readonly UserManager _instance = new UserManager();

        public static UserManager Instance
        {
            get { return _instance; }
        }

        public bool IsBetInputUser
        {
            get { return StandInData.UserAttribute("betInputUser") == "true"; }
        }

        public bool IsDordalixUser
        {
            get { return StandInData.UserAttribute("dordalixUser") == "true"; }
        }

        /// <summary>The user works for the firm (an internal user).</summary>
        public bool IGUser
        {
            get { return StandInData.UserAttribute("igUser") == "true"; }
        }

        public string AccountStatic
        {
            get { return StandInData.UserAttribute("account"); }
        }

        public bool HasFeature(string feature)
        {
            return (StandInData.UserAttribute("features") ?? string.Empty).Split(' ').Contains(feature);
        }

        public string L2UserName
        {
            get { return StandInData.UserAttribute("name"); }
        }

        public bool TorsaTor
        {
            get { return StandInData.UserAttribute("staff") == "true"; }
        }

        public bool OverrideClearingAccounts
        {
            get { return StandInData.UserAttribute("overrideClearing") == "true"; }
        }

        /// <summary>The user may not force a new position open beside an opposite one.</summary>
        public static bool HasNoForceOpen
        {
            get { return StandInData.UserAttribute("noForceOpen") == "true"; }
        }

        /// <summary>The user's equity orders go through smart order routing.</summary>
        public static bool IsSORUser
        {
            get { return StandInData.UserAttribute("sorUser") == "true"; }
        }
    }
}
