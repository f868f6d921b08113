using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace DragonChat {
    /// <summary>
    /// Create a New INI file to store or load data
    /// </summary>
    public class IniFile
    {
        public string path;

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,string key,string val,string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,string key,string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// INIFile Constructor.
        /// </summary>
        /// <PARAM name="INIPath"></PARAM>
        public IniFile(string INIPath)
        {
            path = INIPath;
        }
        /// <summary>
        /// Write Data to the INI File
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// Section name
        /// <PARAM name="Key"></PARAM>
        /// Key Name
        /// <PARAM name="Value"></PARAM>
        /// Value Name
        public void WriteValue(string Section,string Key,string Value)
        {
            WritePrivateProfileString(Section,Key,Value,this.path);
        }

        /// <summary>
        /// Read an Int Value
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// <PARAM name="Key"></PARAM>
        /// <PARAM name="Def"></PARAM>
        /// <returns></returns>
        public int GetInt(string Section, string Key, int Def)
        {
            int outtext;
            if (!Int32.TryParse(GetString(Section, Key, string.Empty), out outtext))
            {
                outtext = Def;
            }
            return outtext;
        }

        /// <summary>
        /// Read a Double Value
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// <PARAM name="Key"></PARAM>
        /// <PARAM name="Def"></PARAM>
        /// <returns></returns>
        public double GetDouble(string Section, string Key, double Def)
        {
            double outtext;
            if (!double.TryParse(GetString(Section, Key, string.Empty), out outtext))
            {
                outtext = Def;
            }
            return outtext;
        }

        /// <summary>
        /// Read an String Value
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// <PARAM name="Key"></PARAM>
        /// <PARAM name="Def"></PARAM>
        /// <returns></returns>
        public string GetString(string Section, string Key, string Def)
        {
            StringBuilder temp = new StringBuilder(5000);
            GetPrivateProfileString(Section,Key,Def,temp, 5000, this.path);
            return temp.ToString();
        }

        /// <summary>
        /// Check if the File Exist in the Given Path
        /// </summary>
        /// returns true of false
        public bool FileExist()
        {
            if(File.Exists(path))
                return true;
            else
                return false;
        }
    }
}
