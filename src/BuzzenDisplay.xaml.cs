/*
 * Renders chat messages into a read-only rich text box in three passes. Append splits the incoming
 * string on [style] tags and keeps a stack of StyleTag values, so nested tags inherit from the
 * enclosing one and closing tags restore it. Each plain stretch is added at the document end with
 * the style on top of the stack. The start of the new text then goes to InsertHyperlink, which
 * wraps web addresses in Hyperlink elements that open on double-click. It then goes to
 * InsertEmoticons, which replaces codes from the mappings table with inline images.
 */
using System.Text.RegularExpressions;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System;
using System.Collections.Generic;
using System.Collections;

namespace DragonChat
{
    public partial class BuzzenDisplay : RichTextBox
    {
        //mapping of the bbcode tags to the respective emoticon
        Dictionary<string, Emoticon> mappings;

        /// <summary>
        /// Initialize the control, and sets some basic properties.
        /// </summary>
        public BuzzenDisplay()
            : base()
        {
            InitializeComponent();
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            AutoWordSelection = false;
            IsReadOnly = true;
            // Lets the hyperlinks in the read-only document take the mouse.
            IsDocumentEnabled = true;
            // Any blocks the document starts with are removed, so appended messages are its only
            // content.
            Document.Blocks.Clear();
            // Append reads FontFamily as the family of its base style and applies FontSize to
            // every run it writes, so changing either affects all later messages.
            FontFamily = new FontFamily("Tahoma");
            FontSize = 12.5;
            Cursor = System.Windows.Input.Cursors.Arrow;

            #region Mapping
            // Keys are lower-case because InsertEmoticons lower-cases the text before searching,
            // so ':D' also matches ':d'. When keys overlap, the one found at the lower index wins;
            // in '::(' the key '::(' is at 0 and ':(' at 1, so '::(' is used. Each Emoticon names
            // a bitmap under Resources with its pixel width and height.
            mappings = new Dictionary<string, Emoticon>();
            mappings.Add(":)", new Emoticon("1.bmp", 26, 24));
            mappings.Add(":d", new Emoticon("2.bmp", 25, 24));
            mappings.Add("*-)", new Emoticon("3.bmp", 25, 24));
            mappings.Add("::(", new Emoticon("13.bmp", 25, 24));
            mappings.Add(":(", new Emoticon("4.bmp", 25, 24));
            mappings.Add(":'(", new Emoticon("5.bmp", 29, 25));
            mappings.Add("(us)", new Emoticon("6.bmp", 24, 24));
            mappings.Add("(a)", new Emoticon("7.bmp", 25, 25));
            mappings.Add("^o)", new Emoticon("8.bmp", 26, 24));
            mappings.Add(":|", new Emoticon("9.bmp", 24, 24));
            mappings.Add(":s", new Emoticon("10.bmp", 25, 24));
            mappings.Add(":o", new Emoticon("11.bmp", 26, 24));
            mappings.Add(":*", new Emoticon("12.bmp", 25, 24));
            mappings.Add(":^)", new Emoticon("14.bmp", 24, 24));
            mappings.Add(":p", new Emoticon("15.bmp", 24, 26));
            mappings.Add("~o", new Emoticon("16.bmp", 26, 25));
            mappings.Add(";)", new Emoticon("17.bmp", 24, 24));
            mappings.Add("(h)", new Emoticon("18.bmp", 25, 24));
            mappings.Add("8o|", new Emoticon("19.bmp", 24, 24));
            mappings.Add("ys)", new Emoticon("20.bmp", 25, 24));
            mappings.Add("|n)", new Emoticon("21.bmp", 25, 24));
            mappings.Add("|^:", new Emoticon("22.bmp", 24, 23));
            mappings.Add("8-)", new Emoticon("23.bmp", 24, 25));
            mappings.Add("8-|", new Emoticon("24.bmp", 25, 23));
            mappings.Add(":@", new Emoticon("25.bmp", 24, 23));
            mappings.Add("(6)", new Emoticon("26.bmp", 28, 25));
            mappings.Add("|-)", new Emoticon("27.bmp", 28, 24));
            mappings.Add(":$", new Emoticon("28.bmp", 23, 25));
            mappings.Add(":-#", new Emoticon("29.bmp", 24, 24));
            mappings.Add("(~)", new Emoticon("30.bmp", 25, 24));
            mappings.Add("+o(", new Emoticon("31.bmp", 24, 23));
            mappings.Add(":~", new Emoticon("32.bmp", 41, 24));
            mappings.Add(":g)", new Emoticon("33.bmp", 28, 27));
            mappings.Add(":h)", new Emoticon("34.bmp", 26, 23));
            mappings.Add("(fl)", new Emoticon("35.bmp", 34, 24));
            mappings.Add("(i)", new Emoticon("36.bmp", 22, 24));
            mappings.Add("(hf)", new Emoticon("37.bmp", 40, 24));
            mappings.Add(":rb", new Emoticon("38.bmp", 25, 24));
            mappings.Add(":w:", new Emoticon("39.bmp", 30, 24));
            mappings.Add("#sp", new Emoticon("40.bmp", 23, 23));
            mappings.Add("^^:", new Emoticon("41.bmp", 52, 30));
            mappings.Add("|~", new Emoticon("42.bmp", 25, 37));
            mappings.Add("(bs)", new Emoticon("43.bmp", 26, 25));
            mappings.Add("(mo)", new Emoticon("44.bmp", 25, 25));
            mappings.Add("(gh)", new Emoticon("45.bmp", 26, 25));
            mappings.Add("(dk)", new Emoticon("46.bmp", 38, 24));
            mappings.Add("(al)", new Emoticon("47.bmp", 26, 24));
            mappings.Add("(g)", new Emoticon("48.bmp", 36, 25));
            mappings.Add(":br", new Emoticon("49.bmp", 27, 34));
            mappings.Add("(brb)", new Emoticon("50.bmp", 53, 25));
            mappings.Add("(as)", new Emoticon("51.bmp", 51, 28));
            mappings.Add("({)", new Emoticon("52.bmp", 24, 23));
            mappings.Add("(})", new Emoticon("53.bmp", 25, 24));
            mappings.Add("(ks)", new Emoticon("54.bmp", 44, 18));
            mappings.Add("(k)", new Emoticon("55.bmp", 25, 17));
            mappings.Add("(l)", new Emoticon("56.bmp", 26, 22));
            mappings.Add("(u)", new Emoticon("57.bmp", 26, 22));
            mappings.Add("(au)", new Emoticon("58.bmp", 43, 23));
            mappings.Add("(@)", new Emoticon("59.bmp", 40, 22));
            mappings.Add("(&)", new Emoticon("60.bmp", 28, 22));
            mappings.Add("(tu)", new Emoticon("61.bmp", 40, 21));
            mappings.Add("(s)", new Emoticon("62.bmp", 24, 23));
            mappings.Add("(r*)", new Emoticon("63.bmp", 36, 22));
            mappings.Add("(*)", new Emoticon("64.bmp", 38, 21));
            mappings.Add("~#", new Emoticon("65.bmp", 38, 28));
            mappings.Add("|w", new Emoticon("66.bmp", 37, 27));
            mappings.Add("(x)", new Emoticon("67.bmp", 23, 23));
            mappings.Add("(z)", new Emoticon("68.bmp", 22, 23));
            mappings.Add("(ff)", new Emoticon("69.bmp", 27, 28));
            mappings.Add("(f)", new Emoticon("70.bmp", 21, 26));
            mappings.Add("(w)", new Emoticon("71.bmp", 26, 22));
            mappings.Add("(d)", new Emoticon("72.bmp", 31, 31));
            mappings.Add("(b)", new Emoticon("73.bmp", 24, 25));
            mappings.Add("(c)", new Emoticon("74.bmp", 30, 24));
            mappings.Add("(pi)", new Emoticon("75.bmp", 34, 21));
            mappings.Add("(%)", new Emoticon("76.bmp", 26, 22));
            mappings.Add("(mp)", new Emoticon("77.bmp", 32, 26));
            mappings.Add("(so)", new Emoticon("78.bmp", 23, 23));
            mappings.Add("(8)", new Emoticon("79.bmp", 23, 22));
            mappings.Add("(e)", new Emoticon("80.bmp", 30, 25));
            mappings.Add("(p)", new Emoticon("81.bmp", 30, 21));
            mappings.Add("(ci)", new Emoticon("82.bmp", 32, 20));
            mappings.Add("(m)", new Emoticon("83.bmp", 23, 26));
            mappings.Add("(?)", new Emoticon("84.bmp", 50, 26));
            mappings.Add("(pl)", new Emoticon("85.bmp", 45, 23));
            mappings.Add("(yn)", new Emoticon("86.bmp", 23, 26));
            mappings.Add("(y)", new Emoticon("87.bmp", 24, 23));
            mappings.Add("(n)", new Emoticon("88.bmp", 25, 22));
            mappings.Add("(o)", new Emoticon("89.bmp", 23, 23));
            mappings.Add("(st)", new Emoticon("90.bmp", 31, 27));
            mappings.Add("(rn)", new Emoticon("91.bmp", 30, 25));
            mappings.Add("(**)", new Emoticon("92.bmp", 30, 25));
            mappings.Add("(um)", new Emoticon("93.bmp", 27, 24));
            mappings.Add("(#)", new Emoticon("94.bmp", 22, 22));
            mappings.Add("(ip)", new Emoticon("95.bmp", 35, 24));
            mappings.Add("(t)", new Emoticon("96.bmp", 28, 22));
            mappings.Add(":[", new Emoticon("97.bmp", 41, 22));
            mappings.Add("(ap)", new Emoticon("98.bmp", 43, 24));
            mappings.Add("-sc", new Emoticon("99.bmp", 33, 28));
            mappings.Add("(r)", new Emoticon("100.bmp", 27, 22));
            mappings.Add("(bu)", new Emoticon("101.bmp", 26, 26));
            mappings.Add("(^^)", new Emoticon("102.bmp", 31, 28));
            mappings.Add("(^)", new Emoticon("103.bmp", 30, 28));
            mappings.Add("-@)", new Emoticon("104.bmp", 48, 29));
            mappings.Add(":y", new Emoticon("105.bmp", 25, 23));
            mappings.Add("(wt)", new Emoticon("106.bmp", 33, 32));
            mappings.Add("(tk)", new Emoticon("107.bmp", 27, 30));
            mappings.Add("(ed)", new Emoticon("108.bmp", 32, 31));
            mappings.Add("(b^)", new Emoticon("109.bmp", 33, 29));
            mappings.Add(":_)", new Emoticon("110.bmp", 25, 25));
            mappings.Add("(sm)", new Emoticon("111.bmp", 29, 30));
            #endregion
        }

        /// <summary>
        /// Appends text to the rich text box.
        /// </summary>
        /// <param name="text">Text to append.</param>
        public void Append(string text)
        {
            TextRange range = new TextRange(Document.ContentStart, Document.ContentEnd);

            //search all [style] tags in text to apply styles
            Regex styleReg = new Regex(@"\[(?:/)?style([^\]]+)?\]", RegexOptions.IgnoreCase);

            // previousIndex marks the first character of text not yet written; startOffset is the
            // document's length in symbols before this call, where the new text starts.
            int previousIndex = 0;
            int startOffset = Document.ContentStart.GetOffsetToPosition(Document.ContentEnd);

            //this stack will contain different fonts styles used throughout the text
            Stack fontStyleStack = new Stack();

            //add defaut style to stack
            StyleTag defaultstyle = new StyleTag(FontFamily, Brushes.Black, false, false);
            // The base style is the control's font in black, neither bold nor italic; it is never
            // popped, so text outside any tag uses it.
            fontStyleStack.Push(defaultstyle);

            BrushConverter bc = new BrushConverter();

            // Matches both [style ...] and [/style], ignoring case; group 1 holds whatever follows
            // the word style up to the bracket. Example: 'a[style b;co:red]hi[/style]z' matches at
            // 1 and 19, writing 'a' plain, 'hi' bold red, then 'z' plain after the loop.
            foreach (Match match in styleReg.Matches(text))
            {
                // Every piece is written at the current end of the document, so text keeps the
                // order of the message.
                range = new TextRange(Document.ContentEnd, Document.ContentEnd);

                // Skipped when a tag starts the string or directly follows another tag, so no
                // empty run is written.
                if (match.Index != previousIndex) //text to append without any styles
                {
                    range.Text = text.Substring(previousIndex, match.Index - previousIndex);

                    //apply current style of the stack
                    defaultstyle = (StyleTag)fontStyleStack.Peek();
                    // Uses the innermost open style; size always comes from the control, since
                    // tags cannot set it.
                    range.ApplyPropertyValue(TextElement.FontFamilyProperty, defaultstyle.FontFamily);
                    range.ApplyPropertyValue(TextElement.ForegroundProperty, defaultstyle.ForeColor);
                    range.ApplyPropertyValue(TextElement.FontStyleProperty, defaultstyle.IsItalic ? FontStyles.Italic : FontStyles.Normal);
                    range.ApplyPropertyValue(TextElement.FontWeightProperty, defaultstyle.IsBold ? FontWeights.Bold : FontWeights.Normal);
                    range.ApplyPropertyValue(TextElement.FontSizeProperty, FontSize);
                }

                // Moves past the tag, so tag text itself is never written.
                previousIndex = match.Index + match.Length;

                // Every match starts with '[' and is at least seven characters, so the
                // two-character prefix always exists.
                if (match.Groups[0].Value.Substring(0, 2) == "[/") //closing tag
                {
                    // The base style is kept, so a closing tag with nothing open is ignored.
                    if (fontStyleStack.Count > 1)
                    {
                        fontStyleStack.Pop();
                    }
                }
                else
                {
                    // Bold and italic start off for each opening tag, so they are not inherited:
                    // in '[style b][style co:red]x' the x is red but not bold. Colour and font
                    // start from the enclosing style.
                    bool bold = false;
                    bool italic = false;

                    defaultstyle = (StyleTag)fontStyleStack.Peek();
                    SolidColorBrush color = defaultstyle.ForeColor;
                    FontFamily font = defaultstyle.FontFamily;

                    // Parts are separated by semicolons and empty parts are dropped; a bare
                    // '[style]' pushes a copy of the enclosing colour and font with bold and
                    // italic off.
                    string[] values = match.Groups[1].Value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < values.Length; i++) //more values can be semicolon seperated
                    {
                        // Lower-casing makes b, i, co: and ff: case-insensitive, and also
                        // lower-cases the colour and font names passed on.
                        values[i] = values[i].ToLower().Trim();

                        if (values[i] == "b")
                        {
                            bold = true;
                        }
                        else if (values[i] == "i")
                        {
                            italic = true;
                        }
                        else if (values[i].Length > 3)
                        {
                            // Only parts longer than three characters get here, so 'co:' with no
                            // value is ignored; unknown parts are skipped without notice.
                            if (values[i].Substring(0, 3) == "co:")    //color
                            {
                                try
                                {
                                    // Any failure, from an unknown colour or from the cast, is
                                    // caught and leaves the inherited colour.
                                    color = (SolidColorBrush)bc.ConvertFrom(values[i].Substring(3).Trim());
                                }
                                catch (Exception) { }
                            }

                            if (values[i].Substring(0, 3) == "ff:")    //fontfamily
                            {
                                try
                                {
                                    // If building the family throws, the inherited font is kept.
                                    font = new FontFamily(values[i].Substring(3).Trim());
                                }
                                catch (Exception) { }
                            }
                        }
                    }

                    // Pushed even when no part was recognised, so each opening tag pairs with
                    // exactly one closing tag.
                    fontStyleStack.Push(new StyleTag(font, color, bold, italic));
                }
            }

            // Writes text after the last tag, or the whole string if it has no tags. Tags left
            // open apply to the rest of this message only, because the stack is rebuilt on each
            // call.
            if (previousIndex != text.Length)//text overblijft zonder style toeveogen aan text
            {
                range = new TextRange(Document.ContentEnd, Document.ContentEnd);
                range.Text = text.Substring(previousIndex);

                //apply style
                defaultstyle = (StyleTag)fontStyleStack.Peek();

                range.ApplyPropertyValue(TextElement.FontFamilyProperty, defaultstyle.FontFamily);
                range.ApplyPropertyValue(TextElement.ForegroundProperty, defaultstyle.ForeColor);
                range.ApplyPropertyValue(TextElement.FontStyleProperty, defaultstyle.IsItalic ? FontStyles.Italic : FontStyles.Normal);
                range.ApplyPropertyValue(TextElement.FontWeightProperty, defaultstyle.IsBold ? FontWeights.Bold : FontWeights.Normal);
                range.ApplyPropertyValue(TextElement.FontSizeProperty, FontSize);
            }

            // begin of processing links and emoticons...
            //get the position of the last appended text
            TextPointer source = Document.ContentStart.GetPositionAtOffset(startOffset);

            //we first need to insert the hyperlinks, before we can add the emoticons, if we do emoticons first the hyperlink text will not be
            //equal to it's define text ( a little character will be added like this "www.url.com " which is 1 character longer )

            try
            {
                // Both passes start from source, so only the text this call appended is scanned
                // and earlier links and emoticons are left as they are. Each pass is wrapped separately
                // so a failure in one still lets the other run, and errors show in a message box
                // rather than leaving Append.
                InsertHyperlink(source);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "InsertHyperlink error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            try
            {
                InsertEmoticons(source);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "InsertEmoticons error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Attached to every Hyperlink by InsertHyperlink; the address is read from the Tag set
        /// there.
        /// </summary>
        void hyperlink_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Single clicks do nothing; only the second click of a double-click acts.
            if (e.ClickCount != 2) return;

            string link = ((Hyperlink)sender).Tag.ToString();

            if (link.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
            {
                link = "http://" + link;
            }

            Uri uri;
            // Only addresses that parse as absolute and are neither file nor UNC paths are passed
            // to the shell; anything else is silently ignored.
            if (Uri.TryCreate(link, UriKind.Absolute, out uri) && !uri.IsFile && !uri.IsUnc)
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Replaces the BBCode emoticons with an InlineUIContainer that contains the corresponding image
        /// </summary>
        /// <param name="position">Start position of the last appended text.</param>
        private void InsertEmoticons(TextPointer position)
        {
            string emotKey = string.Empty; //the mapping text Ex.: ':)' this will not be case sensitive

            // Walks forward from the pointer, searching text runs and stepping over element
            // boundaries, until it reaches the document end or a move returns null.
            while (position != null)
            {
                if (position.CompareTo(Document.ContentEnd) == 0) return;

                if (position.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
                {
                    // A run ends at the next element boundary, so a code split across differently
                    // styled runs or by a hyperlink is not found.
                    string textRun = position.GetTextInRun(LogicalDirection.Forward);

                    //search for mappings within this textrun
                    int nearestMatchIndex = -1;
                    emotKey = string.Empty;

                    //loop through all the mappings, and find the best match based on index -> index is lower -> better matching
                    foreach (KeyValuePair<string, Emoticon> m in mappings)
                    {
                        // The lower-cased run is searched once per mapping for each run visited.
                        if (textRun.ToLower().Contains(m.Key))
                        {
                            int index = textRun.ToLower().IndexOf(m.Key);

                            //first match
                            if (nearestMatchIndex == -1)
                            {
                                emotKey = m.Key;
                                nearestMatchIndex = index;
                            }

                            //match nearer to the textstart
                            if (index < nearestMatchIndex)
                            {
                                // The comparison is strict, so on equal indexes the key met first
                                // in enumeration is kept.
                                emotKey = m.Key;
                                nearestMatchIndex = index;
                            }
                        }
                    }

                    //check if a match has been found
                    if (nearestMatchIndex >= 0)
                    {
                        // The next pass resumes from this pointer, so text after the code in the
                        // same run is searched again for more codes.
                        position = position.GetPositionAtOffset(nearestMatchIndex);

                        //select the emoticon text, which we are going to replace
                        TextRange emoticon = new TextRange(position, position.GetPositionAtOffset(emotKey.Length));
                        // The code text is deleted first, then the image goes in at the same
                        // pointer.
                        emoticon.Text = string.Empty;

                        Emoticon emo = mappings[emotKey];

                        BitmapImage bmi = new BitmapImage();
                        bmi.BeginInit();
                        bmi.UriSource = new Uri("pack://application:,,,/Resources/" + emo.Image);
                        // Decoding at the mapped size and showing with Stretch.None keeps the
                        // picture at exactly the mapped pixel width and height.
                        bmi.DecodePixelWidth = emo.Width;
                        bmi.DecodePixelHeight = emo.Height;
                        bmi.EndInit();

                        //create the image
                        Image image = new Image();
                        image.Width = emo.Width;
                        image.Height = emo.Height;
                        image.Stretch = System.Windows.Media.Stretch.None;
                        // The InlineUIContainer constructor that takes a pointer inserts the
                        // container there itself.
                        image.Source = bmi;

                        //add the image to the UI
                        new InlineUIContainer(image, position);
                    }
                    else //no match found
                    {
                        // No code in this run, so jump to its end.
                        position = position.GetPositionAtOffset(textRun.Length);
                    }
                }
                else
                {
                    position = position.GetNextContextPosition(LogicalDirection.Forward);
                }
            }
        }

        /// <summary>
        /// Searches for links in the text and converts it to a hyperlink.
        /// </summary>
        /// <param name="position">Start position of the last appended text.</param>
        private void InsertHyperlink(TextPointer position)
        {
            string link = string.Empty;

            Regex expr = new Regex(@"(?:^|[\s\[\]\}\{\(\)\'\""<>])((?:(?:https?|gopher|ftp|irc):\/\/|www\.)[a-zA-Z0-9\.\-=;&%\?]+(?:\/?[a-zA-Z0-9\.\-=;&%\?#]*)*)");

            while (position != null)
            {
                if (position.CompareTo(Document.ContentEnd) == 0) return;

                if (position.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
                {
                    string textRun = position.GetTextInRun(LogicalDirection.Forward);

                    int nearestMatchIndex = -1;

                    //check if this textRun contains a link
                    if (expr.IsMatch(textRun))
                    {
                        // Only the first link in a run is taken here; later ones are reached on
                        // following passes.
                        Match m = expr.Match(textRun);
                        link = m.Groups[1].Value;
                        nearestMatchIndex = m.Groups[1].Index;
                    }

                    //hyperlink found
                    if (nearestMatchIndex >= 0)
                    {
                        position = position.GetPositionAtOffset(nearestMatchIndex);

                        // The two-pointer Hyperlink constructor wraps the text already in the
                        // document, so the visible text is exactly the matched address.
                        Hyperlink hyperlink = new Hyperlink(position, position.GetPositionAtOffset(link.Length));
                        hyperlink.Tag = link;
                        hyperlink.Foreground = Brushes.Blue;
                        // Removes the underline, so links stand out only by their blue colour and
                        // hand cursor.
                        hyperlink.TextDecorations = null;
                        hyperlink.Cursor = System.Windows.Input.Cursors.Hand;
                        // Added for handled events too, as Hyperlink's own handler marks the click handled.
                        hyperlink.AddHandler(Hyperlink.MouseLeftButtonDownEvent, new System.Windows.Input.MouseButtonEventHandler(hyperlink_MouseLeftButtonDown), true);
                        // Moves past the link text, so the same address is not matched again.
                        position = position.GetPositionAtOffset(link.Length);
                    }
                    else //no link found
                    {
                        position = position.GetPositionAtOffset(textRun.Length);
                    }
                }
                else
                {
                    position = position.GetNextContextPosition(LogicalDirection.Forward);
                }
            }
        }
    }
}
