using System;
using System.Windows.Forms;

namespace VeldeTro
{
    /// <summary>
    /// Density recalibration as the menus open it (Maintenance › Advanced and Maintenance ›
    /// Factory). The job, reading the two-point density parameters and moving the density K-factor
    /// or offset so the indicated density meets a reference, is the one csfSimpleDensCal2 does, so
    /// this form is csfSimpleDensCal2 with the caller's two flags kept.
    /// </summary>
    public class csfSimpleDensCal : csfSimpleDensCal2
    {
        /// <summary>
        /// True when opened from the factory menu. The code names nothing the factory entry does
        /// differently, so the dialog is the same for both entries.
        /// </summary>
        public readonly bool factory;
        /// <summary>
        /// Passed as false by every caller; the code names no type-six behaviour.
        /// </summary>
        public readonly bool rhe_type_six;

        public csfSimpleDensCal(bool factory, bool rhe_type_six)
        {
            this.factory = factory;
            this.rhe_type_six = rhe_type_six;
        }
    }
}
