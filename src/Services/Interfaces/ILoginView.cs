/*
 * Login dialog exposing its controller as DataContext; ShowDialog returns a nullable bool.
 */
using System;

namespace ch.iterate.mountainduck.windows.Services.Interfaces
{
    public interface ILoginView
    {
        ILoginController DataContext { get; }
        Boolean? ShowDialog();
    }
}
