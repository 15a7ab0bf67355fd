/*
 * Adapts the Win32 OpenFileDialog to ISelectFileService by passing each property straight through
 * to a single dialog instance.
 */
using ch.iterate.mountainduck.windows.Services.Interfaces;
using Microsoft.Win32;

namespace ch.iterate.mountainduck.windows.Services
{
    public class SelectOpenFileDialog : ISelectFileService
    {
        /// <summary>
        /// One dialog is kept for the object's lifetime, so settings and the last selection persist
        /// across ShowDialog calls.
        /// </summary>
        OpenFileDialog dialog = new OpenFileDialog();

        public string FileName
        {
            get { return this.dialog.FileName; }
            set { this.dialog.FileName = value; }
        }

        public string Filter
        {
            get { return this.dialog.Filter; }
            set { this.dialog.Filter = value; }
        }

        public int FilterIndex
        {
            get { return this.dialog.FilterIndex; }
            set { this.dialog.FilterIndex = value; }
        }

        public string InitialDirectory
        {
            get { return this.dialog.InitialDirectory; }
            set { this.dialog.InitialDirectory = value; }
        }

        public string Title
        {
            get { return this.dialog.Title; }
            set { this.dialog.Title = value; }
        }

        /// <summary>
        /// Returns true when the user confirmed a file, and FileName then holds it; otherwise
        /// returns false.
        /// </summary>
        public bool? ShowDialog()
        {
            return this.dialog.ShowDialog();
        }
    }
}
