using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;

namespace DragonChat {
    public class BuzzenDisplay : RichTextBox
    {
        private class Properties
        {
            public string FontName = string.Empty;
            public string Bold = string.Empty;
            public string Italic = string.Empty;
            public string TextColor;
        }

        public BuzzenDisplay()
        {
            this.IsReadOnly = true;
            FlowDocument doc = new FlowDocument();
            Paragraph p = new Paragraph();

            doc.Blocks.Add(p);
            base.Document = doc;
        }

        public void Append(string text)
        {
            Execute(text);
        }

        private void Execute(string command)
        {
            // Check for a Style tag to begin
            SetProperty(command, null);
        }

        private void SetProperty(string command, Properties property)
        {
            Regex regex = new Regex(@"\[style\s?([^\]]*)\]", RegexOptions.IgnoreCase);

            Match s = regex.Match(command);

            if (s.Success)
            {
                if (s.Index > 0)
                {
                    AppendText(command.Substring(0, s.Index), property);
                }
                Properties prop = new Properties();
                foreach (string attribute in s.Groups[1].Value.Split(';'))
                {
                    string attr = attribute.Trim();
                    if (attr.StartsWith("ff:"))
                    {
                        prop.FontName = attr.Substring(3);
                    }
                    else if (attr.StartsWith("co:"))
                    {
                        prop.TextColor = attr.Substring(3);
                    }
                    else if (attr == "b")
                    {
                        prop.Bold = "True";
                    }
                    else if (attr == "i")
                    {
                        prop.Italic = "True";
                    }
                }

                int pos = s.Index + s.Length;
                string text;
                regex = new Regex(@"\[/style\]", RegexOptions.IgnoreCase);
                Match match;
                match = regex.Match(command, pos);
                if (match.Success)
                {
                    text = command.Substring(pos, match.Index - pos);
                    SetProperty(text, prop);
                    pos = match.Index + match.Length;
                    if (command.Length > pos)
                    {
                        SetProperty(command.Substring(pos), property);
                    }
                    return;
                }
                else
                {
                    if (command.Length > pos)
                    {
                        SetProperty(command.Substring(pos), prop);
                    }
                    return;
                }
            }
            AppendText(command, property);
        }

        private void AppendText(string text, Properties prop)
        {
            Paragraph paragraph = this.Document.Blocks.LastBlock as Paragraph;
            if (paragraph == null)
            {
                paragraph = new Paragraph();
                this.Document.Blocks.Add(paragraph);
            }
            if(prop == null)
            {
                prop = new Properties();
            }

            Run run = new Run(text);
            if (prop.FontName != string.Empty)
            {
                run.FontFamily = new System.Windows.Media.FontFamily(prop.FontName);
            }
            if (prop.TextColor != null)
            {
                System.Windows.Media.Brush brush;
                if (prop.TextColor.Length == 7)
                {
                    brush = new SolidColorBrush(
                        Color.FromRgb(
                            (byte)Convert.ToInt32(prop.TextColor.Substring(1, 2), 16),
                            (byte)Convert.ToInt32(prop.TextColor.Substring(3, 2), 16),
                            (byte)Convert.ToInt32(prop.TextColor.Substring(5, 2), 16)
                        )
                    );
                }
                else if (prop.TextColor.Length == 4)
                {
                    brush = new SolidColorBrush(
                        Color.FromRgb(
                            (byte)Convert.ToInt32(prop.TextColor.Substring(1, 1) + prop.TextColor.Substring(1, 1), 16),
                            (byte)Convert.ToInt32(prop.TextColor.Substring(2, 1) + prop.TextColor.Substring(2, 1), 16),
                            (byte)Convert.ToInt32(prop.TextColor.Substring(3, 1) + prop.TextColor.Substring(3, 1), 16)
                        )
                    );
                }
                else
                {
                    brush = new SolidColorBrush(Colors.Black);
                }
                run.Foreground = brush;
            }
            if (prop.Bold ==  "True")
            {
                Bold bold = new Bold();
                bold.Inlines.Add(run);
                paragraph.Inlines.Add(bold);
            }
            else if (prop.Italic == "True")
            {
                Italic italic = new Italic();
                italic.Inlines.Add(run);
                paragraph.Inlines.Add(italic);
            }
            else
            {
                paragraph.Inlines.Add(run);
            }
        }
    }
}
