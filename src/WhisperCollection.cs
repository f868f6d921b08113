/*
 * Tracks open whisper windows in the order they are added. Get finds one by exact nickname and
 * returns null when none matches, and GetEnumerator lets foreach walk the windows directly.
 */
using System.Collections;

namespace DragonChat {
    public class WhisperCollection
    {
        ArrayList _Whispers;

        #region Public Methods

        public WhisperCollection()
        {
            _Whispers = new ArrayList();
        }

        public void Add(WhisperForm whisper)
        {
            _Whispers.Add(whisper);
        }

        public WhisperForm this[int index]
        {
            get
            {
                return ((WhisperForm)_Whispers[index]);
            }
        }

        public WhisperForm Get(string nickname)
        {
            foreach (WhisperForm whisper in _Whispers)
            {
                if (whisper.Nickname == nickname)
                {
                    return whisper;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes by reference; a window that is not present is ignored.
        /// </summary>
        public void Remove(WhisperForm whisper)
        {
            _Whispers.Remove(whisper);
        }

        public IEnumerator GetEnumerator()
        {
            return _Whispers.GetEnumerator();
        }

        public int Count
        {
            get
            {
                return _Whispers.Count;
            }
        }

        #endregion
    }
}
