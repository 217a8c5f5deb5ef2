/*
 * Word-wraps a label's text at spaces so each line fits the label's width in its font, then
 * resizes the label's height to fit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Dial.Windows.Controls
{
    public static class LabelUtilities
    {
        public static void CreateLineBreaks(Label label)
        {
            CreateLineBreaks(label, label.Text);
        }

        public static void CreateLineBreaks(Label label, string text)
        {
            string[] words = text.Split(new char[] { ' ' });
            List<string> lines = new List<string>();
            string line = "";
            int i;
            SizeF size;
            int j;

            for (i = 0; i < words.Length; i++)
            {
                // A separator space is added only after the first word of a line.
                line = line + (line == "" ? "" : " ") + words[i];

                if (i < words.Length - 1)
                {
                    // Looks ahead: the line closes when the next word would overflow, so an
                    // overlong single word stays whole on its own line.
                    size = TextRenderer.MeasureText(line + " " + words[i + 1], label.Font);
                    if (size.Width > label.Width)
                    {
                        lines.Add(line);
                        line = "";
                    }
                }
            }

            // The final word is never flushed inside the loop, so it is added here.
            if (line != "")
            {
                lines.Add(line);
            }

            label.Text = "";
            for (j = 0; j < lines.Count; j++)
            {
                label.Text = label.Text + (label.Text == "" ? "" : "\n") + lines[j];
            }

            label.Height = TextRenderer.MeasureText(label.Text, label.Font).Height;
        }
    }
}
