namespace Bootstrap
{
    static class Launcher
    {
        /// <summary>
        /// Starts the licence guard: registers this assembly and checks it against the native
        /// library.
        /// </summary>
        internal static void InitLicence()
        {
            Licensing.LicenseGuard.RegisterSelf();
            Licensing.LicenseGuard.ValidateModuleBase();
        }
    }
}
