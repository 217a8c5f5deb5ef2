using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dial.Windows.Controls
{
    /// <summary>
    /// Verwaltung der Darstellung eines Begrüßungsbildschirmes
    /// </summary>
    public partial class SplashScreen : Form
    {
        /// <summary>
        /// Erzeugung eines Begrüßungsbildschirmes
        /// </summary>
        public SplashScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Erzeugung eines Begrüßungsbildschirmes
        /// </summary>
        /// <param name="min">Minimale Schrittwert</param>
        /// <param name="max">Maximale Schrittwert</param>
        /// <param name="step">Einzelschritt der Fortschrittsanzeige</param>
        /// <param name="image">Die anzuzeigende Datei als Image</param>
        public SplashScreen(int min, int max, int step, Image image)
            : this()
        {
            // ProgressBar rejects negative Minimum or Maximum values.
            progressBar.Minimum = min;
            progressBar.Maximum = max;
            progressBar.Step = step;

            // The image must not be null, because its size drives the whole layout below.
            pictureBox.Image = image;

            // Bildgröße an die Picturebox binden
            pictureBox.Size = pictureBox.Image.Size;

            // Progressbar unter die Picturebox setzen
            progressBar.Top = pictureBox.Top + pictureBox.Height;
            progressBar.Width = pictureBox.Width;

            // Größe des Formulars an das Splash anpassen
            this.Width = pictureBox.Width;
            // This replaces the designer layout, where the bar sat at y = 215, so the bar now sits
            // directly under the picture. A 495x200 image gives a bar at y = 200 and a 495x223
            // form, centred on a 1920x1080 screen at (712, 428).
            this.Height = pictureBox.Top + pictureBox.Height + progressBar.Height;

            // Größenskalierung ist vollbracht, jetzt darf das Fenster auch sichtbar werden
            base.Show();

            // Stelle das Fenster auf die Mitte des Bildschirmes 
            this.Location = new Point(Screen.PrimaryScreen.Bounds.Left + (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
                                      Screen.PrimaryScreen.Bounds.Top + (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            // The constructor leaves the form hidden, so callers must call Show to display it.
            this.Hide();

        }

        /// <summary>
        /// This overload places the form at the given point instead of centring it. The layout is
        /// redone after base.Show so that the position set here wins.
        /// </summary>
        public void Show(Point startUpPosition)
        {
            // Getroffene Window.Show-Anweisungen müssen ebenfalls an das Basisobjekt weitergegeben werden
            base.Show();

            // Bildgröße an die Picturebox binden
            pictureBox.Size = pictureBox.Image.Size;

            // Progressbar unter die Picturebox setzen
            progressBar.Top = pictureBox.Top + pictureBox.Height;
            progressBar.Width = pictureBox.Width;

            // Größe des Formulars an das Splash anpassen
            this.Width = pictureBox.Width;
            this.Height = pictureBox.Top + pictureBox.Height + progressBar.Height;

            this.Location = startUpPosition;
            // Invalidate(true) with Update paints the form and its children at once, even while
            // the UI thread is busy loading.
            this.Invalidate(true);
            this.Update();
        }

        /// <summary>
        /// Ladet ein neues Bild in die Picturebox
        /// </summary>
        public void Image(Image image)
        {
            // Re-centres the form and ends hidden whatever its prior visibility, so Show must be
            // called again.
            pictureBox.Image = image;

            // Bildgröße an die Picturebox binden
            pictureBox.Size = pictureBox.Image.Size;

            // Progressbar unter die Picturebox setzen
            progressBar.Top = pictureBox.Top + pictureBox.Height;
            progressBar.Width = pictureBox.Width;

            // Größe des Formulars an das Splash anpassen
            this.Width = pictureBox.Width;
            this.Height = pictureBox.Top + pictureBox.Height + progressBar.Height;

            // Größenskalierung ist vollbracht, jetzt darf das Fenster auch sichtbar werden
            base.Show();

            // Stelle das Fenster auf die Mitte des Bildschirmes 
            this.Location = new Point(Screen.PrimaryScreen.Bounds.Left + (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2,
                                      Screen.PrimaryScreen.Bounds.Top + (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);

            this.Hide();
        }

        /// <summary>
        /// Initialisieren des Fortschrittsindikators
        /// </summary>
        /// <param name="min">Minimale Schrittwert</param>
        /// <param name="max">Maximale Schrittwert</param>
        /// <param name="step">Einzelschritt der Fortschrittsanzeige</param>
        public void ProgressInit(int min, int max, int step)
        {
            progressBar.Minimum = min;
            progressBar.Maximum = max;
            // Value is set after the new range so it lies inside it and the bar restarts from the
            // beginning.
            progressBar.Value = progressBar.Minimum;
            progressBar.Step = step;
            // Refresh repaints right away; skipped while hidden.
            if (this.Visible == true)
                this.Refresh();
        }

        /// <summary>
        /// Derzeitiger Wert des Progressbalken
        /// </summary>
        public int ProgressValue()
        {
            return progressBar.Value;
        }

        /// <summary>
        /// Zurücksetzen des Fortschrittsindikators
        /// </summary>
        public void ProgressReset()
        {
            progressBar.Value = progressBar.Minimum;
            if (this.Visible == true)
                this.Refresh();
        }

        /// <summary>
        /// Indikatorfortschritt um einen vorausgewählten Wert erhöhen
        /// </summary>
        public void PerformStep()
        {
            // PerformStep stops at Maximum and does not wrap.
            progressBar.PerformStep();
            if (this.Visible == true)
                this.Refresh();
        }

        /// <summary>
        /// Indikatorfortschritt um einen bestimmten Wert erhöhen
        /// </summary>
        public void PerformStep(int step)
        {
            // Int32.MaxValue jumps straight to Maximum. Other values go through Increment, which
            // clamps to the range and moves backwards for negative steps.
            if (step == System.Int32.MaxValue)
                progressBar.Value = progressBar.Maximum;
            else
                progressBar.Increment(step);
            if (this.Visible == true)
                this.Refresh();
        }
    }
}
