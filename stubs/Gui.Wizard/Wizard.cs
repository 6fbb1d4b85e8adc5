// Stand-in for the Gui.Wizard control library: only what the SFA Admin wizards use.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Gui.Wizard
{
    /// <summary>
    /// Shows one of its pages at a time above a row of Back, Next, Finish and Cancel buttons.
    /// </summary>
    public class Wizard : UserControl
    {
        /// <summary>
        /// Left true by a FinishPressed handler, Finish closes the form that holds the wizard.
        /// </summary>
        public bool closeWizardOnFinish = true;

        private readonly PageCollection pages;
        private readonly Panel buttonsPanel = new Panel();
        private readonly Button backButton = new Button();
        private readonly Button nextButton = new Button();
        private readonly Button finishButton = new Button();
        private readonly Button cancelButton = new Button();
        private int currentIndex = -1;

        public Wizard()
        {
            pages = new PageCollection(this);

            buttonsPanel.Dock = DockStyle.Bottom;
            buttonsPanel.Height = 48;
            AddButton(backButton, "< Back", 250, Back_Click);
            AddButton(nextButton, "Next >", 330, Next_Click);
            AddButton(finishButton, "Finish", 410, Finish_Click);
            AddButton(cancelButton, "Cancel", 495, Cancel_Click);
            Controls.Add(buttonsPanel);
        }

        public PageCollection Pages
        {
            get { return pages; }
        }

        public void BackTo(WizardPage page)
        {
            ShowPage(pages.IndexOf(page));
        }

        public void ChangeFinishButtonName(string name)
        {
            finishButton.Text = name;
        }

        /// <summary>
        /// The button row is docked first, so that pages docked to fill take the space above it.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            buttonsPanel.SendToBack();
        }

        private void AddButton(Button button, string text, int left, EventHandler click)
        {
            button.Text = text;
            button.SetBounds(left, 12, 75, 25);
            button.Click += click;
            buttonsPanel.Controls.Add(button);
        }

        internal void ShowPage(int index)
        {
            if (index < 0 || index >= pages.Count)
            {
                return;
            }
            currentIndex = index;
            for (int i = 0; i < pages.Count; i++)
            {
                pages[i].Visible = (i == index);
            }
            backButton.Enabled = index > 0;
            nextButton.Enabled = index < pages.Count - 1 && !pages[index].IsFinishPage;
        }

        private void Back_Click(object sender, EventArgs e)
        {
            ShowPage(currentIndex - 1);
            pages[currentIndex].OnShowFromBack(this);
        }

        private void Next_Click(object sender, EventArgs e)
        {
            ShowPage(currentIndex + 1);
            pages[currentIndex].OnShowFromNext(this);
        }

        private void Finish_Click(object sender, EventArgs e)
        {
            pages[currentIndex].OnFinishPressed(this);
            if (closeWizardOnFinish)
            {
                FindForm().Close();
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            FindForm().Close();
        }

        /// <summary>
        /// The wizard's pages in order; the first one added is shown when the wizard opens.
        /// </summary>
        public class PageCollection : List<WizardPage>
        {
            private readonly Wizard owner;

            internal PageCollection(Wizard wizard)
            {
                owner = wizard;
            }

            public new void AddRange(IEnumerable<WizardPage> newPages)
            {
                base.AddRange(newPages);
                owner.ShowPage(Math.Max(owner.currentIndex, 0));
            }
        }
    }
}
