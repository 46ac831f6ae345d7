using System;
using Microsoft.VisualBasic;

namespace BibliographicLint.WrapJpoApi
{
    /// <summary>
    /// Looks up an applicant's identification number written in free text. m_tj stays null when
    /// the number is an agent's (first digit 1 or 2), so the caller can report it as written by
    /// mistake.
    /// </summary>
    public class ApplicantCd : IDisposable
    {
        /// <summary>
        /// The registered name, or "" when the lookup did not succeed.
        /// </summary>
        public string m_name2 { get; set; }

        public JpoApi.ApplicantAttorneyCd m_tj { get; set; }
        bool disposedValue;

        public ApplicantCd(string stCode)
        {
            m_name2 = "";
            m_tj = null;
            try
            {
                stCode = stCode.Replace("\u00A0", "");      /* no-break space */
                stCode = stCode.Replace("\u3000", "");      /* ideographic space */
                stCode = stCode.Replace(" ", "");           /* halfwidth space */
                stCode = stCode.Replace("\t", "");          /* horizontal tab */
                stCode = Strings.StrConv(stCode, VbStrConv.Narrow);
                // The first digit tells the role, as in AppProgress.CData.applicantAttorney.
                if (stCode.StartsWith("1") || stCode.StartsWith("2"))
                {
                    return;
                }
                m_tj = new JpoApi.ApplicantAttorneyCd(stCode, "");
                if (m_tj.m_error == m_tj.e_NONE)
                {
                    m_name2 = m_tj.m_data.name ?? "";
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// True when the name, spaces removed, is the registered one.
        /// </summary>
        public bool Applicant(string applicant)
        {
            return m_name2.Length > 0
                && applicant.Replace(" ", "").Replace("　", "") == m_name2.Replace(" ", "").Replace("　", "");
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
