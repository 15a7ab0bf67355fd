/*
 * Backs a form that edits one bookmark's connection settings: server, port, path, username,
 * protocol, encoding, time zone, drive letter and read-only mode, each readable and settable. The
 * Allow and Is...Enabled flags are read-only and tell which of these inputs apply. DriveLetters,
 * Encodings and Timezones supply the choices behind the matching Selected properties. It is
 * disposable, and Show displays it.
 */
using System;
using System.Collections.Generic;
using ch.cyberduck.core;
using ch.iterate.mountainduck.windows.ViewModels;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface IBookmarkVolumeService : IDisposable
    {
        bool Anonymous { get; set; }
        List<DriveViewModel> DriveLetters { get; }
        List<string> Encodings { get; }
        Host NativeHost { get; set; }
        bool AllowAnonymous { get; }
        bool IsEncodingEnabled { get; }
        bool IsHostEnabled { get; }
        bool AllowPKAuthentication { get; }
        bool IsPortEnabled { get; }
        bool IsReachable { get; set; }
        bool IsTimezoneEnabled { get; }
        bool AllowUsername { get; }
        string Name { get; set; }
        string Path { get; set; }
        int Port { get; set; }
        PrivateKeySelector PrivateKeySelector { get; }
        bool ReadOnly { get; set; }
        DriveViewModel SelectedDrive { get; set; }
        string SelectedEncoding { get; set; }
        ProtocolViewModel SelectedProtocol { get; set; }
        TimeZoneViewModel SelectedTimeZone { get; set; }
        string Server { get; set; }
        List<TimeZoneViewModel> Timezones { get; }
        string Title { get; }
        string Url { get; }
        string Username { get; set; }

        void Show();
    }
}
