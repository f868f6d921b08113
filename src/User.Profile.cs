/*
 * Maps a four-character profile string to an image number, and reads or rewrites the character at
 * index 2 of IgnorePDATA. GetProfile reads index 1 to pick a branch (M, F or anything else), then
 * index 2 to pick a number within that branch. After that, an 'A' at index 3 and then a 'C' at
 * index 0 override the result, in that order. Chatused converts index 2 of IgnorePDATA to and from
 * the words None, Text and Picture.
 */
using System.Text;

namespace DragonChat {
    /// <summary>
    /// A class to hold information about a user.
    /// </summary>
    public partial class User
    {
        public static int GetProfile(string pdata)
        {
            // 11 remains when the inner switch meets a character other than '0', '1' or '2', e.g.
            // "xMzN" gives 11. pdata[3] is always read, so a string shorter than four characters
            // throws.
            int image = 11;
            switch (pdata[1])
            {
                case 'M':
                    switch (pdata[2])
                    {
                        case '0':
                            image = 9;
                            break;

                        case '1':
                            image = 5;
                            break;

                        case '2':
                            image = 6;
                            break;
                    }
                    break;

                case 'F':
                    switch (pdata[2])
                    {
                        case '0':
                            image = 9;
                            break;

                        case '1':
                            image = 7;
                            break;

                        case '2':
                            image = 8;
                            break;
                    }
                    break;

                // 'U' shares the default branch, so any index-1 character other than 'M' or 'F' is
                // handled here.
                case 'U':
                default:
                    switch (pdata[2])
                    {
                        case '0':
                            image = 11;
                            break;

                        case '1':
                        case '2':
                            image = 10;
                            break;
                    }
                    break;
            }
            if (pdata[3] == 'A')
            {
                image = 12;
            }
            // This check runs last, so a 'C' at index 0 wins over everything else. For example,
            // "CM1A" gives 5 from the branch, then 12 from the 'A', then 13.
            if (pdata[0] == 'C')
            {
                image = 13;
            }
            return image;
        }

        public string IgnorePDATA { get; set; }

        public string Chatused
        {
            get
            {
                // IgnorePDATA needs at least three characters. Any character other than '1' or '2'
                // reads as "None", the same as '0'.
                switch (IgnorePDATA[2])
                {
                    case '0':
                        return "None";

                    case '1':
                        return "Text";

                    case '2':
                        return "Picture";

                    default:
                        return "None";
                }
            }
            set
            {
                StringBuilder ignore = new StringBuilder(IgnorePDATA);
                // ToLower makes the match case-insensitive. An unrecognised word leaves index 2
                // unchanged, though IgnorePDATA is still reassigned with the same text.
                switch (value.ToLower())
                {
                    case "none":
                        ignore[2] = '0';
                        break;

                    case "text":
                        ignore[2] = '1';
                        break;

                    case "picture":
                        ignore[2] = '2';
                        break;
                }
                IgnorePDATA = ignore.ToString();
            }
        }
    }
}
