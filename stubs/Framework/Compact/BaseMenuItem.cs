// Stand-in for the compact framework's menu item: a text with sub-items, which the shell shows;
// the shell raises Click when the item's menu opens and Select when the item is chosen.
using System;
using System.Collections.Generic;

namespace Talrelor.DALLENOR.CompactUtilities
{
    public class BaseMenuItem
    {
        public delegate void ClickEventHandler(object sender, EventArgs e);
        public delegate void SelectEventHandler(object sender, EventArgs e);

        public event ClickEventHandler Click;
        public event SelectEventHandler Select;

        readonly List<BaseMenuItem> menuItems = new List<BaseMenuItem>();

        public BaseMenuItem()
        {
            Enabled = true;
        }

        public bool Enabled { get; set; }

        public string Text { get; set; }

        /// <summary>A longer description, shown by the shell beside the menu.</summary>
        public string MenuInfo { get; set; }

        /// <summary>The item can be chosen while its instrument gives no data.</summary>
        public bool OfflineEnabled { get; set; }

        /// <summary>The page that belongs to this item.</summary>
        public BasePageControl MainControl { get; set; }

        public List<BaseMenuItem> MenuItems
        {
            get { return menuItems; }
        }

        /// <summary>Raises Click: the item's menu is opening.</summary>
        public void PerformClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }

        /// <summary>Raises Select: the item was chosen.</summary>
        public void PerformSelect()
        {
            if (Select != null)
                Select(this, EventArgs.Empty);
        }
    }
}
