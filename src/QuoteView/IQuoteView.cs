/*
 * A view that takes a new list of quotes to process.
 */
using System.Collections.Generic;
using L2.Business.QuoteView;

namespace L2.CommonControls.QuoteView
{
    public interface IQuoteView
    {
        void ProcessNewQuoteView(IList<Quote> quotes);
    }
}
