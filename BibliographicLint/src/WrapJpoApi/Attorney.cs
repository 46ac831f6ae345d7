/*
 * Looks up a name written in free text and sorts the identification numbers registered for it into
 * agents' and applicants' numbers. The constructor does all the work. It strips space characters
 * from the name, runs one blocking ApplicantAttorney lookup, and puts each returned number into
 * one of two lists by its first digit. It then joins each list into a text for a comment. If the
 * lookup fails or anything throws, both lists stay empty and both texts stay "". Dispose only sets
 * a flag.
 */
using System;
using System.Collections.Generic;

namespace BibliographicLint.WrapJpoApi
{
    /// <summary>
    /// Looks up the identification numbers registered for a name written in free text, split by
    /// the first digit into applicants' and agents' numbers.
    /// </summary>
    public class Attorney : IDisposable
    {
        /// <summary>
        /// Numbers that start with neither "1" nor "2", for example "000001234".
        /// </summary>
        public List<string> m_applicantCdList { get; set; }
        /// <summary>
        /// Numbers that start with "1" or "2", for example "100012345".
        /// </summary>
        public List<string> m_attorneyCdList { get; set; }
        /// <summary>
        /// The numbers of each list as one text for a comment, for example "100012345、100054321".
        /// </summary>
        public string m_applicantCds { get; set; }
        public string m_attorneyCds { get; set; }

        /// <summary>
        /// The raw lookup, kept so a caller can read its m_error, m_result or m_response. It stays
        /// null when stName is null, because Replace then throws before the lookup is built.
        /// </summary>
        public JpoApi.ApplicantAttorney m_tj { get; set; }
        bool disposedValue;

        /// <summary>
        /// All fields get their empty values before the try block, so a caller sees empty lists and
        /// "" texts whether the lookup fails or throws.
        /// </summary>
        public Attorney(string stName)
        {
            m_applicantCdList = new List<string>();
            m_attorneyCdList = new List<string>();
            m_applicantCds = "";
            m_attorneyCds = "";
            m_tj = null;
            try
            {
                stName = stName.Replace("\u00A0", "");      /* no-break space */
                stName = stName.Replace("\u3000", "");      /* ideographic space */
                stName = stName.Replace(" ", "");           /* halfwidth space */
                stName = stName.Replace("\t", "");          /* horizontal tab */
                // Token "" lets the base class reuse the last sign-in token, or sign in with the
                // saved account.
                m_tj = new JpoApi.ApplicantAttorney(stName, "");
                // Any other code, such as e_CONTENT for status "107" (no match), leaves both lists
                // empty.
                if (m_tj.m_error == m_tj.e_NONE)
                {
                    foreach (var person in m_tj.m_data.applicantAttorney)
                    {
                        // The first digit decides the list: "110000123" goes to the agents and
                        // "000005678" goes to the applicants.
                        if (person.applicantAttorneyCd.StartsWith("1") || person.applicantAttorneyCd.StartsWith("2"))
                        {
                            m_attorneyCdList.Add(person.applicantAttorneyCd);
                        }
                        else
                        {
                            m_applicantCdList.Add(person.applicantAttorneyCd);
                        }
                    }
                    // Three applicants "000001234", "000005678" and "000009999" give
                    // "000001234、000005678、000009999". An empty list gives "".
                    m_applicantCds = string.Join("、", m_applicantCdList);
                    m_attorneyCds = string.Join("、", m_attorneyCdList);
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// No resources are held, so disposing only marks the object as disposed.
        /// </summary>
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
