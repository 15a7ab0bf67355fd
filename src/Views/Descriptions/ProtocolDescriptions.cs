/*
 * Grouping for a protocol list. ProtocolGroupDescription, filled in XAML with ProtocolGroup
 * entries, names each item's group by the position of the first group whose type list contains the
 * protocol's type. Groups therefore sort in declaration order. Protocols that are not bundled, or
 * whose type is in no group, all share one last group keyed by positive infinity.
 */
using ch.cyberduck.core;
using ch.iterate.mountainduck.windows.ViewModels;
using java.lang;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Markup;

namespace ch.iterate.mountainduck.windows.Views.Descriptions
{
    // Custom group description to allow protocols to be grouped by category
    // and sorted in each group by an arbitrary order
    public class ProtocolGroupCollection : Collection<ProtocolGroup>
    {
        /// <summary>
        /// Returns a float so that positive infinity can key everything outside the groups. For
        /// example, a type listed only in the second group yields 1.
        /// </summary>
        public float Index(Protocol protocol) {
            if (!protocol.isBundled()) {
                return float.PositiveInfinity;
            }
            // The first match wins, so a type listed in two groups goes to the earlier group.
            for (int i = 0; i < Count; i++) {
                if (this[i].ProtocolTypes.Contains(protocol.getType())) {
                    return i;
                }
            }
            return float.PositiveInfinity;
        }
    }

    public class ProtocolType
    {
        public Protocol.Type.__Enum Type { get; set; }
    }

    [ContentProperty("ProtocolTypes")]
    public class ProtocolGroup
    {
        public ProtocolTypeCollection ProtocolTypes { get; set; } = new ProtocolTypeCollection();

        public class ProtocolTypeCollection : Collection<ProtocolType>
        {
            public bool Contains(Protocol.Type type) {
                foreach (var item in this) {
                    // The match compares the enum's integer value with the Java ordinal, so both
                    // enums must list the types in the same order.
                    if ((int)item.Type == type.ordinal()) {
                        return true;
                    }
                }

                return false;
            }
        }
    }
    
    [ContentProperty("Groups")]
    public class ProtocolGroupDescription : GroupDescription
    {
        public override object GroupNameFromItem(object item, int level, CultureInfo culture) {
            // The group name is the numeric index, not a label. The item must be a
            // ProtocolViewModel, or the cast throws.
            return Groups.Index(((ProtocolViewModel)item).Protocol);
        }

        public ProtocolGroupCollection Groups { get; set; } = new ProtocolGroupCollection();
    }
}
