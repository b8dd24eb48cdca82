using System;
using System.Windows.Forms;

namespace Meldato
{
    /// <summary>
    /// Base of the add-licence wizard stages; the wizard calls OnBeforeShow on entering a stage
    /// and OnBeforeNext before going on.
    /// </summary>
    internal class LicenseStageFormBase : Form
    {
        internal LicenseAddForm m_laform;

        public LicenseStageFormBase(LicenseAddForm laform)
        {
            m_laform = laform;
        }

        internal virtual void OnBeforeShow()
        {
        }

        /// <summary>
        /// Returning false keeps the wizard on this stage.
        /// </summary>
        internal virtual bool OnBeforeNext()
        {
            return true;
        }
    }
}
