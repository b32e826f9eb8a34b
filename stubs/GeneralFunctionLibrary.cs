// Stand-in for the maker's L2.GeneralFunctionLibrary (drawing helpers, logging, translation,
// enums, delegates and small interfaces), which can't be had. Only the members the tree calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using L2.StandIn;

namespace L2.GeneralFunctionLibrary
{
    /// <summary>Shared drawing helpers: gradient backgrounds, pens, strings and fonts.</summary>
    public class GraphicsManager
    {
        private static readonly GraphicsManager _instance = new GraphicsManager();

        public static GraphicsManager Instance
        {
            get { return _instance; }
        }

        public Font SmallFont { get; } = new Font("Arial", 8.25F);

        public Font LargeFont { get; } = new Font("Arial", 9.75F);

        /// <summary>The brush CreatePenWithBrush makes its pen from.</summary>
        public SolidBrush GfxSolidBrush { get; set; }

        public Pen CreatePen(Color color, float width)
        {
            return new Pen(color, width);
        }

        public Pen CreatePenWithBrush()
        {
            return new Pen(GfxSolidBrush ?? Brushes.Black);
        }

        /// <summary>Fills the rectangle from colour1 to colour2 at the angle, or with colour1 only.</summary>
        public void RenderBackground(Graphics g, Rectangle rect, Color colour1, Color colour2, float angle, bool gradient)
        {
            if (rect.Width <= 0 || rect.Height <= 0) return;
            if (gradient)
            {
                using (var brush = new LinearGradientBrush(rect, colour1, colour2, angle + 90f))
                    g.FillRectangle(brush, rect);
            }
            else
            {
                using (var brush = new SolidBrush(colour1))
                    g.FillRectangle(brush, rect);
            }
        }

        public void RenderBackground(Graphics g, Brush brush, RectangleF rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0) return;
            g.FillRectangle(brush, rect);
        }

        /// <summary>Paints the tool strip area, tiling the image over it when there is one.</summary>
        public void ClearBackGround(Graphics g, Rectangle clip, Image image, Rectangle grip, int width, int height)
        {
            g.FillRectangle(Brushes.Black, clip);
            if (image != null && width > 0 && height > 0)
                g.DrawImage(image, new Rectangle(0, 0, width, height));
        }

        public void DrawString(Graphics g, string text, Font font, Color colour, float x, float y)
        {
            using (var brush = new SolidBrush(colour))
                g.DrawString(text, font, brush, x, y);
        }

        public void DrawRectangle(Graphics g, Color colour, Rectangle rect)
        {
            using (var brush = new SolidBrush(colour))
                g.FillRectangle(brush, rect);
        }
    }

    /// <summary>An update that a business service reports to its listeners.</summary>
    public interface IUpdate
    {
    }

    /// <summary>The window messages and hit-test areas used to move a borderless window.</summary>
    public static class MouseEvents
    {
        public enum WindowsMessages
        {
            WM_NCLBUTTONDOWN = 0xA1
        }

        public enum WindowsLocations
        {
            HTCAPTION = 2
        }
    }

    /// <summary>A field that reports whether its value is valid, and each change of that.</summary>
    public interface IValidatable
    {
        bool IsValid { get; }
        event Delegates.TwoParamsDelegate<IValidatable, bool> ValidationChanged;
    }

    /// <summary>Records window events (Opened, Closing, Minimized, Restored) for the usage metrics.</summary>
    public class L2WindowMetricHelper
    {
        private static readonly L2WindowMetricHelper _instance = new L2WindowMetricHelper();

        public static L2WindowMetricHelper Instance
        {
            get { return _instance; }
        }

        public void LogMessage(string handle, string formType, string message)
        {
            StandInData.Print("WindowMetrics", "{0} {1} {2}", formType, handle, message);
        }
    }
}

namespace L2.GeneralFunctionLibrary.Logger
{
    public enum LogLevel
    {
        Debug,
        DEBUG = Debug,
        Diagnostic,
        Information,
        WARN,
        Error,
        Critical,
        DiagnosticsOnly,
        ProgramError
    }

    /// <summary>A logger for one part of the program.</summary>
    public interface ILogger
    {
        void Error(string message);
        void Error(Exception exception);
        void Error(string message, Exception exception);
        void Warn(string format, params object[] args);
    }

    /// <summary>Writes log lines to standard error; an instance logs under the type it is made for.</summary>
    public class Logger : ILogger
    {
        private readonly Type _type;

        public Logger(Type type)
        {
            _type = type;
        }

        public void Error(string message)
        {
            Log(LogLevel.Error, _type.Name + ": " + message);
        }

        public void Error(Exception exception)
        {
            Error(exception.ToString());
        }

        public void Error(string message, Exception exception)
        {
            Error(message + ": " + exception.Message);
        }

        public void Debug(string format, params object[] args)
        {
            if (IsDebugEnabled()) Log(LogLevel.Debug, _type.Name + ": " + string.Format(format, args));
        }

        public void Warn(string format, params object[] args)
        {
            Log(LogLevel.WARN, _type.Name + ": " + string.Format(format, args));
        }

        public static void Log(LogLevel level, string message)
        {
            Console.Error.WriteLine("{0}: {1}", level, message);
        }

        public static void Log(LogLevel level, string message, Exception exception)
        {
            Log(level, message + exception.Message);
        }

        public static void LogError(string message)
        {
            Log(LogLevel.Error, message);
        }

        public static void LogError(string message, Exception exception)
        {
            Log(LogLevel.Error, message + ": " + exception.Message);
        }

        public static void LogInfo(string message)
        {
            Log(LogLevel.Information, message);
        }

        public static void LogDebug(string message)
        {
            Log(LogLevel.Debug, message);
        }

        public static void LogDebug(string message, Exception exception)
        {
            Log(LogLevel.Debug, message, exception);
        }

        public static void LogCritical(string message)
        {
            Log(LogLevel.Critical, message);
        }

        public static bool IsDebugEnabled()
        {
            return false;
        }
    }
}

namespace L2.GeneralFunctionLibrary
{
    public static class MathsHelper
    {
        /// <summary>The two numbers differ by less than a millionth.</summary>
        public static bool DoublesEqual(double a, double b)
        {
            return Math.Abs(a - b) < 1e-6;
        }

        /// <summary>False for NaN and the infinities.</summary>
        public static bool IsValidDouble(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        /// <summary>The decimal places the number needs (trailing zeros dropped): 72.10 has 1.</summary>
        public static int NumberDecimalPlaces(decimal value)
        {
            return (decimal.GetBits(value / 1.000000000000000000000000000000000m)[3] >> 16) & 0xFF;
        }
    }

    /// <summary>Formats an instrument's period for display: a dated period "yyyyMM" as "MMM-yy"; anything else (DFB, a name) as it is.</summary>
    public static class PeriodFormatter
    {
        public static string ParseAndFormatPeriod(string period)
        {
            DateTime date;
            if (DateTime.TryParseExact(period, "yyyyMM", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
                return date.ToString("MMM-yy", System.Globalization.CultureInfo.InvariantCulture);
            return period;
        }
    }
}

namespace L2.GeneralFunctionLibrary.Translator
{
    /// <summary>
    /// Translates a text key into the user's language: the words of the stand-in data (English);
    /// a key it has no word for is shown as it is.
    /// </summary>
    public class Translator
    {
        private static readonly Translator _instance = new Translator();

        public static Translator Instance
        {
            get { return _instance; }
        }

        public string GetWord(string key)
        {
            var words = StandInData.Document.Root.Element("Words");
            var word = words == null ? null : words.Elements("Word").FirstOrDefault(w => StandInData.Attribute(w, "key") == key);
            return word == null ? key : word.Value;
        }
    }
}

namespace L2.GeneralFunctionLibrary.EnumTypes
{
    public enum TradeDirection
    {
        NotSet,
        /// <summary>Either side: an order whose side is not chosen yet.</summary>
        BuySell = NotSet,
        Buy,
        Sell,
        CloseTotalPosition,
        Unknown,
        /// <summary>Both sides at once (a cross).</summary>
        Cross,
        /// <summary>A sale of shares not held.</summary>
        SellShort
    }

    public enum TickDirection
    {
        Unknown,
        Up,
        Down,
        Stationary
    }
}

namespace L2.GeneralFunctionLibrary.Delegates
{
    public delegate void SingleParamDelegate<T>(T param);

    public delegate void TwoParamsDelegate<T1, T2>(T1 param1, T2 param2);

    public delegate void ThreeParamsDelegate<T1, T2, T3>(T1 param1, T2 param2, T3 param3);

    public delegate void ObjectEventHandler(object sender, object value);

    /// <summary>A price was double-clicked: the price, its volume and the direction to deal in.</summary>
    public delegate void OnDoubleClickedPriceControl(double price, decimal volume, EnumTypes.TradeDirection direction);

    public delegate void OnDoubleClickedOnlyPriceControl(double price, EnumTypes.TradeDirection direction);

    /// <summary>Event data that carries one value.</summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}

namespace L2.GeneralFunctionLibrary.Extension
{
    public static class ExtensionMethods
    {
        /// <summary>The value converted to the type.</summary>
        public static T ConvertTo<T>(this object value)
        {
            return (T)System.Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The double as a decimal; one beyond the decimal's range gives decimal.MaxValue or MinValue.</summary>
        public static decimal ToDecimal(this double value)
        {
            if (value >= (double)decimal.MaxValue) return decimal.MaxValue;
            if (value <= (double)decimal.MinValue) return decimal.MinValue;
            return Convert.ToDecimal(value);
        }

        /// <summary>Set and not zero (decimal.MinValue marks an unset value).</summary>
        public static bool NotZero(this decimal value)
        {
            return value != 0 && value != decimal.MinValue;
        }

        /// <summary>decimal.MinValue marks a value that has not been set.</summary>
        /// <summary>A value is set: it isn't decimal.MinValue, which stands for none.</summary>
        public static bool IsL2Valid(this decimal value)
        {
            return value != decimal.MinValue;
        }

        public static bool IsMinValue(this decimal value)
        {
            return value == decimal.MinValue;
        }

        public static double ToDouble(this decimal value)
        {
            return Convert.ToDouble(value);
        }

        /// <summary>The enum value's Description attribute, or its name.</summary>
        public static string GetEnumDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var description = field == null ? null : (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute));
            return description == null ? value.ToString() : description.Description;
        }
    }
}

namespace L2.GeneralFunctionLibrary.Interfaces
{
    /// <summary>A window that reports its own component type for the usage metrics.</summary>
    public interface IL2ComponentType
    {
        string ComponentType { get; }
    }

    /// <summary>A depth view that may aggregate its levels by price.</summary>
    public interface IDepthControl
    {
        bool CanAggregate { get; }
        bool Aggregated { get; set; }
    }

    public interface IInstrumentProperty
    {
        L2.Business.InstrumentDefinitionClass Instrument { set; }
    }

    public interface IInstrumentGetProperty
    {
        L2.Business.InstrumentDefinitionClass Instrument { get; }
    }

    public interface IOrderProperty
    {
        L2.Business.L2Order_Fix L2Order { get; set; }
    }

    /// <summary>A view whose prices fill a ticket when double-clicked.</summary>
    public interface IDoubleClickablePrice
    {
        event Delegates.OnDoubleClickedPriceControl OnDoubleClickedControl;
    }

    public interface IMessageBox_Handler
    {
        void ShowMessage(string message, string caption);
    }
}

namespace L2.GeneralFunctionLibrary.RemoteConfigSystem
{
    /// <summary>The user's remote settings; the user account comes from the stand-in data.</summary>
    public class RemoteConfigService
    {
        private static readonly RemoteConfigService _instance = new RemoteConfigService();

        public static RemoteConfigService Instance
        {
            get { return _instance; }
        }

        public string GetUserAccount()
        {
            return StandInData.UserAttribute("account") ?? string.Empty;
        }

        /// <summary>Tells the remote settings that the exposure-hedge store was used.</summary>
        public void SetExposureHedge()
        {
            StandInData.Print("RemoteConfig", "exposure hedge set for {0}", GetUserAccount());
        }
    }
}
