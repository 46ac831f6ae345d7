/*
 * Extracts an international application number from free text and asks
 * JpoApi.PctNationalPhaseApplicationNumber for the matching national application number, passing
 * szKind through unchanged. On success the result is in applicationNumber and m_error is e_NONE.
 * When no pattern matches, m_error stays e_NETWORK and applicationNumber stays empty.
 */
using System;
using Microsoft.VisualBasic;
using System.Text.RegularExpressions;

namespace BibliographicLint.WrapJpoApi
{
    public class PctNationalPhaseApplicationNumber : IDisposable
    {
        public int m_error { get; set; }
        public readonly int e_NONE = 0;
        public readonly int e_NETWORK = 1;
        public readonly int e_SERVER = 2;
        public readonly int e_TIMEOVER = 4;
        public readonly int e_CONTENT = 8;
        public readonly int e_ZIPFILE = 16;
        public readonly int e_CACHE = 32;
        public readonly int e_ACCOUNT = 64;

        public string applicationNumber { get; set; }

        public JpoApi.PctNationalPhaseApplicationNumber m_tj { get; set; }
        bool disposedValue;

        public PctNationalPhaseApplicationNumber(string szKind, string stNumber)
        {
            try
            {
                m_error = e_NETWORK;
                applicationNumber = String.Empty;
                m_tj = null;
                stNumber = stNumber.Replace("\u00A0", "");      /* no-break space */
                stNumber = stNumber.Replace("\u3000", "");      /* ideographic space */
                stNumber = stNumber.Replace(" ", "");           /* halfwidth space */
                stNumber = stNumber.Replace("\t", "");          /* horizontal tab */
                stNumber = Strings.StrConv(stNumber, VbStrConv.Narrow);
                // Narrowing first lets full-width 'ＰＣＴ／ＪＰ' match, but lower-case letters do not
                // fit [A-Z]. 'PCT/JP1234/567' yields 'JP1234' and '567', which combine to
                // 'JP1234000567'.
                Regex regex = new Regex(@"PCT/([A-Z]{2}[0-9]{4})[/][　 \t\u00A0]{0,5}([0-9]{1,6})", RegexOptions.Compiled);
                Match match = regex.Match(stNumber);
                if (match.Success == true && match.Groups.Count >= 2)
                {
                    string num = "00000" + match.Groups[2].Value;
                    num = match.Groups[1].Value + num.Substring(num.Length - 6);
                    using (m_tj = new JpoApi.PctNationalPhaseApplicationNumber(szKind, num, ""))
                    {
                        // m_error takes the lookup's code before the success test, and
                        // applicationNumber is copied out before the using block disposes the
                        // lookup.
                        if (m_tj != null)
                        {
                            m_error = m_tj.m_error;
                            if (m_tj.m_error == m_tj.e_NONE)
                            {
                                applicationNumber = m_tj.m_data.applicationNumber;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A number or reply that could not be read is no success.
                m_error = e_CONTENT;
            }
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
