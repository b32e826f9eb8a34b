/*
 * Builds one complete HTML page as a string for display. CreateHtmlSummary opens the shared page
 * header and appends a Market table, then an optional Margins table and an optional Distance rules
 * table, and closes the page. CreateHtmlErrorSummary wraps one encoded paragraph in the same
 * header and footer. Each table cell goes through Row, which HTML-encodes both text parts so text
 * from responses cannot alter the markup.
 */
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using IG.L2.FrontEnd.DealingRest.Responses;
using L2.Business;
using L2.Business.AccountManagement;
using L2.Business.AccountManagement.Coordination;
using L2.Business.BetInputAccountService;
using L2.Business.InstrumentDistanceRules;

namespace L2.CommonControls.DealTicket
{
    /// <summary>
    /// Lays out the market information window's page: the market summary, the account's tiered
    /// margins and the instrument's distance rules as HTML tables, or the error text.
    /// </summary>
    public class MarketInfoLayoutService
    {
        /// <summary>
        /// Both methods open with PageStart and close with PageEnd, so the error page and the
        /// summary share one look.
        /// </summary>
        private const string PageStart = "<html><body style=\"background:#404040;color:white;font-family:Arial;font-size:9pt\">";
        private const string PageEnd = "</body></html>";

        public string CreateHtmlErrorSummary(string error)
        {
            // A null error gives an empty paragraph rather than an exception.
            return PageStart + "<p>" + WebUtility.HtmlEncode(error ?? string.Empty) + "</p>" + PageEnd;
        }

        public string CreateHtmlSummary(MarketInfoResponse response, AccountTieredMarginsV2 margins, InstrumentDefinitionClass instrument,
                                        InstrumentDistanceRule rule, IAbstractIdentifier<IAccountDetails> account)
        {
            var html = new StringBuilder(PageStart);
            // response and instrument are dereferenced, so neither may be null. A null description
            // leaves the Market table with only the Symbol row.
            MarketInfoDescription market = response.MarketInfoDescription;
            html.Append("<h4>Market</h4><table>");
            if (market != null)
            {
                Row(html, "Name", market.MarketName);
                Row(html, "Period", market.DisplayPeriod);
                Row(html, "Currency", market.Currency);
            }
            Row(html, "Symbol", instrument.Symbol);
            html.Append("</table>");
            // The heading is written only when there is at least one band, so no empty Margins
            // table appears.
            if (margins != null && margins.Bands != null && margins.Bands.Any())
            {
                html.Append("<h4>Margins</h4><table>");
                foreach (TieredMarginBand band in margins.Bands) Row(html, band.BandText, band.MarginText);
                html.Append("</table>");
            }
            if (rule != null)
            {
                html.Append("<h4>Distance rules</h4><table>");
                // The invariant culture keeps a distance of 2.5 reading "2.5" even under a
                // comma-decimal culture.
                Row(html, "Stop", rule.MinNormalStopDistance.ToString(CultureInfo.InvariantCulture));
                Row(html, "Guaranteed stop", rule.MinControlledRiskStopDistance.ToString(CultureInfo.InvariantCulture));
                Row(html, "Trailing stop", rule.MinTrailingStopDistance.ToString(CultureInfo.InvariantCulture));
                Row(html, "Limit", rule.MinLimitDistance.ToString(CultureInfo.InvariantCulture));
                html.Append("</table>");
            }
            return html.Append(PageEnd).ToString();
        }

        private static void Row(StringBuilder html, string name, string value)
        {
            // A null value becomes an empty cell.
            html.Append("<tr><td>").Append(WebUtility.HtmlEncode(name)).Append("</td><td>").Append(WebUtility.HtmlEncode(value ?? string.Empty)).Append("</td></tr>");
        }
    }
}
