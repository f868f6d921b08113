/*
 * Tests AccessEntry, AccessCollection and ALSort. An access-list line goes in as mask, setter,
 * level, duration and comment. The tests check that each field can be read under two names, how
 * the setter is split, how durations and levels are mapped, that one matching entry is removed,
 * and that ALSort orders list items through the AccessEntry in their Tag.
 */
using System.Windows.Forms;
using Xunit;

namespace DragonChat.Tests
{
    public class AccessTests
    {
        // As Client builds it from ":srv 804 me %#Room HOST *!*@10.0.0.1 90 bob!b@host :a note":
        // mask, setter, level, duration, comment.
        private static AccessEntry Entry(string mask, string setter, string level, string duration)
        {
            // Every entry gets the same comment, so Tag and Reason can be checked against one
            // fixed text.
            return new AccessEntry(mask, setter, level, duration, "a note");
        }

        [Fact]
        public void EntryShowsTheListLineBothWays()
        {
            AccessEntry entry = Entry("*!*@10.0.0.1", "bob!b@host", "HOST", "90");
            Assert.Equal("*!*@10.0.0.1", entry.Entry);
            Assert.Equal("*!*@10.0.0.1", entry.Address);
            Assert.Equal("bob", entry.SetbyNick);
            Assert.Equal("bob", entry.Nickname);
            Assert.Equal("b@host", entry.SetbyAddress);
            // The duration is in minutes: 90 minutes is one hour and thirty minutes, shown as
            // "1hrs30min".
            Assert.Equal("1hrs30min", entry.Duration);
            Assert.Equal("90", entry.Timelimit);
            Assert.Equal("a note", entry.Tag);
            Assert.Equal("a note", entry.Reason);
            Assert.Equal(1, entry.Order);
        }

        [Fact]
        public void DurationLevelAndSetterRules()
        {
            Assert.Equal("Permanent", Entry("m", "s", "DENY", "0").Duration);
            // 1500 minutes is 25 hours, that is one day and one hour; the zero minutes are left
            // out. A zero duration gives "Permanent", and text that is not a number passes through
            // unchanged.
            Assert.Equal("1day1hrs", Entry("m", "s", "DENY", "1500").Duration);
            Assert.Equal("soon", Entry("m", "s", "DENY", "soon").Duration);
            // Levels rank OWNER 0 to DENY 4. Lowercase "owner" gets the same rank as an unknown
            // level, so the match is case-sensitive.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 5 }, new[] {
                Entry("m", "s", "OWNER", "0").Order, Entry("m", "s", "HOST", "0").Order,
                Entry("m", "s", "VOICE", "0").Order, Entry("m", "s", "GRANT", "0").Order,
                Entry("m", "s", "DENY", "0").Order, Entry("m", "s", "owner", "0").Order,
                Entry("m", "s", "OTHER", "0").Order });
            // A setter with no "!" in it has no nick part, so the whole text becomes the address.
            Assert.Equal("Unknown User", Entry("m", "server", "HOST", "0").SetbyNick);
            Assert.Equal("server", Entry("m", "server", "HOST", "0").SetbyAddress);
        }

        [Fact]
        public void CollectionRemovesOneMatchingEntryAndGivesNoListWhenEmpty()
        {
            AccessCollection list = new AccessCollection();
            Assert.Null(list.GetList());
            list.Add(Entry("*!*@a", "s", "HOST", "0"));
            list.Add(Entry("*!*@a", "s", "DENY", "0"));
            list.Add(Entry("*!*@a", "s", "DENY", "0"));
            // No entry has this mask with the level VOICE, so nothing is removed and the call
            // returns false.
            Assert.False(list.RemoveEntry("*!*@a", "VOICE"));
            Assert.True(list.RemoveEntry("*!*@a", "DENY"));
            // Two DENY entries match, but only one is removed.
            Assert.Equal(2, list.Count);
            // The remaining entries keep their order, so HOST stays first.
            Assert.Equal("HOST", list[0].Level);
            Assert.Equal(2, list.GetList().Length);
            list.Clear();
            // After Clear the list is empty again, and GetList gives null rather than an empty
            // array.
            Assert.Null(list.GetList());
        }

        [Fact]
        public void AccessListSortsByLevelThenSetter()
        {
            AccessEntry[] entries = {
                Entry("a", "zed!z@h", "DENY", "0"), Entry("b", "Amy!a@h", "DENY", "0"),
                Entry("c", "bob!b@h", "OWNER", "0"), Entry("d", "carl!c@h", "VOICE", "0") };
            ListViewItem[] items = new ListViewItem[entries.Length];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = new ListViewItem(entries[i].Entry);
                items[i].Tag = entries[i];
            }
            System.Array.Sort(items, new ALSort());
            // OWNER comes before VOICE, and VOICE before DENY. The two DENY entries are then
            // ordered by setter, so Amy's "b" comes before zed's "a".
            Assert.Equal(new[] { "c", "d", "b", "a" }, System.Array.ConvertAll(items, item => item.Text));
        }
    }
}
