/*
 * Looks up a text value by section and key through native reader calls and returns it trimmed.
 * Each two-argument read fills a 3 KB StringBuilder. The single-argument overload searches ten
 * fixed sections in a set order. In each section it tries the plain read, then the EX read, and
 * returns the first non-empty result.
 */
using System;
using System.Text;

namespace TordeRio.EDS.Windows.Forms
{
    public class CReadINI
    {
        /// <summary>
        /// Because the result is trimmed, a value made only of whitespace comes back as an empty
        /// string, which the single-argument overload treats as not found.
        /// </summary>
        public String iniReadVal(String szSection, String szKey)
        {
            // DESTLEN is passed as the buffer length and equals the StringBuilder capacity of 3072
            // characters, so change both together.
            uint DESTLEN = 3 * 1024;
            StringBuilder sb = new StringBuilder(3 * 1024);
            CPlatformInvoke.HT_ReadLangINIFileWS(szSection, szKey, DESTLEN, sb);
            
            string szResult = "";
            szResult = Convert.ToString(sb);
            szResult = szResult.Trim();
            return szResult;
        }

        /// <summary>
        /// Works like the two-argument iniReadVal but calls HT_ReadLangINIFileEXWS with a leading 0
        /// argument, and trims the result the same way.
        /// </summary>
        public String iniReadENVal(String szSection, String szKey)
        {
            uint DESTLEN = 3 * 1024;
            StringBuilder sb = new StringBuilder(3 * 1024);
            CPlatformInvoke.HT_ReadLangINIFileEXWS(0, szSection, szKey, DESTLEN, sb);

            string szResult = "";
            szResult = Convert.ToString(sb);
            szResult = szResult.Trim();
            return szResult;
        }
        /// <summary>
        /// Sections are searched in the order COMMON, ERROR, eDSmanager, FES, MSN, Outlook, NOTES,
        /// PSD, EGIS, READER, so a key found in an earlier section hides the same key in any later
        /// one.
        /// </summary>
        public String iniReadVal(String strKey)
        {
            String szResult = "";

            szResult = iniReadVal("COMMON", strKey);
            if (szResult.Length > 0)
                return szResult;
            // Runs only when the plain read of this section is empty, so within a section the
            // plain read always takes precedence.
            szResult = iniReadENVal("COMMON", strKey);
            if (szResult.Length > 0)
                return szResult;

            szResult = iniReadVal("ERROR", strKey);
            if (szResult.Length > 0)
                return szResult;
            szResult = iniReadENVal("ERROR", strKey);
            if (szResult.Length > 0)
                return szResult;

            szResult = iniReadVal("eDSmanager", strKey);
            if (szResult.Length > 0)
                return szResult;
            szResult = iniReadENVal("eDSmanager", strKey);
            if (szResult.Length > 0)
                return szResult;

            szResult = iniReadVal("FES", strKey);
            if (szResult.Length > 0)
                return szResult;
            szResult = iniReadENVal("FES", strKey);
            if (szResult.Length > 0)
                return szResult;

            szResult = iniReadVal("MSN", strKey);
            if (szResult.Length > 0)
                return szResult;
            szResult = iniReadENVal("MSN", strKey);
            if (szResult.Length > 0)
                return szResult;

            szResult = iniReadVal("Outlook", strKey);
            if (szResult.Length > 0)
                return szResult;
            szResult = iniReadENVal("Outlook", strKey);
            if (szResult.Length > 0)
                return szResult;

            szResult = iniReadVal("NOTES", strKey);
            if (szResult.Length > 0)
                return szResult;
            szResult = iniReadENVal("NOTES", strKey);
            if (szResult.Length > 0)
                return szResult;

            szResult = iniReadVal("PSD", strKey);
            if (szResult.Length > 0)
                return szResult;
            szResult = iniReadENVal("PSD", strKey);
            if (szResult.Length > 0)
                return szResult;

            szResult = iniReadVal("EGIS", strKey);
            if (szResult.Length > 0)
                return szResult;
            szResult = iniReadENVal("EGIS", strKey);
            if (szResult.Length > 0)
                return szResult;

            szResult = iniReadVal("READER", strKey);
            if (szResult.Length > 0)
                return szResult;
            szResult = iniReadENVal("READER", strKey);
            if (szResult.Length > 0)
                return szResult;

            // Reached only after all twenty reads return empty.
            return "";
        }
    }
}
