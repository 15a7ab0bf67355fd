/*
 * Gathers display strings. The product name comes from the assembly's AssemblyProduct attribute,
 * or from the assembly name where that attribute is absent. The remaining members are aliases into
 * the resource string classes.
 */
using System.Reflection;
using ch.iterate.mountainduck.windows.i18n;

namespace ch.iterate.mountainduck.windows
{
    public static class Localization
    {
        /// <summary>
        /// Computed once, when the type is first initialized.
        /// </summary>
        public static string AssemblyProduct { get; } =
            typeof(Localization).Assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? typeof(Localization).Assembly.GetName().Name;

        public static string MountainDuckApp => AssemblyProduct;

        public static string ActivationSuccess => RegistrationStrings.ThanksForYourPurchase;

        public static string ActivationFailed => LicenseStrings.ThisRegistrationKeyDoesNotAppearToBeValid;

        public static string OK => LocalizableStrings.OK;
    }
}
