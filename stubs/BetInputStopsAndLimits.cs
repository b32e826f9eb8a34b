// Stand-in for what the bet-input stops and limits use of L2.Business, which can't be had: the unit of an instrument's guaranteed-stop premium factor, and the instrument distance rules
// server (InstrumentDistanceRuleRequester), which answers with the smallest stop and limit
// distances of the instrument's DistanceRules element in the stand-in data, one line per request
// and answer.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using L2.StandIn;

namespace L2.Business.InstrumentDefinition.InstrumentTypes
{
    /// <summary>What a guaranteed stop's premium factor counts: points of the price, or percent of it.</summary>
    public enum LimitedRiskPremiumFactorUnit
    {
        PriceUnits,
        Percent
    }
}

namespace L2.Business.InstrumentDistanceRules
{
    /// <summary>The smallest distances, in points, a stop (of each type) and a limit may be set from the price.</summary>
    public class InstrumentDistanceRule
    {
        public double MinNormalStopDistance { get; set; }
        public double MinControlledRiskStopDistance { get; set; }
        public double MinTrailingStopDistance { get; set; }
        public double MinLimitDistance { get; set; }
    }

    public delegate void InstrumentDistanceRuleRespDelegate(InstrumentDistanceRule rule);

    /// <summary>The distance rules server: answers with the instrument's rules, or null when it has none.</summary>
    public class InstrumentDistanceRuleRequester
    {
        private static readonly InstrumentDistanceRuleRequester _instance = new InstrumentDistanceRuleRequester();

        public static InstrumentDistanceRuleRequester Instance
        {
            get { return _instance; }
        }

        public void RequestInstrumentDistanceRule(string account, string symbol, InstrumentDistanceRuleRespDelegate response)
        {
            StandInData.Print("DistanceRules", "request: {0} for {1}", symbol, account);
            XElement instruments = StandInData.Document.Root.Element("Instruments");
            XElement instrument = instruments == null ? null : instruments.Elements("Instrument").FirstOrDefault(i => StandInData.Attribute(i, "symbol") == symbol);
            XElement rules = instrument == null ? null : instrument.Element("DistanceRules");
            InstrumentDistanceRule rule = rules == null ? null : new InstrumentDistanceRule
            {
                MinNormalStopDistance = Number(rules, "stop"),
                MinControlledRiskStopDistance = Number(rules, "guaranteedStop"),
                MinTrailingStopDistance = Number(rules, "trailingStop"),
                MinLimitDistance = Number(rules, "limit")
            };
            StandInData.Print("DistanceRules", rule == null ? "answer: {0} has no rules"
                              : "answer: {0} stop {1}, guaranteed stop {2}, trailing stop {3}, limit {4}",
                              symbol, rule?.MinNormalStopDistance, rule?.MinControlledRiskStopDistance, rule?.MinTrailingStopDistance, rule?.MinLimitDistance);
            response(rule);
        }

        private static double Number(XElement element, string name)
        {
            return double.Parse(StandInData.Attribute(element, name) ?? "0", CultureInfo.InvariantCulture);
        }
    }
}
