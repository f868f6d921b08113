using System;

namespace DragonChat {
    /// <summary>
    /// This class is used for Access List Entries.
    /// </summary>
    public partial class AccessEntry
    {
        #region Public Properties

        public string Address { get { return _entry; } }
        public string Nickname { get { return SetbyNick; } }
        public string Timelimit { get { return _duration; } }
        public DateTime Date { get; private set; }
        public string Reason { get { return _tag; } }

        #endregion
    }
}
