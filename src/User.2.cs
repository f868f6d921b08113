using System.Text;

namespace DragonChat {
    /// <summary>
    /// A class to hold information about a user.
    /// </summary>
    public class User
    {
        public User(string nickname, string address, string pdata)
        {
            Nickname = nickname;
            Address = address;
            IgnorePDATA = pdata;
        }

        public User(string nickname, string pdata)
            : this(nickname, "", pdata)
        {
        }

        public static int GetProfile(string pdata)
        {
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
            if (pdata[0] == 'C')
            {
                image = 13;
            }
            return image;
        }

        public bool Ignore { get; set; }

        public string IgnorePDATA { get; set; }

        public string Nickname { get; set; }

        public bool Superowner { get; set; }

        public bool Owner { get; set; }

        public bool Host { get; set; }

        public bool HelpOp { get; set; }

        public bool Voice { get; set; }

        public bool Staff
        {
            get
            {
                return Address != null && Address.StartsWith("Buzzen.MJ");
            }
        }

        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                if (value != "")
                {
                    address = value;
                }
                else
                {
                    address = "";
                }
            }
        }

        string address;

        public bool Away { get; set; }

        public string Profile
        {
            get
            {
                switch (IgnorePDATA[1])
                {
                    case 'M':
                        return "Male";

                    case 'F':
                        return "Female";

                    default:
                        return "Sleeping soundly";
                }
            }
            set
            {
                StringBuilder ignore = new StringBuilder(IgnorePDATA);
                switch (value.ToLower())
                {
                    case "sleeping soundly":
                        ignore[1] = 'U';
                        ignore[2] = '0';
                        break;

                    case "male":
                        ignore[1] = 'M';
                        if (ignore[2] == '0')
                        {
                            ignore[2] = '1';
                        }
                        break;

                    case "female":
                        ignore[1] = 'F';
                        if (ignore[2] == '0')
                        {
                            ignore[2] = '1';
                        }
                        break;
                }
                IgnorePDATA = ignore.ToString();
            }
        }

        public string Chatused
        {
            get
            {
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
                switch (value.ToLower())
                {
                    case "none":
                        ignore[2] = '0';
                        if (ignore[1] == 'U')
                        {
                            ignore[1] = 'M';
                        }
                        if (ignore[1] == 'M')
                        {
                            ignore[2] = '1';
                        }
                        if (ignore[1] == 'F')
                        {
                            ignore[2] = '1';
                        }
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

        public int Order
        {
            get
            {
                if (Staff)
                {
                    return 1;
                }
                if (Superowner)
                {
                    return 2;
                }
                if (Owner)
                {
                    return 4;
                }
                if (Host)
                {
                    return 6;
                }
                if (HelpOp)
                {
                    return 8;
                }
                return 10;
            }
        }

        public int ImageIndex
        {
            get
            {
                return imageIndex ?? User.GetProfile(IgnorePDATA);
            }
            set
            {
                imageIndex = value;
            }
        }

        int? imageIndex;

        public override string ToString()
        {
            if (this.Owner)
            {
                return " (Owner)";
            }
            if (this.Host)
            {
                return " (Host)";
            }
            return string.Empty;
        }
    }
}
