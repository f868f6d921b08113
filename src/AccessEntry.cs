using System;

namespace DragonChat {
    /// <summary>
    /// This class is used for Access List Entries.
    /// </summary>
    public class AccessEntry
    {
        #region Public Methods

        public AccessEntry(string address, string nickname, string level, string timelimit, string reason)
        {
            Address = address;
            Nickname = nickname;
            Level = level;
            Timelimit = timelimit;
            Date = DateTime.Now;
            Reason = reason;
        }

        #endregion

        #region Public Properties

        public string Address { get; set; }
        public string Nickname { get; set; }
        public string Level { get; set; }
        public string Timelimit { get; set; }
        public DateTime Date { get; set; }
        public string Reason { get; set; }

        #endregion
    }
}
