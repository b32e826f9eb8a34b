/*
 * Contract for opening named web destinations such as an economic calendar and charts, each call
 * returning a bool.
 */
namespace L2.CommonControls.Navigation
{
    public interface IWebBrowsingService
    {
        bool NavigateToEconomicCalendar();
        bool NavigateToReutersNewsFundamental();
        bool NavigateToAustralianNews();
        bool NavigateToAutoChartist();
        bool NavigateToCharts();
    }
}
