/*
 * Shows or hides a text box's vertical scroll bar by estimating its wrapped line count at the
 * client width against the visible height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Dial.Windows.Controls
{
    public static class TextBoxUtilities
    {
        public static void SetScrollBars(TextBox textBox)
        {
            int linecount = 0;
            string matchboxtext = "";
            string[] words = null;
            int j;
            SizeF textsize;

            foreach (string linestring in textBox.Lines)
            {
                linecount++;

                // Each line counts once, and each wrap found by the look-ahead measurement adds
                // one.
                words = linestring.Split(new char[] {' '});                
                matchboxtext = "";
                for (j = 0; j < words.Length; j++)
                {
                    matchboxtext = matchboxtext + (matchboxtext == "" ? "" : " ") + words[j];

                    if (j < words.Length - 1)
                    {
                        textsize = TextRenderer.MeasureText(matchboxtext + " " + words[j+1], textBox.Font);
                        if (textsize.Width > textBox.ClientSize.Width)
                        {
                            linecount++;
                            matchboxtext = "";
                        }
                    }
                }
            }

            // One spare line is added; e.g. three lines with one wrap give 5, and at font height
            // 13 need 65 pixels, so a 60-pixel display shows the bar.
            linecount++;

            if (textBox.DisplayRectangle.Height < (linecount * textBox.Font.Height))
            {
                textBox.ScrollBars = ScrollBars.Vertical;
            }
            else
            {
                textBox.ScrollBars = ScrollBars.None;
            }
        }
    }
}
