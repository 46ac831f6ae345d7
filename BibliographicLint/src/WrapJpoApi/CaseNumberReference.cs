/*
 * Resolves one number found in free text (a registration, application or publication number) into
 * five related case numbers through a JpoApi.CaseNumberReference lookup. The text is cleaned and
 * narrowed as in AppProgress. Three patterns are then tried in a fixed order, and the first match
 * decides the kind string passed to the lookup.
 */
using System;
using Newtonsoft.Json;
using Microsoft.VisualBasic;
using System.Text.RegularExpressions;

namespace BibliographicLint.WrapJpoApi
{
    /// <summary>
    /// Has no error field. The five properties stay null when no pattern matches, when the lookup
    /// reports an error, or when an exception occurs before they are set, so callers judge the
    /// outcome from them alone.
    /// </summary>
    public class CaseNumberReference : IDisposable
    {
        public string applicationNumber { get; set; }
        public string publicationNumber { get; set; }
        public string nationalPublicationNumber { get; set; }
        public string registrationNumber { get; set; }
        public string internationalPublicationNumber { get; set; }

        public JpoApi.CaseNumberReference m_tj { get; set; }
        bool disposedValue;

        public CaseNumberReference(string stNumber)
        {
            try
            {
                stNumber = stNumber.Replace("\u00A0", "");      /* no-break space */
                stNumber = stNumber.Replace("\u3000", "");      /* ideographic space */
                stNumber = stNumber.Replace(" ", "");           /* halfwidth space */
                stNumber = stNumber.Replace("\t", "");          /* horizontal tab */
                stNumber = Strings.StrConv(stNumber, VbStrConv.Narrow);
                // The registration pattern is tried first, so text holding both a registration and
                // an application number resolves by registration. Its digits are padded or cut to
                // seven, as in AppProgress.
                Regex regex = new Regex(@"特許第([0-9]+)号", RegexOptions.Compiled);
                Match match = regex.Match(stNumber);
                if (match.Success==true && match.Groups.Count >= 1)
                {
                    string num = "000000" + match.Groups[1].Value;
                    num = num.Substring(num.Length - 7);
                    m_tj = new JpoApi.CaseNumberReference("registration", num, "");
                    if(m_tj.m_error == m_tj.e_NONE)
                    {
                        applicationNumber = m_tj.m_data.applicationNumber;
                        publicationNumber = m_tj.m_data.publicationNumber;
                        nationalPublicationNumber = m_tj.m_data.nationalPublicationNumber;
                        registrationNumber = m_tj.m_data.registrationNumber;
                        internationalPublicationNumber = m_tj.m_data.internationalPublicationNumber;
                    }
                    return;
                }
                // Application numbers become the year plus a six-digit serial: '特願1234-45' gives
                // '1234000045', sent with kind 'application'.
                regex = new Regex(@"特願([0-9]{4})[－-][　 \t\u00A0]{0,5}([0-9]{1,6})", RegexOptions.Compiled);
                match = regex.Match(stNumber);
                if (match.Success==true && match.Groups.Count >= 2)
                {
                    string num = "00000" + match.Groups[2].Value;
                    num = match.Groups[1].Value + num.Substring(num.Length - 6);
                    m_tj = new JpoApi.CaseNumberReference("application", num, "");
                    if (m_tj.m_error == m_tj.e_NONE)
                    {
                        applicationNumber = m_tj.m_data.applicationNumber;
                        publicationNumber = m_tj.m_data.publicationNumber;
                        nationalPublicationNumber = m_tj.m_data.nationalPublicationNumber;
                        registrationNumber = m_tj.m_data.registrationNumber;
                        internationalPublicationNumber = m_tj.m_data.internationalPublicationNumber;
                    }
                    return;
                }
                // Publication numbers use the same year-plus-serial form with kind 'publication'.
                // '特開1234-89012' pads to '0000089012', keeps '089012' and sends '1234089012'.
                regex = new Regex(@"特開([0-9]{4})[－-][　 \t\u00A0]{0,5}([0-9]{1,6})", RegexOptions.Compiled);
                match = regex.Match(stNumber);
                if (match.Success==true && match.Groups.Count >= 2)
                {
                    string num = "00000" + match.Groups[2].Value;
                    num = match.Groups[1].Value + num.Substring(num.Length - 6);
                    m_tj = new JpoApi.CaseNumberReference("publication", num, "");
                    if (m_tj.m_error == m_tj.e_NONE)
                    {
                        applicationNumber = m_tj.m_data.applicationNumber;
                        publicationNumber = m_tj.m_data.publicationNumber;
                        nationalPublicationNumber = m_tj.m_data.nationalPublicationNumber;
                        registrationNumber = m_tj.m_data.registrationNumber;
                        internationalPublicationNumber = m_tj.m_data.internationalPublicationNumber;
                    }
                    return;
                }
            }
            catch (System.Exception ex)
            {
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
