/*
 * Plain data for one menu page: the owning MainMenu form, a title text and a fixed array of eight
 * item entries. The constructor fills every entry with a default object, so callers can set any
 * entry's fields without a null check.
 */
using System;

namespace VeldeTro
{
    /// <summary>One menu page: its form, its title path and its 8 items.</summary>
    public class menu_config
    {
        /// <summary>One button and label of a menu page.</summary>
        public class menu_item_config
        {
            public string button_text = "";
            public string lbl_text = "";
            public string button_tag = "";
            public string lbl_tag = "";
            public bool hide_flag = true;
            public bool enabled_flag = true;
            public bool call_sub_menu = false;
            public menu_config sub_menu = null;
            public Action<int, string> menu_item_selected = null;
        }

        public MainMenu menu_form;
        public string menu_level_text = "";
        public menu_item_config[] item_config = new menu_item_config[8];

        public menu_config(MainMenu form)
        {
            menu_form = form;
            // The loop runs to item_config.Length, so every slot is still filled if the array size
            // in the initializer changes.
            for (int i = 0; i < item_config.Length; i++)
                item_config[i] = new menu_item_config();
        }
    }
}
