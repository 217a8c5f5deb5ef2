/*
 * Exercises the Windows Forms helpers and controls of Dial.Windows.Controls on real, shown forms.
 * The static utilities size combo-box drop-downs, find a control's screen position, wrap label
 * text, choose text-box scroll bars and fit pictures. The text-based and image-based language
 * selectors and the splash screen with its progress bar are covered too. Show puts the controls on
 * a visible form and pumps queued messages before assertions run. Raise calls protected On*
 * methods by reflection to imitate user input. Each test disposes its form or splash screen
 * through using.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dial.Windows.Controls;
using Xunit;

namespace Dial.Tests
{
    public class ControlsTests
    {
        /// <summary>
        /// Shows the control on a form, which raises its Load event.
        /// </summary>
        internal static Form Show(params Control[] controls)
        {
            Form form = new Form();
            form.Controls.AddRange(controls);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Looks up a non-public instance method whose only parameter has exactly the runtime type
        /// of e, so OnMouseMove needs a MouseEventArgs and OnClick a plain EventArgs; if no such
        /// method exists, GetMethod returns null and the Invoke call throws NullReferenceException.
        /// </summary>
        internal static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        [Fact]
        public void UtilitiesSizeAndPlaceControls()
        {
            ComboBox comboBox = new ComboBox { Width = 50 };
            comboBox.Items.AddRange(new object[] { "a", "a much longer entry of the list" });
            Label label = new Label { Width = 60, Text = "one two three four five six" };
            TextBox textBox = new TextBox { Multiline = true, Size = new Size(80, 30), Text = string.Join(" ", Enumerable.Repeat("word", 40)) };
            PictureBox pictureBox = new PictureBox { Size = new Size(30, 20) };
            Panel panel = new Panel { Location = new Point(10, 20) };
            Button button = new Button { Location = new Point(3, 4) };
            panel.Controls.Add(button);
            using (Form form = Show(comboBox, label, textBox, pictureBox, panel))
            {
                ComboBoxUtilities.SetDropDownWidth(comboBox);
                // The long second entry needs more than the combo's 50 pixels, so the drop-down
                // widens; after it is removed the width falls back to the control's own 50, and an
                // explicit width of 120 is taken as given.
                Assert.True(comboBox.DropDownWidth > 70);
                comboBox.Items.RemoveAt(1);
                ComboBoxUtilities.SetDropDownWidth(comboBox);
                Assert.Equal(50, comboBox.DropDownWidth);
                ComboBoxUtilities.SetDropDownWidth(comboBox, 120);
                Assert.Equal(120, comboBox.DropDownWidth);

                // The button sits at (3, 4) inside a panel at (10, 20), so the offsets add up to
                // (13, 24), and the form's location is added on top with no extra allowance for
                // the form's border or title bar.
                Assert.Equal(new Point(13 + form.Location.X, 24 + form.Location.Y), ControlUtilities.GetAbsolutePosition(button));

                LabelUtilities.CreateLineBreaks(label);
                // Wrapping only turns spaces into newlines: the text has more than one line, and
                // joining those lines with spaces gives back the original text.
                Assert.True(label.Text.Split('\n').Length > 1);
                Assert.Equal("one two three four five six", label.Text.Replace("\n", " "));

                TextBoxUtilities.SetScrollBars(textBox);
                // Forty words do not fit the 80 by 30 multiline box, so a vertical bar is
                // expected; a single word fits, and the bars are removed again.
                Assert.Equal(ScrollBars.Vertical, textBox.ScrollBars);
                textBox.Text = "word";
                TextBoxUtilities.SetScrollBars(textBox);
                Assert.Equal(ScrollBars.None, textBox.ScrollBars);

                PictureBoxUtilities.AssignPicture(pictureBox, new Bitmap(300, 100));
                // The 300 by 100 bitmap ends up exactly 30 by 20, the box size, so its aspect
                // ratio is not kept.
                Assert.Equal(new Size(30, 20), pictureBox.Image.Size);
            }
        }

        [Fact]
        public void TextBasedSelectorListsAndSelectsLanguages()
        {
            List<LanguageSelectorTextItem> items = new List<LanguageSelectorTextItem>
            {
                new LanguageSelectorTextItem("Deutsch", new CultureInfo(1031)),
                new LanguageSelectorTextItem("English", new CultureInfo(1033)),
                new LanguageSelectorTextItem("Français", new CultureInfo(1036))
            };
            // Location (14, 12) and size (200, 21) place the inner selection control; the expected
            // selector width of 14 + 200 + 14 = 228 adds the x offset on both sides.
            LanguageSelectorTextBased selector = new LanguageSelectorTextBased(items, SystemFonts.DefaultFont, new Point(14, 12), new Size(200, 21));
            List<object> senders = new List<object>();
            // Four events are expected below, but only three SelectItem calls change the selection
            // (to Français, to English, to none), so the first item being selected while the form
            // is shown must account for the fourth.
            selector.OnSelectedIndexChanged += (sender, e) => senders.Add(sender);
            using (Show(selector))
            {
                Assert.Equal(3, selector.SelectionControl.Items.Count);
                Assert.Equal("Deutsch", selector.SelectedItem().ItemText);
                Assert.Equal(14 + 200 + 14, selector.Width);

                // SelectItem accepts either an LCID or a culture name; 1049 matches no item, so no
                // item stays selected and SelectedItem returns null.
                selector.SelectItem(1036);
                Assert.Equal("Français", selector.SelectedItem().ToString());
                selector.SelectItem("en-US");
                Assert.Equal(1033, selector.SelectedItem().ItemValue.LCID);
                selector.SelectItem(1049);
                Assert.Null(selector.SelectedItem());
                Assert.Equal(4, senders.Count);
                Assert.All(senders, sender => Assert.Same(selector.SelectionControl, sender));
            }
        }

        [Fact]
        public void ImageBasedSelectorShowsOnePictureEachAndReportsTheItem()
        {
            List<LanguageSelectorImageItem> items = new List<LanguageSelectorImageItem>
            {
                new LanguageSelectorImageItem("Deutsch", new CultureInfo(1031), new Bitmap(20, 10)),
                new LanguageSelectorImageItem("English", new CultureInfo(1033), new Bitmap(20, 10)),
                new LanguageSelectorImageItem("Français", new CultureInfo(1036), new Bitmap(20, 10))
            };
            // The last argument is the gap between pictures: at width 80 the lefts are 3, 3 + 80 +
            // 10 = 93 and 183, and the selector is 183 + 80 + 3 = 266 wide and 3 + 80 + 3 = 86
            // high.
            LanguageSelectorImageBased selector = new LanguageSelectorImageBased(items, new Point(3, 3), new Size(80, 80), PictureBoxSizeMode.Zoom, 10);
            List<string> seen = new List<string>();
            selector.OnObjectClick += (sender, e) => seen.Add("click " + ((LanguageSelectorImageItem)((PictureBox)sender).Tag).ItemText);
            // The enter handler casts Tag to LanguageSelectorTextItem, and that cast succeeds, so
            // image items are also text items.
            selector.OnObjectMouseEnter += (sender, e) => seen.Add("enter " + ((LanguageSelectorTextItem)((Control)sender).Tag).ItemText);
            selector.OnObjectMouseLeave += (sender, e) => seen.Add("leave");
            selector.OnObjectMouseMove += (sender, e) => seen.Add("move " + e.X);
            using (Show(selector))
            {
                PictureBox[] boxes = selector.Controls.OfType<PictureBox>().OrderBy(box => box.Left).ToArray();
                Assert.Equal(new[] { 3, 93, 183 }, boxes.Select(box => box.Left));
                Assert.All(boxes, box => Assert.Equal(PictureBoxSizeMode.Zoom, box.SizeMode));
                Assert.Same(items[2].ItemImage, boxes[2].Image);
                Assert.Equal(new Size(266, 86), selector.Size);

                // Each event is raised on a single picture, and the selector's handlers receive
                // that picture as sender, with its item in Tag.
                Raise(boxes[2], "OnClick", EventArgs.Empty);
                Raise(boxes[0], "OnMouseEnter", EventArgs.Empty);
                Raise(boxes[1], "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 7, 8, 0));
                Raise(boxes[1], "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(new[] { "click Français", "enter Deutsch", "move 7", "leave" }, seen);
            }
        }

        [Fact]
        public void SplashScreenShowsThePictureWithItsProgress()
        {
            // The last asserts show that 0 and 10 are the progress bar's range and 2 its default
            // step: one default step plus a step of 3 gives 5.
            using (SplashScreen splash = new SplashScreen(0, 10, 2, new Bitmap(300, 100)))
            {
                Assert.False(splash.Visible);
                ProgressBar progress = splash.Controls.OfType<ProgressBar>().Single();
                // The splash stays hidden until Show is called, takes the picture's 300-pixel
                // width and places the progress bar directly under the 100-pixel-high picture.
                Assert.Equal(100, progress.Top);
                Assert.Equal(300, splash.Width);

                splash.Show(new Point(20, 30));
                Assert.Equal(new Point(20, 30), splash.Location);
                splash.PerformStep();
                splash.PerformStep(3);
                Assert.Equal(5, splash.ProgressValue());
                // A step of int.MaxValue stops at the maximum of 10 instead of overflowing, and a
                // step of -4 from 0 stops at the minimum.
                splash.PerformStep(int.MaxValue);
                Assert.Equal(10, splash.ProgressValue());
                splash.ProgressReset();
                Assert.Equal(0, splash.ProgressValue());
                splash.PerformStep(-4);
                Assert.Equal(0, splash.ProgressValue());

                // Reinitialising to the range 5 to 50 with step 5 starts at the new minimum, so
                // one step gives 10.
                splash.ProgressInit(5, 50, 5);
                splash.PerformStep();
                Assert.Equal(10, splash.ProgressValue());

                // Changing the image hides the splash, moves the progress bar under the new
                // 60-pixel picture and centres the splash horizontally on the primary screen.
                splash.Image(new Bitmap(200, 60));
                Assert.False(splash.Visible);
                Assert.Equal(60, progress.Top);
                Rectangle screen = Screen.PrimaryScreen.Bounds;
                Assert.Equal(screen.Left + (screen.Width - splash.Width) / 2, splash.Left);
            }
        }
    }
}
