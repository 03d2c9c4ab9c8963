// Stand-in for the Util.Collections library, which no registry here serves: holds only the
// members that ApiStock calls, and resolves ISO 4217 alphabetic codes against the list below.
using System;

namespace Util.Collections.Currencies
{
    /// <summary>
    /// A currency known by its ISO 4217 alphabetic code
    /// </summary>
    public class Currency
    {
        /// <summary>
        /// ISO 4217 alphabetic codes in use, separated by spaces
        /// </summary>
        private const string Codes =
            "AED AFN ALL AMD ANG AOA ARS AUD AWG AZN BAM BBD BDT BGN BHD BIF BMD BND BOB BOV BRL BSD BTN BWP BYN BZD " +
            "CAD CDF CHE CHF CHW CLF CLP CNY COP COU CRC CUC CUP CVE CZK DJF DKK DOP DZD EGP ERN ETB EUR FJD FKP GBP " +
            "GEL GHS GIP GMD GNF GTQ GYD HKD HNL HTG HUF IDR ILS INR IQD IRR ISK JMD JOD JPY KES KGS KHR KMF KPW KRW " +
            "KWD KYD KZT LAK LBP LKR LRD LSL LYD MAD MDL MGA MKD MMK MNT MOP MRU MUR MVR MWK MXN MXV MYR MZN NAD NGN " +
            "NIO NOK NPR NZD OMR PAB PEN PGK PHP PKR PLN PYG QAR RON RSD RUB RWF SAR SBD SCR SDG SEK SGD SHP SLE SLL " +
            "SOS SRD SSP STN SVC SYP SZL THB TJS TMT TND TOP TRY TTD TZS UAH UGX USD USN UYI UYU UYW UZS VED VES VND " +
            "VUV WST XAF XAG XAU XBA XBB XBC XBD XCD XCG XDR XOF XPD XPF XPT XSU XTS XUA XXX YER ZAR ZMW ZWG ZWL";

        /// <summary>
        /// Alphabetic code of the currency, such as "USD"
        /// </summary>
        public string AlphabeticCode { get; private set; }

        private Currency(string code)
        {
            AlphabeticCode = code;
        }

        /// <summary>
        /// Finds the currency of an ISO 4217 alphabetic code
        /// </summary>
        /// <param name="code">Alphabetic code, such as "USD"</param>
        /// <returns>The currency, or null for a code that is not in the list</returns>
        public static Currency ByAlphabeticCode(string code)
        {
            return (Array.IndexOf(Codes.Split(' '), code) < 0) ? null : new Currency(code);
        }
    }
}
