/*
 * Tests User, UserCollection and NLSort. A User is built from a nick, whose leading marks give its
 * rank and guest state, and a profile string. From these it works out its sort Order, its flags,
 * its Profile and the ImageIndex shown in the list. Later changes to the Moderated, Voice, Host
 * and Ignore flags change the ImageIndex again.
 */
using System.Windows.Forms;
using Xunit;

namespace DragonChat.Tests
{
    public class UserTests
    {
        [Fact]
        public void JoinLineUserTakesRankFromPrefixAndProfileFromPdata()
        {
            // The ".@" marks set both Owner and Host and are stripped from the nickname. The
            // letters in "AFPV" set Away and Voice and pick the female profile with a picture.
            User user = new User(".@bob", "bob@host", "AFPV");
            Assert.Equal("bob", user.Nickname);
            Assert.True(user.Owner);
            Assert.True(user.Host);
            Assert.Equal(4, user.Order);
            Assert.True(user.Away);
            Assert.True(user.Voice);
            Assert.Equal(User.ProfileType.FemaleWithPic, user.Profile);
            Assert.Equal(12, user.ImageIndex);
        }

        [Fact]
        public void GuestsRankBelowMembersOfTheSameLevel()
        {
            // Each rank mark gives a fixed order, and a ">" after it makes a guest one place
            // lower. So "'" gives 2 and "'>" gives 3, and a plain nick gives 12 while ">guest"
            // gives 13.
            Assert.Equal(1, new User("^staff", "UUNN").Order);
            Assert.Equal(2, new User("'sup", "UUNN").Order);
            Assert.Equal(3, new User("'>sup", "UUNN").Order);
            Assert.Equal(7, new User("@>guest", "UUNN").Order);
            Assert.Equal(8, new User("%help", "UUNN").Order);
            Assert.Equal(12, new User("plain", "UUNN").Order);
            Assert.Equal(13, new User(">guest", "UUNN").Order);
        }

        [Fact]
        public void ImageIndexFollowsTheUsersState()
        {
            User user = new User("bob", "UMNN");
            Assert.Equal((int)User.ProfileType.MaleNoPic, user.ImageIndex);
            user.Moderated = true;
            // A moderated user without voice shows its own image instead of the profile image.
            Assert.Equal(13, user.ImageIndex);
            user.Voice = true;
            // Voice brings back the profile image even while the user is moderated.
            Assert.Equal((int)User.ProfileType.MaleNoPic, user.ImageIndex);
            user.Host = true;
            Assert.Equal(3, user.ImageIndex);
            user.Ignore = true;
            // Ignore takes precedence over the host image.
            Assert.Equal(14, user.ImageIndex);
            // Unknown letters in the profile string give NoProfile.
            Assert.Equal((int)User.ProfileType.NoProfile, new User("x", "UXXN").ImageIndex);
        }

        [Fact]
        public void ChatusedNoneIsStoredWithoutTouchingGender()
        {
            User user = new User("bob", "UUNN");
            user.IgnorePDATA = "AU1N";
            user.Chatused = "None";
            // "None" sets the third character of IgnorePDATA from "1" to "0" and leaves the gender
            // letter "U" as it was.
            Assert.Equal("AU0N", user.IgnorePDATA);
            user.IgnorePDATA = "AM2N";
            user.Chatused = "none";
            // The lowercase value reads back as "None".
            Assert.Equal("None", user.Chatused);
        }

        [Fact]
        public void CollectionSetsModerationOnEveryUserAndFindsThem()
        {
            UserCollection list = new UserCollection();
            Assert.Empty(list.GetUsers());
            User bob = new User("bob", "UMNN");
            User ann = new User("@ann", "UFNN");
            list.Add(bob, true);
            list.Add(ann, false);
            // The flag passed to Add sets Moderated, so bob shows the moderated image at once.
            Assert.Equal(13, bob.ImageIndex);
            list.SetModerated(false);
            Assert.False(bob.Moderated);
            list.SetModerated(true);
            Assert.True(ann.Moderated);
            // SetModerated sets every user. Ann, as a host, still shows the host image.
            Assert.Equal(3, ann.ImageIndex);
            Assert.Same(ann, list.GetbyNick("ann"));
            Assert.Same(bob, list.GetbyUTF8("bob"));
            // Lookups use the nickname without its rank marks, so "@ann" finds no one.
            Assert.Null(list.GetbyNick("@ann"));
            list.Remove(bob);
            Assert.Equal(new[] { ann }, list.GetUsers());
        }

        [Fact]
        public void NicknameListSortsByRankThenNameIgnoringCase()
        {
            string[] nicks = { "zed", "@host", "Amy", ".owner", "%help" };
            ListViewItem[] items = new ListViewItem[nicks.Length];
            for (int i = 0; i < nicks.Length; i++)
            {
                items[i] = new ListViewItem(nicks[i]);
                items[i].Tag = new User(nicks[i], "UUNN");
            }
            System.Array.Sort(items, new NLSort());
            string[] order = new string[items.Length];
            for (int i = 0; i < order.Length; i++)
            {
                order[i] = ((User)items[i].Tag).Nickname;
            }
            // Rank decides first, from owner down to plain users. Equal ranks are then ordered by
            // name without regard to case, so Amy comes before zed.
            Assert.Equal(new[] { "owner", "host", "help", "Amy", "zed" }, order);
        }
    }
}
