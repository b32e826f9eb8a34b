/*
 * Disposable controller that fetches quotes and sends a commit with string data.
 */
using System;

namespace L2.CommonControls.QuoteView
{
    public interface IQuoteViewController : IDisposable
    {
        void GetQuotes();
        void SendCommit(string data);
    }
}
