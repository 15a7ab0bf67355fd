/*
 * File picker settings plus ShowDialog; FilterIndex selects among the entries in Filter, and
 * ShowDialog returns a nullable bool.
 */
using System;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface ISelectFileService
    {
        string FileName { get; set; }
        string Filter { get; set; }
        int FilterIndex { get; set; }
        string InitialDirectory { get; set; }
        string Title { get; set; }
        Boolean? ShowDialog();
    }
}
