/*
 * Reports a BackgroundException for a host together with log text, and one overload takes an owner
 * window handle. StringBuilder here is java.lang's, because System has none.
 */
using System;
using ch.cyberduck.core;
using ch.cyberduck.core.exception;
using ch.iterate.mountainduck.windows.Services.Dialogs;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using java.lang;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface IAlertService
    {
        bool Alert(Host host, BackgroundException failure, StringBuilder log);
        
        bool Alert(Host host, BackgroundException failure, StringBuilder log, IntPtr owner);
    }
}
