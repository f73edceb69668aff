/*
 * Six named strategy values; NONE is zero, the default.
 */
#region Using Directives


#endregion

namespace TordeRio.EDS.Windows.Forms
{
    public enum FingerPrintStrategy
    {
        NONE,
        Fsu,
        CSP,
        PSD,
        Enc,
        Dec
    }
}
