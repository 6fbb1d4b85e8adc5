// Stand-in for the Gui.Wizard control library: only what the SFA Admin wizards use.
using System;
using System.Windows.Forms;

namespace Gui.Wizard
{
    /// <summary>
    /// One page of a Wizard; the wizard raises its events as it is shown or finished.
    /// </summary>
    public class WizardPage : Panel
    {
        public bool IsFinishPage { get; set; }

        public event EventHandler ShowFromNext;
        public event EventHandler ShowFromBack;
        public event EventHandler FinishPressed;

        internal void OnShowFromNext(Wizard wizard)
        {
            ShowFromNext?.Invoke(wizard, EventArgs.Empty);
        }

        internal void OnShowFromBack(Wizard wizard)
        {
            ShowFromBack?.Invoke(wizard, EventArgs.Empty);
        }

        internal void OnFinishPressed(Wizard wizard)
        {
            FinishPressed?.Invoke(wizard, EventArgs.Empty);
        }
    }
}
