/*
 * Builds the one-line information text for a stop type from the instrument's distance rule. Each
 * stop type reads its own minimum distance from the rule, and a guaranteed stop also shows the
 * instrument's limited-risk premium when one is set. Numbers are formatted with the invariant
 * culture, so the decimal separator is a point whatever the user's locale.
 */
using System.Globalization;
using L2.Business;
using L2.Business.InstrumentDefinition.InstrumentTypes;
using L2.Business.InstrumentDistanceRules;
using L2.CommonControls.DealTicket;

namespace L2.CommonControls.MiniInstrument.Panels
{
    /// <summary>
    /// The text of the stop-type information pop-up: the smallest distance the instrument's rules
    /// allow for the stop type, and for a guaranteed stop the premium it costs.
    /// </summary>
    public static class StopTypeSelector
    {
        public static string GetStopInfoText(InstrumentDistanceRule rule, InstrumentDefinitionOTC instrument, L2Order_Fix order, EStopTypes stopType)
        {
            // Without a rule a fixed notice is returned for every stop type.
            if (rule == null) return "Stop distance rules are not available yet.";
            switch (stopType)
            {
                case EStopTypes.Guaranteed:
                    string text = string.Format(CultureInfo.InvariantCulture, "Guaranteed stop: minimum distance {0} points.", rule.MinControlledRiskStopDistance);
                    // The premium is added only when the instrument is given and has a factor; any
                    // unit other than Percent reads as points, e.g. factor 0.3 in Percent gives "
                    // Premium 0.3 %.".
                    if (instrument != null && instrument.LRPremiumFactor.HasValue)
                        text += string.Format(CultureInfo.InvariantCulture, " Premium {0} {1}.", instrument.LRPremiumFactor.Value,
                            instrument.LRPremiumFactorUnit == LimitedRiskPremiumFactorUnit.Percent ? "%" : "points");
                    return text;
                case EStopTypes.Trailing:
                    return string.Format(CultureInfo.InvariantCulture, "Trailing stop: minimum distance {0} points.", rule.MinTrailingStopDistance);
                // Every other stop type, the normal stop included, reports the normal minimum
                // distance.
                default:
                    return string.Format(CultureInfo.InvariantCulture, "Stop: minimum distance {0} points.", rule.MinNormalStopDistance);
            }
        }
    }
}
