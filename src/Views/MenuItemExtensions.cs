/*
 * Attached GroupName property that makes checkable MenuItems act like radio buttons. Setting a
 * non-empty name records the item in a shared static map and hooks its Checked event. When an item
 * checks, every other recorded item with the same name is unchecked. Clearing the name removes the
 * item from the map and unhooks the handler.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ch.iterate.mountainduck.windows.Views {
    public class MenuItemExtensions : DependencyObject {
        public static readonly DependencyProperty GroupNameProperty =
            DependencyProperty.RegisterAttached("GroupName", typeof(string), typeof(MenuItemExtensions),
                new PropertyMetadata(string.Empty, OnGroupNameChanged));

        /// <summary>
        /// Static and shared by every window; an item stays referenced here until its group name is
        /// cleared.
        /// </summary>
        public static Dictionary<MenuItem, string> ElementToGroupNames = new Dictionary<MenuItem, string>();

        public static string GetGroupName(MenuItem element) {
            return (string)element.GetValue(GroupNameProperty);
        }

        public static void SetGroupName(MenuItem element, string value) {
            element.SetValue(GroupNameProperty, value);
        }

        /// <summary>
        /// Example: A, B and C in group "View"; checking B sets A and C to unchecked. Nothing
        /// reacts to unchecking, so a group may end with no item checked.
        /// </summary>
        private static void MenuItemChecked(object sender, RoutedEventArgs e) {
            var menuItem = e.OriginalSource as MenuItem;
            foreach (var item in ElementToGroupNames)
                if (!ReferenceEquals(item.Key, menuItem) && item.Value == GetGroupName(menuItem))
                    item.Key.IsChecked = false;
        }

        //http://stackoverflow.com/questions/6654636/how-do-you-bind-radiobutton-groups-to-your-viewmodel
        //http://www.codeproject.com/Articles/749681/Grouping-Checkboxes-Together-Like-Radio-Buttons-w
        private static void OnGroupNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var checkBox = d as MenuItem;
            if (checkBox == null)
                return;

            var newGroupName = (string)e.NewValue;
            var oldGroupName = (string)e.OldValue;

            // An empty or null name unregisters the item, which is also how the default empty
            // value behaves.
            if (string.IsNullOrEmpty(newGroupName)) // grouping removed
            {
                RemoveCheckboxFromGrouping(checkBox);
                return;
            }

            // Moving from one name to another first drops the old entry, so the later Add does not
            // meet a duplicate key.
            if (newGroupName != oldGroupName) // new grouping assigned or the group name changed from one to another group
            {
                if (!string.IsNullOrEmpty(oldGroupName))
                    RemoveCheckboxFromGrouping(checkBox);

                ElementToGroupNames.Add(checkBox, (string)e.NewValue);
                checkBox.Checked += MenuItemChecked;
            }
        }

        private static void RemoveCheckboxFromGrouping(MenuItem checkBox) {
            ElementToGroupNames.Remove(checkBox);
            checkBox.Checked -= MenuItemChecked;
        }
    }
}
