/*
 * Builds the tab bar from five tab buttons numbered 1 to 5 through their Tag, with the first one
 * selected. LayoutTabs places the visible buttons left to right and runs again on every layout
 * pass and whenever My Meter is shown or hidden. A click and a K700Utilities.tabChanged request
 * both end in SelectTab. SelectTab records the number, updates every state except disabled ones,
 * and raises tabClicked. Next and previous requests move to the nearest tab that is visible and
 * not disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using K700PCGateway;
using K700Tab;
using ELDALIA.K700.UI.Properties;

namespace k700TabControl
{
    /// <summary>
    /// The main window's tab bar: Postage (1), Supplies (2), Updates (3), Support (4) and My Meter (5).
    /// A click on a tab, or K700Utilities.gotoTab, selects a tab and raises tabClicked with its number.
    /// </summary>
    public class K700TabControl : UserControl
    {
        /// <summary>
        /// Raised with the 1-based tab number, including when the tab that is already selected is
        /// chosen again.
        /// </summary>
        public event tabClick tabClicked;

        private k700Tab[] tabs;
        /// <summary>
        /// 1-based, so it starts at 1 to match tabs[0] being set as selected.
        /// </summary>
        private int currentTab = 1;

        public K700TabControl()
        {
            string[] captions = new string[] { Resources.Infor_Postage, Resources.Infor_Supplies, Resources.Infor_Updates,
                                               Resources.Infor_Support, Resources.Infor_MyMeter };
            tabs = new k700Tab[captions.Length];
            this.SuspendLayout();
            for (int i = 0; i < tabs.Length; i++)
            {
                tabs[i] = new k700Tab();
                tabs[i].Name = "k700Tab" + (i + 1);
                tabs[i].Text = captions[i];
                // OnTabButtonClick unboxes this Tag as an int, so it must stay an int.
                tabs[i].Tag = i + 1;
                tabs[i].Click += new EventHandler(OnTabButtonClick);
                this.Controls.Add(tabs[i]);
            }
            tabs[0].State = K700TabState.selected;
            this.ResumeLayout(false);

            // gotoTab raises this event without a null check, so the tab bar must always listen.
            K700Utilities.tabChanged += new tabChange(OnTabChanged);
        }

        /// <summary>
        /// Shows or hides the My Meter tab (the meter's PCN file decides).
        /// </summary>
        public void displayMyMeter(bool show)
        {
            // Index 4 is the fifth tab. Hiding it does not change currentTab or the tab's state.
            tabs[4].Visible = show;
            LayoutTabs();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutTabs();
        }

        private void LayoutTabs()
        {
            int x = 0;
            foreach (k700Tab tab in tabs)
            {
                if (!tab.Visible)
                    continue;
                // Each visible tab gets its preferred width and the control's full height,
                // followed by a 2-pixel gap. For example, widths 80 and 90 place tabs at x=0 and
                // x=82, and the next tab at x=174.
                tab.Bounds = new Rectangle(x, 0, tab.PreferredTabWidth, this.Height);
                x += tab.Width + 2;
            }
        }

        private void OnTabButtonClick(object sender, EventArgs e)
        {
            SelectTab((int)((k700Tab)sender).Tag);
        }

        private void OnTabChanged(tabButton newTab)
        {
            // Values not listed in this switch leave the selection unchanged. enumSameTab
            // reselects the current tab only to raise tabClicked again.
            switch (newTab)
            {
                case tabButton.enumPostageTab:
                    SelectTab(1);
                    break;
                case tabButton.enumSuppliesTab:
                    SelectTab(2);
                    break;
                case tabButton.enumUpdatesTab:
                    SelectTab(3);
                    break;
                case tabButton.enumSupportTab:
                    SelectTab(4);
                    break;
                case tabButton.enumSameTab:
                    SelectTab(currentTab);
                    break;
                case tabButton.enumNextTab:
                    // Scans upward from the tab after the current one. For example, from tab 3
                    // with tab 4 disabled and tab 5 hidden, nothing is selected and tabClicked is
                    // not raised.
                    for (int tab = currentTab + 1; tab <= tabs.Length; tab++)
                    {
                        if (tabs[tab - 1].Visible && tabs[tab - 1].State != K700TabState.disabled)
                        {
                            SelectTab(tab);
                            break;
                        }
                    }
                    break;
                case tabButton.enumPreviousTab:
                    // Mirrors the forward scan downward, stopping at tab 1.
                    for (int tab = currentTab - 1; tab >= 1; tab--)
                    {
                        if (tabs[tab - 1].Visible && tabs[tab - 1].State != K700TabState.disabled)
                        {
                            SelectTab(tab);
                            break;
                        }
                    }
                    break;
            }
        }

        private void SelectTab(int tab)
        {
            currentTab = tab;
            for (int i = 0; i < tabs.Length; i++)
            {
                // The chosen tab itself is not checked. A disabled target keeps its disabled
                // state, but it still becomes currentTab and is reported through tabClicked.
                if (tabs[i].State != K700TabState.disabled)
                    tabs[i].State = (i == tab - 1) ? K700TabState.selected : K700TabState.normal;
            }
            if (tabClicked != null)
                tabClicked(tab);
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from the static event so gotoTab no longer calls into a disposed control.
            if (disposing)
                K700Utilities.tabChanged -= new tabChange(OnTabChanged);
            base.Dispose(disposing);
        }
    }
}
