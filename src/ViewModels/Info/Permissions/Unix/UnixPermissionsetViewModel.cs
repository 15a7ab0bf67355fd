/*
 * Represents one read/write/execute row of tri-state checkboxes, backed by a
 * PermissionOverwrite.Action. UpdatePermissions fetches the Action through the delegate and copies
 * its Java Booleans into nullable bools. It sets the fields directly, so loading neither writes
 * back nor calls ChangeExpression. Each setter stores its new value into that Action and then
 * calls ChangeExpression. UpdatePermissions must therefore run before any setter, since Action is
 * null until then.
 */
using System;
using ch.cyberduck.core;
using ch.iterate.mountainduck.windows.Interop.Callbacks;

namespace ch.iterate.mountainduck.windows.ViewModels.Info.Permissions.Unix
{
    public sealed class UnixPermissionsetViewModel : NotifyBase<UnixPermissionsetViewModel>
    {
        /// <summary>
        /// Called on every UpdatePermissions, so the row always reflects the Action the owner
        /// currently supplies.
        /// </summary>
        private readonly Func<PermissionOverwrite.Action> getOverwriteAction;

        private bool? execute;

        private bool? read;

        private bool? write;

        public PermissionOverwrite.Action Action { get; private set; }

        public Action ChangeExpression { get; }

        public bool? Execute
        {
            get { return this.execute; }
            set
            {
                if (!this.RaiseSetIfChanged(ref this.execute, value))
                {
                    return;
                }

                // The setter expects a non-null value; it changes the Action object returned by
                // the last UpdatePermissions.
                this.Action.execute = java.lang.Boolean.valueOf(value.Value);
                this.ChangeExpression();
            }
        }

        public bool? Read
        {
            get { return this.read; }
            set
            {
                if (!this.RaiseSetIfChanged(ref this.read, value))
                {
                    return;
                }

                this.Action.read = java.lang.Boolean.valueOf(value.Value);
                this.ChangeExpression();
            }
        }

        public bool? Write
        {
            get { return this.write; }
            set
            {
                if (!this.RaiseSetIfChanged(ref this.write, value))
                {
                    return;
                }

                this.Action.write = java.lang.Boolean.valueOf(value.Value);
                this.ChangeExpression();
            }
        }

        public UnixPermissionsetViewModel(Action changeExpression, Func<PermissionOverwrite.Action> getOverwriteAction)
        {
            this.getOverwriteAction = getOverwriteAction;
            this.ChangeExpression = changeExpression;
        }

        public void UpdatePermissions()
        {
            this.Action = this.getOverwriteAction();

            // Writing the backing fields bypasses the setters, and NotifyAll below then refreshes
            // every binding at once.
            this.read = Resolve(this.Action.read);
            this.write = Resolve(this.Action.write);
            this.execute = Resolve(this.Action.execute);

            this.NotifyAll();
        }

        private static bool? Resolve(java.lang.Boolean action)
        {
            // A null Java Boolean stays null and shows as the undetermined checkbox state.
            return action == null ? (bool?)null : action.booleanValue();
        }
    }
}
